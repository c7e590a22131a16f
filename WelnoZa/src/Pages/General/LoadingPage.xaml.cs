/*
 * Xamarin.Forms page whose content comes entirely from its compiled XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WelnoZa.Pages.General
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoadingPage : ContentPage
    {
         
        public LoadingPage()
        {
            // Loads the XAML-defined content into this page.
            InitializeComponent();
        }
    }
}
