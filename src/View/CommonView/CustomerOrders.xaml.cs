using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using BELVEVAN.Data;
using Microsoft.Maui.Storage;

namespace BELVEVAN.View.CommonView;

public partial class CustomerOrders : ContentPage
{
}
