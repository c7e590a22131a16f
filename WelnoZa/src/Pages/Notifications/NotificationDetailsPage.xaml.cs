/*
 * Code-behind for a Xamarin.Forms page built wholly from its XAML, which is compiled at build
 * time.
 */
using WelnoZa.Core;
using WelnoZa.Infrastructure;
using WelnoZa.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WelnoZa.Pages.Notifications
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NotificationDetailsPage : ContentPage
    {
        public NotificationDetailsPage()
        {
            // Creates the XAML-declared elements; without this call the page has no content.
            InitializeComponent();
        }
    }
}
