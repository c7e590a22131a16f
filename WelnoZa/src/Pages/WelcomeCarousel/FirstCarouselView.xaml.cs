/*
 * Xamarin.Forms content view whose XAML is compiled ahead of time; its constructor only loads that
 * layout.
 */
using WelnoZa.Core;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WelnoZa.Pages.WelcomeCarousel
{
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class FirstCarouselView : ContentView
  {
    public FirstCarouselView()
    {
      // Builds the controls from XAML; named elements exist only after this call.
      InitializeComponent();
    }
  }
}
