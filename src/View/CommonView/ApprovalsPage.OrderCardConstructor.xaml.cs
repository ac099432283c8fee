
/*
 * Gives the nested OrderCardTemplate type a parameterless constructor that does nothing.
 */
namespace BELVEVAN.View.CommonView;

public partial class ApprovalsPage : ContentPage
{    
    private sealed partial class OrderCardTemplate
    {
        public OrderCardTemplate()
        {
        }
    }
}
