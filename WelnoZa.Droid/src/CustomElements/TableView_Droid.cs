/*
 * Empty class with a parameterless constructor; not registered as a renderer and holds no state.
 */
using Android.Content;
using WelnoZa.CustomElements;
using Xamarin.Forms.Platform.Android;
using Android.Widget;
using Xamarin.Forms;

namespace WelnoZa.Droid.CustomElements
{
    class TableView_Droid
    {
        public TableView_Droid()
        {

        }
    }
}
