/*
 * Defines a Xamarin.Forms content view whose layout comes from its compiled XAML; the code-behind
 * only loads that markup.
 */
using System;
using WelnoZa.Core;
using WelnoZa.Infrastructure.Behaviors;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace WelnoZa.Pages.WelcomeCarousel
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SecondCarouselView : ContentView
    {
        public SecondCarouselView()
        {
#pragma warning disable CS0618
            InitializeComponent();
#pragma warning restore CS0618
        }

        void Handle_Clicked(object sender, System.EventArgs e)
        {
            
        }
    }

   
}
