/*
 * Declares a TimePicker subclass that adds no members or behavior.
 */
using Microsoft.Maui.Controls;

namespace BELVEVAN.Controls
{
    public class BorderlessTimePicker :TimePicker

    {

    }
}
