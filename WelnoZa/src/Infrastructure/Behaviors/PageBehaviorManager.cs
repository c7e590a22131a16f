/*
 * Recolours the navigation bar only when the application's main page is a NavigationPage;
 * otherwise, or with no current application, the call does nothing.
 */
using Xamarin.Forms;

namespace WelnoZa.Infrastructure.Behaviors
{
    /// <summary>
    /// Sets the colours of the app's navigation bar.
    /// </summary>
    public static class PageBehaviorManager
    {
        public static void SetNavigationStyle(Color barColor, Color textColor)
        {
            var navigation = Application.Current?.MainPage as NavigationPage;
            if (navigation != null)
            {
                navigation.BarBackgroundColor = barColor;
                navigation.BarTextColor = textColor;
            }
        }
    }
}
