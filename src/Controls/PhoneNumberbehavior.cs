/*
 * Formats an Entry's text against a mask as the user types. Setting Mask records each non-'X'
 * character as a literal at its index. While the behavior is attached, each text change trims
 * input that runs past the mask, inserts any missing literal, and writes the result back.
 */
using System.Collections.Generic;
using Microsoft.Maui.Controls;

namespace BELVEVAN.Controls
{
    public class PhoneNumberbehavior : Behavior<Entry>
    {
        /// <summary>
        /// Maps a mask index to its required literal; it is null when the mask is empty, which
        /// turns formatting off.
        /// </summary>
        private IDictionary<int, char> _positions;


        private string _mask = "";
        public string Mask
        {
            get => _mask;
            set
            {
                _mask = value;
                SetPositions();
            }
        }



        protected override void OnAttachedTo(Entry entry)
        {
            entry.TextChanged += OnEntryTextChanged;
            base.OnAttachedTo(entry);
        }

        protected override void OnDetachingFrom(Entry entry)
        {
            entry.TextChanged -= OnEntryTextChanged;
            base.OnDetachingFrom(entry);
        }

        private void SetPositions()
        {
            if (string.IsNullOrEmpty(Mask))
            {
                _positions = null;
                return;
            }



            var positions = new Dictionary<int, char>();
            for (var i = 0; i < Mask.Length; i++)
            {
                // Every character other than 'X' is a fixed literal, so mask "XXX-XXXX" stores
                // only index 3.
                if (Mask[i] != 'X')
                    positions.Add(i, Mask[i]);
            }

            _positions = positions;
        }

        private void OnEntryTextChanged(object sender, TextChangedEventArgs args)
        {
            var entry = sender as Entry;
            var text = entry.Text;
            if (string.IsNullOrWhiteSpace(text) || _positions == null)
            {
                return;
            }

            if (text.Length > _mask.Length)
            {
                // Assigning Text raises TextChanged again, so the shortened text runs through this
                // handler once more.
                entry.Text = text.Remove(text.Length - 1);
                return;
            }

            foreach (var position in _positions)
            {
                // Only literals that fall inside the current text are checked: typing "1234" with
                // mask "XXX-XXXX" inserts '-' at index 3, giving "123-4".
                if (text.Length >= position.Key + 1)
                {
                    var value = position.Value.ToString();
                    if (text.Substring(position.Key, 1) != value)
                    {
                        text = text.Insert(position.Key, value);
                    }

                    var cursorPosition = position.Key;
                    entry.CursorPosition = text.Length;
                }
            }

            // Text is written back only when it changed, because each write raises TextChanged and
            // re-runs this handler on the formatted text.
            if (entry.Text != text)
            {
                entry.Text = text;
            }
        }
    }
}
