/*
 * A full-screen result page that shows a translated title and description, colours the title and
 * picks the indicator image by result type, and hides the navigation bar and back button so it can
 * only be left through its close handler, which pops it off the stack.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static WelnoZa.Core.TranslationManager;
using WelnoZa.Infrastructure.Helpers;

namespace WelnoZa.Pages.General
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SuccessPage : ContentPage
    {
        public SuccessPage(PageType type, string title, string description)
        {
            InitializeComponent();
            // Both arguments are lookup keys into the current language data, not display text.
            successDescription.Text = CurrentLanguageData.hetValueByKey(description);
            successTitle.Text = CurrentLanguageData.hetValueByKey(title);
            // Only SUCCESS and ERROR restyle the page.
            switch (type)
            {
                case PageType.SUCCESS:
                    successTitle.TextColor = ColorsHelper.Lime;
                    indicatorImg.Source = "success";
                    break;
                case PageType.ERROR:
                    successTitle.TextColor = ColorsHelper.Magenta;
                    indicatorImg.Source = "error";
                    break;
                // Any other type keeps the title colour and image set in XAML.
                default:
                    break;
            }
            NavigationPage.SetHasNavigationBar(this, false);
            NavigationPage.SetHasBackButton(this, false);
        }
        private void CloseWindow(object sender, EventArgs e)
        {
            // Popping returns to whichever page pushed this one.
            Navigation.PopAsync();
        }
    }
}
