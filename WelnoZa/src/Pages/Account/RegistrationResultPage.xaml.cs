/*
 * Code-behind for a page whose layout comes entirely from compiled XAML; the constructor only
 * calls InitializeComponent to build that markup's view tree.
 */
using WelnoZa.Infrastructure.Behaviors;
using WelnoZa.Core;
using WelnoZa.CustomElements;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WelnoZa.Pages.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegistrationResultPage : ContentPage
    {
        public RegistrationResultPage()
        {
            InitializeComponent();
        }
    }
}
