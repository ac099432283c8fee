using BELVEVAN.ViewModel.EmployeeViewModel;
using Microsoft.Maui.Controls;

namespace BELVEVAN.View.EmployeeView
{
    /// <summary>
    /// The employee's check-in/check-out screen of one order, pushed modally from the dashboard.
    /// </summary>
    public partial class OrderView : ContentPage
    {
        private readonly OrderViewModel VM;

        public OrderView(string orderId, int employeeId)
        {
            InitializeComponent();
            // The view model loads the order as soon as it is created.
            BindingContext = VM = new OrderViewModel(orderId, employeeId);
        }
    }
}
