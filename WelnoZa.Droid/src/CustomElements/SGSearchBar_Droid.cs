/*
 * Restyles the Android SearchView behind SGSearchBar: a dark background, an always-expanded field,
 * a transparent plate and a custom close icon. The magnifier icon is replaced by a back icon that
 * pops the current page. Child views are found by their framework id names through GetIdentifier,
 * so the styling depends on those ids existing in the SearchView layout.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using WelnoZa.CustomElements;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(SGSearchBar), typeof(WelnoZa.Droid.CustomElements.SGSearchBar_Droid))]
namespace WelnoZa.Droid.CustomElements
{
    public class SGSearchBar_Droid : SearchBarRenderer
    {
        public SGSearchBar_Droid(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.SearchBar> e)
        {
            base.OnElementChanged(e);
            
            if (Control != null)
            {
                SearchView searchView = Control;
                // SetIconifiedByDefault(false), called afterwards, keeps the field expanded with
                // the icon shown inside it.
                searchView.Iconified = true;
                searchView.SetBackgroundColor(global::Xamarin.Forms.Color.FromHex("#2f2f37").ToAndroid());
                searchView.SetIconifiedByDefault(false);

                // GetIdentifier returns 0 for an unknown name; FindViewById then returns null, and
                // the cast and calls that follow throw.
                int btnMagId = Context.Resources.GetIdentifier("android:id/search_mag_icon", null, null);
                Android.Views.View mag_icon = searchView.FindViewById(btnMagId);
                ((ImageView)mag_icon).SetImageResource(Resource.Drawable.back_icon);
                // Removed first, so a renderer that gets another element keeps one handler.
                mag_icon.Click -= BackClicked;
                mag_icon.Click += BackClicked;



                int closeButtonId = Context.Resources.GetIdentifier("android:id/search_close_btn", null, null);
                Android.Views.View closeButton = searchView.FindViewById(closeButtonId);
                ((ImageView)closeButton).SetImageResource(Resource.Drawable.close_icon);

                int plateViewId = this.Resources.GetIdentifier("android:id/search_plate", null, null);
                var plateView = Control.FindViewById(plateViewId);
                plateView.SetBackgroundColor(Android.Graphics.Color.Transparent);
            }
        }

        /// <summary>
        /// Pops the main page's navigation stack with animation; PopAsync is not awaited, so the
        /// catch sees only exceptions thrown before the first await.
        /// </summary>
        void BackClicked(object sender, EventArgs e)
        {
            try
            {
                Application.Current.MainPage.Navigation.PopAsync(true);
            }
            catch (Exception exc) { }
        }


        protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
        }
    }
}
