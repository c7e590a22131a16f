/*
 * Runs a contact form page that sends a message to the WelnoZa API. The constructor prepares the
 * picker data, binds a new ContactUsViewModel, and styles the navigation bar. It also fills the
 * name and email from the current user and hides those inputs when someone is logged in.
 * SendMessage validates the form, checks for internet access and posts the form data. It then
 * replaces this page with a success or error page. The subject picker writes its selected key into
 * the view model, and Back pops the page.
 */
using WelnoZa.Core;
using WelnoZa.CustomElements;
using WelnoZa.Infrastructure.Behaviors;
using WelnoZa.Pages.General;
using WelnoZa.ViewModels;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WelnoZa.Pages.ContactUs
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ContactUsPage : ContentPage
    {
        ContactUsViewModel _viewModel;
        public ContactUsPage()
        {
            // PickerItemsSource.Init is called before InitializeComponent, so it runs before any
            // XAML element is created.
            PickerItemsSource.Init();
            InitializeComponent();
            BindingContext = _viewModel = new ContactUsViewModel();
            // This must follow InitializeComponent and the view model assignment, because it
            // writes to _viewModel and to the named entries and labels.
            ChckIfuserLogedIn();
            Title = TranslationManager.CurrentLanguageData.hetValueByKey("ContactUs");
            NavigationPage.SetBackButtonTitle(this, string.Empty);
            NavigationPage.SetHasBackButton(this, false);
            NavigationPage.SetHasNavigationBar(this, true);
            PageBehaviorManager.SetNavigationStyle(Xamarin.Forms.Color.FromHex("22222D"), Xamarin.Forms.Color.White);
        }

        void ChckIfuserLogedIn()
        {
 
            // When a user is logged in, the account's name and email fill the hidden fields, so
            // they are still sent with the message.
            if (Models.User.CurrentUser.IsLoggedIn)
            {
                _viewModel.ContactName = Models.User.CurrentUser.FullName;
                _viewModel.Email = Models.User.CurrentUser.Email;
                contactNameEntry.IsVisible = false;
                contactNameLabel.IsVisible = false;
                contactEmailEntry.IsVisible = false;
                contactEmailLabel.IsVisible = false;
            }
        }

        async void SendMessage(object sender, EventArgs e)
        {

            // If Validate returns false, the method ends without sending or navigating.
            if (_viewModel.Validate())
            {
                //Has no internet
                if (Connectivity.NetworkAccess != NetworkAccess.Internet)
                {
                    // Alert texts are looked up by translation key, and returning here keeps the
                    // user on the form.
                    await DisplayAlert(TranslationManager.CurrentLanguageData.hetValueByKey("INTERNET_ACCESS"), TranslationManager.CurrentLanguageData.hetValueByKey("NO_INTERNET_ACCESS"), TranslationManager.CurrentLanguageData.hetValueByKey("OK"));
                    return;
                }

                SuccessPage page;

                // Subject is sent as RequestType. A true result picks the success page and a false
                // result picks the error page.
                if (await Services.WelnoZaAPI.ContactUsV2(new Services.DTOs.ContactUsViewModel()
                {
                    Message = _viewModel.Message,
                    RequestType = _viewModel.Subject,
                    ContactName = _viewModel.ContactName,
                    Email = _viewModel.Email
                }))
                {
                    page = new SuccessPage(PageType.SUCCESS, "CONTACT_US_SUCCESS", "CONTACT_US_SUCCESSFULLY");
                }
                else
                {
                    page = new SuccessPage(PageType.ERROR, "CONTACT_US_FAIL", "CONTACT_US_FAIL_MESSAGE");
                }

                // This page is popped before the result page is pushed, so the form is not left
                // under the result page.
                Navigation.PopAsync(true);
                Navigation.PushAsync(page, true);
            }
        }

        void Button_Clicked(object sender, EventArgs e)
        {

        }

        void ChnageSubjectType(object sender, EventArgs e)
        {
            PickerSelect selection = (PickerSelect)e;
 
            if(selection!=null)
            {
                // The picker's Selectedkey is stored as an int in Subject, which later becomes the
                // request's RequestType.
                _viewModel.Subject = (int)selection.Selectedkey;
            }
 
        }

        void Back(object sender, EventArgs e)
        {
            // The default back button is hidden in the constructor, so this handler is the page's
            // way back.
            Navigation.PopAsync(true);
        }
    }
}
