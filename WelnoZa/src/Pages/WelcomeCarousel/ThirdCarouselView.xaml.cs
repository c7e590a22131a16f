/*
 * Code-behind for the third carousel page; constructing it only loads its XAML-defined layout.
 */
using WelnoZa.Core;
using Xamarin.Forms;
namespace WelnoZa.Pages.WelcomeCarousel
{
    public partial class ThirdCarouselView : ContentView
    {
        public ThirdCarouselView()
        {
            InitializeComponent();
        }
    }
}
