/*
 * Code-behind for a Xamarin.Forms page whose content comes entirely from its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WelnoZa.Pages.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChangePasswordPageResult : ContentPage
    {
        public ChangePasswordPageResult()
        {
            // Builds the XAML-declared content; the page stays empty without this call.
            InitializeComponent();
        }
    }
}
