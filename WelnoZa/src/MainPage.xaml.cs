/*
 * Welcome carousel page whose button steps through three slides and gives the button its active
 * style on the last one. On the final tap it stores showCarousel as false and replaces the app's
 * root with a StarsList navigation page.
 */
using System;
using WelnoZa.Core;
using WelnoZa.CustomElements;
using WelnoZa.Pages.Stars;
using WelnoZa.Pages.WelcomeCarousel;
using Xamarin.Forms;

namespace WelnoZa
{
	public partial class MainPage : ContentPage
	{
		private WelcomeCarouselViewModel _vm;
		public MainPage()
		{
			InitializeComponent();
			Title = "CarouselView";
			BindingContext = _vm =new WelcomeCarouselViewModel();
			
            NavigationPage.SetHasNavigationBar(this, false);
        
			
		}

        private async void Handle_Clicked(object sender, EventArgs e)
        {
		
		// Positions are zero based: a tap at 0 goes to 1, a tap at 1 activates the button and goes
		// to 2, and a tap at 2 finishes; any other position does nothing.
		if(carousel.Position + 1 == 1)
		{
			
			carousel.Position = carousel.Position + 1;

		}
		else if(carousel.Position + 1 == 2)
		{
			nextBTN.Type = ButtonType.ACTIVE;
			carousel.Position = carousel.Position + 1;
			

		}
		else if (carousel.Position + 1 == 3)
		{
			// The indexer also takes a second quick tap, where the key is already stored.
			Application.Current.Properties["showCarousel"] = false;
			// The flag is saved before the page switch so App opens StarsList on the next launch.
			await Application.Current.SavePropertiesAsync();


			var main = new StarsList();

			Application.Current.MainPage = new NavigationPage(main)
			{
				BarTextColor = Color.White
			};

		}
		
		
		
        }

        private void Handle_PositionSelected(object sender, CarouselView.FormsPlugin.Abstractions.PositionSelectedEventArgs e)
        {

        }

        private void Handle_Scrolled(object sender, CarouselView.FormsPlugin.Abstractions.ScrolledEventArgs e)
        {
        }
        /// <summary>
        /// Moves forward without changing the button style or finishing the carousel, unlike
        /// Handle_Clicked.
        /// </summary>
        public void ShowNextSlide()
        {
            carousel.Position = carousel.Position + 1;
        }
	
    }
}
