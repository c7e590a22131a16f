/*
 * Code-behind for a Xamarin.Forms page whose content is defined only in its XAML, which is
 * compiled ahead of time.
 */
using CarouselView.FormsPlugin.Abstractions;
using WelnoZa.Core;
using WelnoZa.CustomElements;
using WelnoZa.Infrastructure;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WelnoZa.Pages.Orders
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RateOrderResultPage : ContentPage
    {
        public RateOrderResultPage()
        {
            // Instantiates the elements declared in the XAML.
            InitializeComponent();
        }
    }
}
