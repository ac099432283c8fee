/*
 * Declares the partial page class, which nests a private sealed partial class with an empty public
 * constructor.
 */
namespace BELVEVAN.View.EmployeeView;

public partial class HistoryView : ContentPage
{
    private sealed partial class dg 
    {
        public dg() {}
    }
}
