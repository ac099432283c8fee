// Stands in for the phone's display: the current page as text, one numbered line per visible
// element, list rows realized from their templates (no platform realizes them here), and the
// lookup of a command's target ("#name", "visible text" or [number]).
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.RegularExpressions;
using CommunityToolkit.Maui.Views;

namespace PhoneStandIn;

/// <summary>One numbered line of the screen.</summary>
sealed class Shown
{
    public Element Element;
    public int Depth;
    public string Line;
    public List<Row> Rows;
}

/// <summary>A realized row of a ListView or CollectionView: its item, cell or view, and its visible elements.</summary>
sealed class Row
{
    public object Item;
    public Cell Cell;
    public Element Root;
    public List<Element> Elements = new();

    /// <summary>The elements the row's line shows (those with some text), numbered from 1 for "tap list/row n".</summary>
    public List<Element> Printed => Elements.Where(e => Display.Text(e).Length > 0).ToList();
}

sealed class Display
{
    public Page Page;
    public bool Modal;
    public readonly List<Shown> Items = new();

    public static Display Read(Window window, IMauiContext context)
    {
        var screen = new Display();
        var modal = window.Navigation.ModalStack.LastOrDefault();
        screen.Modal = modal != null;
        Page page = modal ?? window.Page, menu = null;
        while (true)
        {
            if (page is NavigationPage nav) page = nav.CurrentPage;
            else if (page is TabbedPage tabs) page = tabs.CurrentPage;
            else if (page is FlyoutPage flyout)
            {
                if (flyout.IsPresented) menu = flyout.Flyout;
                page = flyout.Detail;
            }
            else break;
        }
        screen.Page = page;
        screen.Walk(menu, 0, context);
        screen.Walk(page, 0, context);
        return screen;
    }

    public string Render(IEnumerable<OpenDialog> dialogs)
    {
        var sb = new StringBuilder();
        sb.Append("page: ").Append(Page?.GetType().Name ?? "(none)");
        if (!string.IsNullOrEmpty(Page?.Title)) sb.Append(" \"").Append(Page.Title).Append('"');
        if (Modal) sb.Append(" (modal)");
        sb.AppendLine();
        for (int i = 0; i < Items.Count; i++)
        {
            var item = Items[i];
            sb.Append(new string(' ', 2 * item.Depth)).Append('[').Append(i + 1).Append("] ").AppendLine(item.Line);
            if (item.Rows == null) continue;
            if (item.Rows.Count == 0) sb.Append(new string(' ', 2 * item.Depth + 4)).AppendLine("(no rows)");
            var selected = (item.Element as ListView)?.SelectedItem ?? (item.Element as SelectableItemsView)?.SelectedItem;
            for (int r = 0; r < item.Rows.Count; r++)
            {
                var row = item.Rows[r];
                sb.Append(new string(' ', 2 * item.Depth + 4)).Append(r).Append(": ")
                  .Append(string.Join(" | ", row.Printed.Select(Text)));
                if (selected != null && Equals(selected, row.Item)) sb.Append("  (selected)");
                sb.AppendLine();
            }
        }
        foreach (var d in dialogs) sb.AppendLine(d.ToString());
        return sb.ToString();
    }

    void Walk(Element e, int depth, IMauiContext context)
    {
        if (e == null || e is VisualElement { IsVisible: false }) return;
        if (e is ListView or ItemsView)
        {
            if (e is ListView { Header: View header }) Walk(header, depth, context);
            Items.Add(new Shown { Element = e, Depth = depth, Line = Line(e), Rows = Rows(e, context) });
            return;
        }
        if (e is Microsoft.Maui.Controls.Page or Layout or ContentView or ScrollView or Border)
        {
            bool shown = e is not Microsoft.Maui.Controls.Page && Tappable(e);
            if (shown) Items.Add(new Shown { Element = e, Depth = depth, Line = Line(e) });
            foreach (var child in VisualChildren(e)) Walk(child, shown ? depth + 1 : depth, context);
            return;
        }
        if (e is BoxView && Name(e) == null && !Tappable(e)) return;
        Items.Add(new Shown { Element = e, Depth = depth, Line = Line(e) });
    }

    static IEnumerable<Element> VisualChildren(Element e) =>
        e is ContentPage page ? (page.Content == null ? [] : [page.Content]) : ((IVisualTreeElement)e).GetVisualChildren().OfType<Element>();

    /// <summary>The visible elements of a row (or any view), in tree order, containers left out.</summary>
    static void Leaves(Element e, List<Element> into)
    {
        if (e == null || e is VisualElement { IsVisible: false }) return;
        if (e is ViewCell cell) { Leaves(cell.View, into); return; }
        if (e is Cell) { into.Add(e); return; }
        if (e is Layout or ContentView or ScrollView or Border)
        {
            foreach (var child in VisualChildren(e)) Leaves(child, into);
            return;
        }
        if (e is BoxView && Name(e) == null && !Tappable(e)) return;
        into.Add(e);
    }

    static readonly ConditionalWeakTable<ItemsView, List<Row>> Realized = new();

    /// <summary>The rows of a list: ListView through its own templated items, ItemsView from ItemTemplate and ItemsSource.</summary>
    public static List<Row> Rows(Element list, IMauiContext context)
    {
        var rows = new List<Row>();
        if (list is ListView lv)
        {
            var cells = lv.TemplatedItems;
            for (int i = 0; i < cells.Count; i++)
            {
                var cell = cells[i];
                var row = new Row { Item = cell.BindingContext, Cell = cell, Root = cell is ViewCell vc ? vc.View : cell };
                if (row.Root != null) Host.Attach(row.Root, context);
                Leaves(cell, row.Elements);
                rows.Add(row);
            }
            return rows;
        }
        var view = (ItemsView)list;
        var items = view.ItemsSource?.Cast<object>().ToList() ?? [];
        var old = Realized.TryGetValue(view, out var o) ? o : [];
        // Every item of ItemsSource gets a row here, whether or not it would be on screen, unlike
        // a MAUI CollectionView on a device, which creates views only for the items it shows. A
        // row made on an earlier read is reused while the item at its index is still the same, so
        // its views keep their state between reads.
        for (int i = 0; i < items.Count; i++)
        {
            var row = i < old.Count && Equals(old[i].Item, items[i]) ? old[i] : Realize(view, items[i]);
            Host.Attach(row.Root, context);
            row.Elements.Clear();
            Leaves(row.Root, row.Elements);
            rows.Add(row);
        }
        Realized.AddOrUpdate(view, rows);
        return rows;
    }

    static Row Realize(ItemsView list, object item)
    {
        var template = list.ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, list) : list.ItemTemplate;
        var view = template?.CreateContent() as View ?? new Label { Text = item?.ToString() };
        view.BindingContext = item;
        view.Parent = list;
        return new Row { Item = item, Root = view };
    }

    public static bool Tappable(Element e) => e is View v && v.GestureRecognizers.OfType<TapGestureRecognizer>().Any();

    public static string Name(Element e) => string.IsNullOrEmpty(e.StyleId) ? null : e.StyleId;

    static string Line(Element e)
    {
        var sb = new StringBuilder();
        if (Name(e) is { } name) sb.Append('#').Append(name).Append(' ');
        sb.Append(e.GetType().Name);
        var text = Text(e);
        if (text.Length > 0) sb.Append(' ').Append(text);
        if (e is ListView or ItemsView) sb.Append(':');
        if (e is VisualElement { IsEnabled: false }) sb.Append(" (disabled)");
        if (Tappable(e)) sb.Append(" (tap)");
        return sb.ToString();
    }

    static string Q(string s) => "\"" + (s ?? "").Replace("\n", "\\n") + "\"";

    /// <summary>What the element shows, as one piece of text.</summary>
    public static string Text(Element e) => e switch
    {
        Label l => Q(LabelText(l)),
        Button b => Q(b.Text),
        ImageButton ib => Source(ib.Source),
        Image img => Source(img.Source),
        Entry en => Q(en.Text) + Placeholder(en.Placeholder) + (en.IsPassword ? " (password)" : "") + (en.IsReadOnly ? " (read-only)" : ""),
        SearchBar sb => Q(sb.Text) + Placeholder(sb.Placeholder),
        Editor ed => Q(ed.Text) + Placeholder(ed.Placeholder) + (ed.IsReadOnly ? " (read-only)" : ""),
        Picker p => Q(p.SelectedIndex >= 0 && p.SelectedIndex < p.Items.Count ? p.Items[p.SelectedIndex] : "")
                     + (string.IsNullOrEmpty(p.Title) ? "" : " title=" + Q(p.Title)) + " of [" + string.Join(", ", p.Items) + "]",
        DatePicker dp => dp.Date?.ToString("MM/dd/yyyy") ?? "",
        TimePicker tp => tp.Time?.ToString(@"hh\:mm") ?? "",
        CheckBox cb => cb.IsChecked ? "on" : "off",
        Switch sw => sw.IsToggled ? "on" : "off",
        RadioButton rb => Q(rb.Content?.ToString()) + (rb.IsChecked ? " on" : " off"),
        ActivityIndicator ai => ai.IsRunning ? "running" : "stopped",
        ProgressBar pb => pb.Progress.ToString("0.##"),
        WebView wv => WebForm.Shows(wv),
        MediaElement me => Q(me.Source?.ToString()) + " " + me.CurrentState,
        TextCell tc => Q(tc.Text) + (string.IsNullOrEmpty(tc.Detail) ? "" : " " + Q(tc.Detail)),
        _ => "",
    };

    static string Placeholder(string p) => string.IsNullOrEmpty(p) ? "" : " placeholder=" + Q(p);

    static string LabelText(Label l) => l.FormattedText != null ? string.Concat(l.FormattedText.Spans.Select(s => s.Text)) : l.Text;

    static string Source(ImageSource s) => s switch
    {
        FileImageSource f => Path.GetFileNameWithoutExtension(f.File ?? ""),
        UriImageSource u => u.Uri?.ToString() ?? "",
        null => "",
        _ => s.GetType().Name,
    };

    /// <summary>The texts a "visible text" target can match: what the element shows, its placeholder or title.</summary>
    static IEnumerable<string> Texts(Element e)
    {
        switch (e)
        {
            case Label l: yield return LabelText(l); break;
            case Button b: yield return b.Text; break;
            case ImageButton ib: yield return Source(ib.Source); break;
            case Image img: yield return Source(img.Source); break;
            case InputView iv: yield return iv.Text; yield return iv.Placeholder; break;
            case Picker p: yield return p.Title; if (p.SelectedItem != null) yield return p.Items.ElementAtOrDefault(p.SelectedIndex); break;
            case RadioButton rb: yield return rb.Content?.ToString(); break;
            case TextCell tc: yield return tc.Text; yield return tc.Detail; break;
        }
    }

    /// <summary>Finds a target among the numbered elements (or a row's elements): #name, [number] or "visible text".</summary>
    public static Element Find(string target, IReadOnlyList<Element> shown, Element root)
    {
        target = target.Trim();
        if (target.StartsWith('#'))
        {
            var name = target[1..];
            return shown.FirstOrDefault(e => Name(e) == name)
                ?? Descendants(root).FirstOrDefault(e => Name(e) == name && Visible(e))
                ?? throw new PhoneError($"no visible element named #{name}");
        }
        var number = Regex.Match(target, @"^\[?(\d+)\]?$");
        if (number.Success)
        {
            int n = int.Parse(number.Groups[1].Value);
            return n >= 1 && n <= shown.Count ? shown[n - 1] : throw new PhoneError($"no element [{n}] on the screen");
        }
        var text = Unquote(target);
        return shown.FirstOrDefault(e => Texts(e).Any(t => Host.Same(t, text)))
            ?? shown.FirstOrDefault(e => Texts(e).Any(t => t != null && t.Contains(text, StringComparison.OrdinalIgnoreCase)))
            ?? (text == target ? shown.FirstOrDefault(e => Name(e) == text) : null)
            ?? throw new PhoneError($"nothing on the screen shows \"{text}\"");
    }

    public static string Unquote(string s) => s.Length >= 2 && s[0] == '"' && s[^1] == '"' ? s[1..^1] : s;

    static bool Visible(Element e)
    {
        for (var x = e; x != null; x = x.Parent)
            if (x is VisualElement { IsVisible: false }) return false;
        return true;
    }

    static IEnumerable<Element> Descendants(Element e)
    {
        if (e == null) yield break;
        foreach (var child in Host.Children(e))
        {
            yield return child;
            foreach (var d in Descendants(child)) yield return d;
        }
    }
}

/// <summary>A command that cannot be done; its message is printed on its own line.</summary>
public sealed class PhoneError(string message) : Exception(message);
