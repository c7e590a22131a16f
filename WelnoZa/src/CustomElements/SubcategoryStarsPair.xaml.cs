/*
 * Shows the stars held in a StarsContainer. When a star list item raises this view's handler, it
 * fetches that star's profile by id and pushes a profile page.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using WelnoZa.Services;
using WelnoZa.Infrastructure;
using WelnoZa.CustomElements;
using WelnoZa.Pages.Stars;

using FFImageLoading.Forms;

using Plugin.MediaManager;
using Plugin.MediaManager.Forms;


namespace WelnoZa.CustomElements
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SubcategoryStarsPair : ContentView
	{
        #region Properties
        public StarsContainer Stars { get; set; }
        #endregion

        #region Constructor
        public SubcategoryStarsPair(StarsContainer vm)
        {
            InitializeComponent();
            // Stars and BindingContext point to the same container, so XAML bindings and
            // code-behind share one object.
            this.BindingContext = Stars = vm;
        }
        #endregion

        #region Methods
        /// <summary>
        /// It is async void because it has an event-handler signature.
        /// </summary>
        private async void OpenStarProfile(object sender, EventArgs e)
        {
            var item = (WelnoZa.CustomElements.SGStarListItem)sender;
            if(item != null)
            {
                var profile = await WelnoZaAPI.GetStarProfile(item.StarId);
                // A null profile from the API ends the handler silently, with no navigation.
                if (profile != null)
                {
                    var page = new StarsProfilePage(profile);

                    await Navigation.PushAsync(page);
                }
            }
        }
        #endregion
    }
}
