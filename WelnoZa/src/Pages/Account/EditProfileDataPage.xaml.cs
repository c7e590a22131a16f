/*
 * Lets the signed-in user edit their profile. The constructor copies the current user's data into
 * a view model that the page binds to. The picker handlers then update that view model, and the
 * photo handlers copy the chosen image's bytes into a shared memory stream. SaveProfileData
 * validates the view model, checks for internet access and sends the view model fields plus those
 * photo bytes to the profile update API. It then replaces this page with a success or error page.
 */
using System;
using System.Collections.Generic;
using Plugin.Media;
using Plugin.Media.Abstractions;
using WelnoZa.Core;
using WelnoZa.CustomElements;
using WelnoZa.Models;
using TranslationManager = WelnoZa.Core.TranslationManager;
using WelnoZa.Pages.General;
using WelnoZa.Services;
using WelnoZa.ViewModels.Account;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace WelnoZa.Pages.Account
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditProfileDataPage : ContentPage
    {
        UserProfileViewModel vm;

        byte[] newPhotoData;

        /// <summary>
        /// Holds the bytes of the most recently chosen photo. It starts empty, so Save sends an
        /// empty array if no photo was picked.
        /// </summary>
        System.IO.MemoryStream ms;

        public EditProfileDataPage()
        {
            // The view model and the photo options are filled before BindingContext is set, so
            // bindings read the user's current values on first load.
            InitializeComponent();
            vm = new UserProfileViewModel();
            ms = new System.IO.MemoryStream();
            FillPhotoOptions();
            FillViewModel();
            this.BindingContext = vm;
            NavigationPage.SetBackButtonTitle(this, string.Empty);
            NavigationPage.SetHasBackButton(this, false);
            NavigationPage.SetHasNavigationBar(this, true);
            Infrastructure.Behaviors.PageBehaviorManager.SetNavigationStyle(Color.FromHex("22222D"), Color.White);
            // A birthday cannot be set to any date later than eighteen years before the current
            // UTC date.
            birthdayPicker.MaximumDate = DateTime.UtcNow.AddYears(-18);
        }
        private void FillPhotoOptions()
        {
            // The order of these two items fixes the indexes PhotoChoosed tests: 0 is gallery and
            // 1 is camera.
            photoOptions.Items.Add(TranslationManager.CurrentLanguageData.hetValueByKey("TAKE_FROM_GALLERY"));
            photoOptions.Items.Add(TranslationManager.CurrentLanguageData.hetValueByKey("TAKE_PHOTO"));
        }
        private void FillViewModel()
        {
            vm.FirstName = User.CurrentUser.FirstName;
            vm.LastName = User.CurrentUser.LastName;
            vm.Email = User.CurrentUser.Email;
            vm.PhoneNumber = User.CurrentUser.PhoneNumber;
            vm.Birthday = User.CurrentUser.BirthdayString;
            vm.Country = User.CurrentUser.Country;
            vm.Currency = User.CurrentUser.Currency;
            vm.FirstName = User.CurrentUser.FirstName;
            vm.PhotoUrl = User.CurrentUser.PhotoUrl;
            vm.Birthday = User.CurrentUser.BirthdayString;
            // The date picker starts at the user's birthday; its DateSelected fills vm.BirthdayDate,
            // which Save sends.
            birthdayPicker.Date = User.CurrentUser.Birthday;

            // Looks up the country's display name first by the current language code and then by
            // the user's stored country key.
            String countryName = WelnoZaApplication.Settings.Countries[TranslationManager.CurrentLanguageData.CurrentlanguageCode][User.CurrentUser.Country];
            countryPicker.rifghtLabel.Text = countryName;

            int cid = -1;
            // If parsing fails, TryParse sets cid to 0, replacing the -1 it was given.
            Int32.TryParse(User.CurrentUser.Currency, out cid);
            // Currency data is indexed by language code and then by the numeric currency id.
            Services.DTOs.CurrencyDTO currency = WelnoZaApplication.Settings.CurrencyData[TranslationManager.CurrentLanguageData.CurrentlanguageCode][cid];
            currencyPicker.rifghtLabel.Text = currency.CurrencyName;
        }

        private async void SaveProfileData(object sender, EventArgs e)
        {

            // Nothing is sent, and no message is shown here, when validation fails.
            if (vm.Validate())
            {
                if (Xamarin.Essentials.Connectivity.NetworkAccess == Xamarin.Essentials.NetworkAccess.Internet)
                {
                    // Sends vm.BirthdayDate, which is set from the picker's Date in the
                    // constructor and in SetNewBirthday. It also sends the current contents of ms.
                    if (await WelnoZaAPI.UpdateProfile(vm.FirstName, vm.LastName, vm.PhoneNumber, vm.BirthdayDate, vm.Country, vm.Currency, ms.ToArray()))
                    {
                        SuccessPage successPage = new SuccessPage(PageType.SUCCESS, "UPDATE_PROFILE_SUCCESS", "UPDATE_PROFILE_SUCCESSFULLY");
                        // Pops this page before pushing the result page, so going back from the
                        // result skips the edit form.
                        Navigation.PopAsync(true);
                        Navigation.PushAsync(successPage, true);
                    }
                    else
                    {
                        SuccessPage successPage = new SuccessPage(PageType.ERROR, "UPDATE_PROFILE_FAIL", "UPDATE_PROFILE_FAIL_MESSAGE");
                        Navigation.PopAsync(true);
                        Navigation.PushAsync(successPage, true);

                    }
                }
                else
                {

                    // The alert is posted to the main thread because this runs after an await in
                    // an async void handler.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        DisplayAlert(TranslationManager.CurrentLanguageData.hetValueByKey("INTERNET_ACCESS"), TranslationManager.CurrentLanguageData.hetValueByKey("NO_INTERNET_ACCESS"), TranslationManager.CurrentLanguageData.hetValueByKey("OK"));
                    });
                }
            }
        }
        private void ChnageSubjectType(object sender, EventArgs e)
        {
        }

        private void Back(object sender, EventArgs e)
        {
            Navigation.PopAsync();
        }

        private async void ChoosePhoto(object sender, EventArgs e)
        {
            // The media plugin is initialized before the option picker opens, so its pick and take
            // calls are ready when PhotoChoosed runs.
            await CrossMedia.Current.Initialize();
            photoOptions.Focus();
        }
        private void ShowdatePicker(object sender, EventArgs e)
        {
            birthdayPicker.Focus();
        }
        private void SetNewBirthday(object sender, DateChangedEventArgs e)
        {
            vm.BirthdayDate = birthdayPicker.Date;
            // Builds a day, localized month name and year string. For example, 5 March 2000 under
            // an English culture gives "5 March 2000".
            String dateString = $"{birthdayPicker.Date.Day} {GetMonthString(birthdayPicker.Date.Month)} {birthdayPicker.Date.Year}";
            vm.Birthday = dateString;
        }
        private String GetMonthString(int month)
        {
            // Only the month matters here; the year and day are fixed placeholders. The month must
            // be between 1 and 12.
            return (new DateTime(2010, month, 1))
            .ToString("MMMM", TranslationManager.CurrentLanguageData.CurrentCultureInfo);
        }
        private void ChangeCountry(object sender, EventArgs e)
        {
            PickerSelect selectedItem = (PickerSelect)e;
            if (selectedItem != null)
            {
                // The selected key is a string country code, stored as is on the view model.
                var key = (String)selectedItem.Selectedkey;
                vm.Country = key;
            }
        }
        private void ChangeCurrency(object sender, EventArgs e)
        {
            PickerSelect selectedItem = (PickerSelect)e;
            if (selectedItem != null)
            {
                var key = (int)selectedItem.Selectedkey;
                // The integer currency id is stored as text, the same form FillViewModel parses
                // back with TryParse.
                vm.Currency = key.ToString();
            }
        }

        private async void PhotoChoosed(object sender, EventArgs e)
        {
            // Any index other than 0, including -1 when nothing is selected, takes the camera
            // branch.
            if (photoOptions.SelectedIndex == 0)
            {
                // Picks from the gallery with a custom photo size of 90.
                MediaFile file = await CrossMedia.Current.PickPhotoAsync(new Plugin.Media.Abstractions.PickMediaOptions() { PhotoSize = Plugin.Media.Abstractions.PhotoSize.Custom, CustomPhotoSize = 90 });
                if (file == null)
                {
                    return;
                }
                // The copy into ms runs inside the stream factory, so ms is filled when the image
                // source reads the photo.
                currentPhoto.Source = ImageSource.FromStream(() =>
                {
                    var stream = file.GetStream();
                    // Clearing ms first keeps a second choice from appending to the bytes of the
                    // previous photo.
                    ms.SetLength(0);
                    stream.CopyTo(ms);
                    // Rewinds after copying so the image control reads the stream from its start.
                    stream.Position = 0;
                    return stream;
                });
            }
            else
            {
                // The camera photo is stored under the given directory and file name.
                var file = await CrossMedia.Current.TakePhotoAsync(new Plugin.Media.Abstractions.StoreCameraMediaOptions
                {
                    Directory = "WelnoZa",
                    Name = "WelnoZaProfileImage.jpg"
                });
                if (file == null)
                {
                    return;
                }

                currentPhoto.Source = ImageSource.FromStream(() =>
                {
                    var stream = file.GetStream();
                    // As in the gallery branch, ms is cleared, refilled and the stream rewound for
                    // display.
                    ms.SetLength(0);
                    stream.CopyTo(ms);
                    stream.Position = 0;
                    return stream;
                });
            }
        }

	}
}
