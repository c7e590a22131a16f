using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WelnoZa.Pages.Orders
{
    /// <summary>
    /// Результат оплаты заказа
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderResultPage : ContentPage
    {
        /// <summary>
        /// Запуск
        /// </summary>
        public OrderResultPage()
        {
            // Builds the XAML tree; texts come from bindings to the translation manager's current
            // language data.
            InitializeComponent();
        }
    }
}
