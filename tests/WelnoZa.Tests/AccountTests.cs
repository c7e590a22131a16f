/*
 * Drives the account screens end to end through the headless UI helpers, finding controls by name,
 * placeholder or shown English text, and checks both what the pages show and what the in-process
 * server's ShopStore holds afterwards. Every test first sets a known state with SignIn, SignOut or
 * NewAccount, because all tests in the "app" collection share one running app and one server.
 * Reads and writes of the store's accounts and request lists are made under lock on its Gate. Most
 * steps tap, then wait for the expected page, alert or user state before asserting.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using WelnoZa.Core;
using WelnoZa.CustomElements;
using WelnoZa.Models;
using WelnoZa.Pages.Account;
using WelnoZa.Pages.General;
using WelnoZa.Pages.Stars;
using WelnoZaServer;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace WelnoZa.Tests
{
    /// <summary>
    /// The account jobs: login, logout, registration, restore and change password, profile and its edit, language.
    /// </summary>
    [Collection("app")]
    public class AccountTests
    {
        /// <summary>
        /// Shared fixture, used for opening the home menu and for the device folder that photos are
        /// read from.
        /// </summary>
        readonly AppFixture _app;
        /// <summary>
        /// The server's store, resolved from its service container; tests read results from it and
        /// seed accounts into it.
        /// </summary>
        readonly ShopStore _store;
        /// <summary>
        /// English translation table keyed by translation key; taps and assertions match its
        /// values, so the app is assumed to show English.
        /// </summary>
        readonly Dictionary<string, string> _en;

        public AccountTests(AppFixture app)
        {
            _app = app;
            _store = app.Server.Services.GetRequiredService<ShopStore>();
            _en = _store.Settings.Translations["en"];
        }

        [Fact]
        public void LoginChecksTheFormRefusesAWrongPasswordAndSignsIn()
        {
            SignOut();
            Tap(_en["Login"]);
            Ui.WaitForPage<LoginPage>();
            var username = Ui.Run(() => Ui.Named<SGEntry>("usernameEntry"));
            var password = Ui.Run(() => Ui.Named<SGEntry>("passwordEntry"));
            Ui.Type(username, AppFixture.Email);
            Ui.Type(password, "short");
            Tap(_en["Login"]);
            // "short" has 5 characters, so the password entry must show the length error formatted
            // with the range 7 to 12.
            Assert.Equal(string.Format(_en["VALIDATION_ERROR_LENGHT_INVALID"], 7, 12), Ui.Run(() => password.ErrorText));

            // ImageClicked toggles the masking, so two clicks must end where they began.
            Ui.Run(() => password.ImageClicked());
            Assert.False(Ui.Run(() => password.IsPassword));
            Ui.Run(() => password.ImageClicked());
            Assert.True(Ui.Run(() => password.IsPassword));

            // The alert count is taken before the tap so that WaitForAlert waits for a new alert
            // rather than matching an earlier one.
            int alerts = HeadlessPlatform.Alerts.Count;
            Ui.Type(password, "Wrong2024pw");
            Tap(_en["Login"]);
            var alert = Ui.WaitForAlert(alerts);
            Assert.Equal(_en["LOGIN_FAILED"], alert.Title);
            // The alert is answered before retyping, so the form is usable again.
            Ui.Run(() => alert.Answer(_en["OK"]));

            Ui.Type(password, AppFixture.Password);
            Tap(_en["Login"]);
            var home = Ui.WaitForPage<HomePage>();
            // The home page showing does not by itself prove the login finished, so this also
            // waits on the user state.
            Ui.WaitFor(() => User.CurrentUser.IsLoggedIn);
            Assert.Contains("Jane Sample", Ui.Run(() => Ui.Texts(home)));
            // A successful login keeps the credentials in SettingsManager; the logout test expects
            // both cleared again.
            Assert.Equal(AppFixture.Email, SettingsManager.UserName);
            Assert.Equal(AppFixture.Password, SettingsManager.Password);
        }

        [Fact]
        public void LogoutShowsTheSignedOutViewAndForgetsTheCredentials()
        {
            SignIn(AppFixture.Email, AppFixture.Password);

            Tap(_en["Logout"]);

            var texts = Ui.Run(() => Ui.Texts());
            Assert.Contains(_en["LoginReason"], texts);
            Assert.Contains(_en["Login"], texts);
            Assert.DoesNotContain("Jane Sample", texts);
            // The avatar is told apart from other cached images by its HeightRequest of 96.
            var avatar = Ui.Run(() => Ui.All(Ui.Page).OfType<FFImageLoading.Forms.CachedImage>().First(i => i.HeightRequest == 96));
            Assert.Equal("ingognito", Ui.Run(() => (avatar.Source as FileImageSource)?.File));
            // Logout resets the stored credentials to empty strings, not null.
            Assert.Equal("", SettingsManager.UserName);
            Assert.Equal("", SettingsManager.Password);
        }

        [Fact]
        public void RegistrationSendsTheShownCountryAndRefusesARegisteredEmail()
        {
            // A GUID in "N" form gives 32 hex digits, so each run registers an email the server
            // has not seen.
            string email = "reg-" + Guid.NewGuid().ToString("N") + "@welnoza.example";
            OpenRegistration();
            // The terms line shows its three translated parts joined into one text, so the tap
            // matches their concatenation.
            Tap(_en["REGISTRATION_START_TEXT"] + _en["REGISTRATION_MIDDLE_GREEN_TEXT"] + _en["REGISTRATION_END_TEXT"]);
            Ui.WaitForPage<TermsOfUsePage>();
            Ui.Run(() => Ui.Navigation.PopAsync(false));
            Ui.WaitForPage<Registration>();

            // The country name the picker shows is kept so it can be mapped back to the code the
            // server stored.
            var shownCountry = Ui.Run(() => Ui.Named<SGPicker>("countryPicker").rifghtLabel.Text);
            // "new-user@" has no domain, so at least one entry must report incorrect data and no
            // request is sent.
            FillRegistration("new-user@", "Reg2024pw");
            Tap(_en["Registration"]);
            Assert.Contains(_en["VALIDATION_ERROR_INCORRECT_DATA"], Ui.Run(() => Ui.All(Ui.Page).OfType<SGEntry>().Select(e => e.ErrorText).ToList()));

            FillRegistration(email, "Reg2024pw");
            Tap(_en["Registration"]);
            Assert.Contains(_en["REGISTRATION_SUCCESS"], ShownSuccessPage());
            lock (_store.Gate)
            {
                var account = _store.Accounts.Single(a => a.Email == email);
                // Maps the shown name back to its code through the English country list; Single
                // throws unless exactly one country has that name.
                Assert.Equal(_store.Settings.Countries["en"].Single(c => c.Value == shownCountry).Key, account.Country);
                Assert.Equal("Reg", account.FirstName);
            }

            Tap(_en["OK"]);
            Ui.WaitForPage<LoginPage>();
            Tap(_en["Registration"]);
            Ui.WaitForPage<Registration>();
            // The same email with another password must now be refused, as the server already
            // holds that email.
            FillRegistration(email, "Other2024pw");
            Tap(_en["Registration"]);
            Assert.Contains(_en["REGISTRATION_FAIL"], ShownSuccessPage());
        }

        [Fact]
        public void RestorePasswordRecordsTheRequestOfAKnownEmailOnly()
        {
            SignOut();
            Tap(_en["Login"]);
            Ui.WaitForPage<LoginPage>();
            Tap(_en["ForgetPassword"]);
            Ui.WaitForPage<ForgetPassword>();
            var email = Ui.Run(() => Ui.All(Ui.Page).OfType<SGEntry>().Single());
            // With the field empty, the form reports the empty-field error and stays on the page.
            Tap(_en["RestorePassword"]);
            Assert.Equal(_en["VALIDATION_ERROR_EMPTY_FILED"], Ui.Run(() => email.ErrorText));

            // An email the server does not know leads to the failure text on the success page.
            Ui.Type(email, "nobody@welnoza.example");
            Tap(_en["RestorePassword"]);
            Assert.Contains(_en["FORGET_PASSWORD_FAIL"], ShownSuccessPage());

            Tap(_en["OK"]);
            Ui.WaitForPage<LoginPage>();
            Tap(_en["ForgetPassword"]);
            Ui.WaitForPage<ForgetPassword>();
            // The count is taken after the unknown email's attempt, so the +1 below counts only
            // the known email's request.
            int requests;
            lock (_store.Gate)
            {
                requests = _store.RestoreRequests.Count;
            }
            Ui.Type(Ui.Run(() => Ui.All(Ui.Page).OfType<SGEntry>().Single()), AppFixture.Email);
            Tap(_en["RestorePassword"]);
            Assert.Contains(_en["FORGET_PASSWORD_SUCCESS"], ShownSuccessPage());
            lock (_store.Gate)
            {
                Assert.Equal(requests + 1, _store.RestoreRequests.Count);
            }
        }

        [Fact]
        public void MyProfileShowsTheUsersData()
        {
            SignIn(AppFixture.Email, AppFixture.Password);

            Tap(_en["Profile"]);

            Ui.WaitForPage<MyProfilePage>();
            var texts = Ui.Run(() => Ui.Texts());
            // The demo account's data appears formatted: the birthday as day, month name and year,
            // and country and currency as names rather than codes.
            foreach (var text in new[] { "Jane Sample", AppFixture.Email, "+1 202 555 0142", "17 May 1990", "United States", "US dollar" })
            {
                Assert.Contains(text, texts);
            }
        }

        [Fact]
        public void EditProfileStartsWithTheUsersDataAndSavesTheNewOnes()
        {
            // A fresh account keeps the edits away from the demo account that other tests expect
            // unchanged.
            var account = NewAccount();
            var edit = OpenEditProfile(account);
            var first = Ui.Run(() => Ui.Named<SGEntry>("firstNameEntry"));
            Assert.Equal(account.FirstName, Ui.Run(() => first.Text));
            Assert.Equal(account.PhoneNumber, Ui.Run(() => Ui.Named<SGEntry>("phoneNumber").Text));
            // The seeded birthday 1985-03-04 appears as "4 March 1985", country "DE" as "Germany"
            // and currency "2" as "Euro".
            Assert.Equal("4 March 1985", Ui.Run(() => Ui.Named<Label>("birthday").Text));
            Assert.Equal("Germany", Ui.Run(() => Ui.Named<SGPicker>("countryPicker").rifghtLabel.Text));
            Assert.Equal("Euro", Ui.Run(() => Ui.Named<SGPicker>("currencyPicker").rifghtLabel.Text));

            Ui.Type(first, "");
            // Save sits in the page's title view, so the search is rooted there instead of the
            // page body.
            Tap(_en["Save"], NavigationPage.GetTitleView(edit));
            Assert.Equal(_en["VALIDATION_ERROR_EMPTY_FILED"], Ui.Run(() => first.ErrorText));

            Ui.Type(first, "Edited");
            Ui.Run(() => Choose(Ui.Named<SGPicker>("countryPicker"), "France"));
            Ui.Run(() => Choose(Ui.Named<SGPicker>("currencyPicker"), "Russian ruble"));
            // Tapping the birthday label's parent opens the date picker, whose date is then set
            // directly.
            Ui.Tap(Ui.Run(() => Ui.Named<View>("birthday").Parent as View));
            Ui.Run(() => Ui.Named<DatePicker>("birthdayPicker").Date = new DateTime(1980, 2, 1));
            // Option 0 takes the file from the Pictures folder, so the saved photo must equal
            // these bytes.
            byte[] photo = PutImage("Pictures", "gallery.png");
            TakePhoto(0);
            Tap(_en["Save"], NavigationPage.GetTitleView(edit));
            Assert.Contains(_en["UPDATE_PROFILE_SUCCESS"], ShownSuccessPage());
            Tap(_en["OK"]);

            Ui.WaitForPage<MyProfilePage>();
            var texts = Ui.Run(() => Ui.Texts());
            // "Edited Test" is the new first name joined with the unchanged last name "Test".
            foreach (var text in new[] { "Edited Test", "1 February 1980", "France", "Russian ruble" })
            {
                Assert.Contains(text, texts);
            }
            lock (_store.Gate)
            {
                Assert.Equal(photo, account.Photo);
                // France is stored on the server by its code "FR".
                Assert.Equal("FR", account.Country);
            }
        }

        [Fact]
        public void EditProfileKeepsTheBirthdayWhenNoDateIsPickedAndSendsTheCameraPhoto()
        {
            var account = NewAccount();
            var edit = OpenEditProfile(account);
            // Only the phone changes and no date is picked; the server must keep the seeded
            // birthday.
            Ui.Type(Ui.Run(() => Ui.Named<SGEntry>("phoneNumber")), "+49 30 1234567");
            // Option 1 reads from the Camera folder rather than Pictures.
            byte[] photo = PutImage("Camera", "seen.gif");
            TakePhoto(1);
            Tap(_en["Save"], NavigationPage.GetTitleView(edit));
            Assert.Contains(_en["UPDATE_PROFILE_SUCCESS"], ShownSuccessPage());
            lock (_store.Gate)
            {
                Assert.Equal(new DateTime(1985, 3, 4), account.Birthday);
                Assert.Equal("+49 30 1234567", account.PhoneNumber);
                Assert.Equal(photo, account.Photo);
            }
        }

        [Fact]
        public void ChangePasswordChecksTheFormAndTheCurrentPassword()
        {
            // A fresh account keeps the demo account's password unchanged for the other tests.
            var account = NewAccount();
            string old = account.Password;
            SignIn(account.Email, old);
            Tap(_en["Profile"]);
            Ui.WaitForPage<MyProfilePage>();
            Tap(_en["ChangePassword"]);
            Ui.WaitForPage<ChangePasswordPage>();
            // A confirmation that differs from the new password is caught on the form before any
            // request.
            ChangePassword("Wrong2024pw", "New2024pw", "New2025pw");
            Assert.Equal(_en["VALIDATION_ERROR_PASSWORD_NOT_MATCH"], Ui.Run(() => Ui.Named<SGEntry>("ConfirmNewPassword").ErrorText));

            // Matching new passwords with a wrong current password reach the server, which refuses
            // them.
            ChangePassword("Wrong2024pw", "New2024pw", "New2024pw");
            Assert.Contains(_en["PASSWORD_CHANGED_FAILED"], ShownSuccessPage());
            Tap(_en["OK"]);
            Ui.WaitForPage<MyProfilePage>();
            Tap(_en["ChangePassword"]);
            Ui.WaitForPage<ChangePasswordPage>();
            ChangePassword(old, "New2024pw", "New2024pw");
            Assert.Contains(_en["PASSWORD_CHANGED_SUCCESS"], ShownSuccessPage());

            // After the change, the app's stored password follows the new one.
            Assert.Equal("New2024pw", SettingsManager.Password);
            // Direct API logins confirm on the server side that only the new password works now;
            // Result blocks until each call completes.
            Assert.True(Services.WelnoZaAPI.Login(account.Email, "New2024pw", "").Result);
            Assert.False(Services.WelnoZaAPI.Login(account.Email, old, "").Result);
        }

        [Fact]
        public void SwitchingTheLanguageTurnsTheHomePageTextsAndTheAccountsLanguage()
        {
            SignIn(AppFixture.Email, AppFixture.Password);
            // The Russian table is read for comparison only.
            var ru = _store.Settings.Translations["ru"];
            // The finally block switches back to English even on failure, as later tests tap by
            // English texts.
            try
            {
                ChooseLanguage("Русский");
                // Waits until the language row shows the new language name before reading the
                // page.
                Ui.WaitFor(() => Ui.Texts().Contains("Русский"));
                var texts = Ui.Run(() => Ui.Texts());
                // Each menu row must show its Russian text and no longer its English one.
                foreach (var key in new[] { "Profile", "MyOrders", "Logout", "ContactUs", "About", "TermsOfUse" })
                {
                    Assert.Contains(ru[key], texts);
                    Assert.DoesNotContain(_en[key], texts);
                }
                lock (_store.Gate)
                {
                    // The choice is saved to the account on the server as "ru-RU".
                    Assert.Equal("ru-RU", _store.Accounts.Single(a => a.Email == AppFixture.Email).Language);
                }
            }
            finally
            {
                ChooseLanguage("English");
                Ui.WaitFor(() => Ui.Texts().Contains("English"));
            }
            Assert.Contains(_en["Logout"], Ui.Run(() => Ui.Texts()));
        }

        void SignOut()
        {
            // Opens the home menu first and taps Logout only when signed in, so it works from
            // either state.
            _app.OpenHome();
            if (Ui.Run(() => User.CurrentUser.IsLoggedIn))
            {
                Tap(_en["Logout"]);
            }
        }

        /// <summary>
        /// Signs in through HomePage's Login button and LoginPage, unless that user is signed in.
        /// </summary>
        void SignIn(string email, string password)
        {
            _app.OpenHome();
            // Returns early when that user is already signed in, avoiding a second login.
            if (Ui.Run(() => User.CurrentUser.IsLoggedIn && User.CurrentUser.Email == email))
            {
                return;
            }
            // Any other signed-in user is signed out first, so the Login button is shown.
            SignOut();
            Tap(_en["Login"]);
            Ui.WaitForPage<LoginPage>();
            Ui.Type(Ui.Run(() => Ui.Named<SGEntry>("usernameEntry")), email);
            Ui.Type(Ui.Run(() => Ui.Named<SGEntry>("passwordEntry")), password);
            Tap(_en["Login"]);
            Ui.WaitForPage<HomePage>();
            // Waits on both the login state and the email, so a leftover session of another user
            // does not pass.
            Ui.WaitFor(() => User.CurrentUser.IsLoggedIn && User.CurrentUser.Email == email);
        }

        /// <summary>
        /// A fresh account on the server, born 4 March 1985 in Germany, paying in euro.
        /// </summary>
        AccountRecord NewAccount()
        {
            // The lock guards Accounts, which the server's request handlers also use.
            lock (_store.Gate)
            {
                // The password is known here so tests can sign in with it; the email is unique per
                // call.
                var account = new AccountRecord
                {
                    Id = _store.NextAccountId(),
                    Email = "acc-" + Guid.NewGuid().ToString("N") + "@welnoza.example",
                    Password = "Test2024pw",
                    FirstName = "Test",
                    LastName = "Test",
                    PhoneNumber = "+49 30 7654321",
                    Country = "DE",
                    Currency = "2",
                    Birthday = new DateTime(1985, 3, 4),
                    Language = "en-US"
                };
                _store.Accounts.Add(account);
                return account;
            }
        }

        EditProfileDataPage OpenEditProfile(AccountRecord account)
        {
            SignIn(account.Email, account.Password);
            Tap(_en["Profile"]);
            var profile = Ui.WaitForPage<MyProfilePage>();
            // The "Change" button sits in the profile page's title view.
            Tap(_en["Change"], NavigationPage.GetTitleView(profile));
            return Ui.WaitForPage<EditProfileDataPage>();
        }

        void OpenRegistration()
        {
            SignOut();
            Tap(_en["Login"]);
            Ui.WaitForPage<LoginPage>();
            Tap(_en["Registration"]);
            Ui.WaitForPage<Registration>();
        }

        void FillRegistration(string email, string password)
        {
            Ui.Run(() =>
            {
                // Entries are keyed by placeholder; ToDictionary throws if two entries share one.
                // Texts are set directly in one UI run instead of typed.
                var fields = Ui.All(Ui.Page).OfType<SGEntry>().ToDictionary(e => e.Placeholder);
                fields[_en["FirstName"]].Text = "Reg";
                fields[_en["LastName"]].Text = "User";
                fields[_en["PhoneNumber"]].Text = "+1 202 555 0199";
                fields[_en["Password"]].Text = password;
                fields[_en["Email"]].Text = email;
            });
        }

        void ChangePassword(string current, string newPassword, string confirm)
        {
            Ui.Type(Ui.Run(() => Ui.Named<SGEntry>("CurrentPassword")), current);
            Ui.Type(Ui.Run(() => Ui.Named<SGEntry>("NewPassword")), newPassword);
            Ui.Type(Ui.Run(() => Ui.Named<SGEntry>("ConfirmNewPassword")), confirm);
            // The submit button shows the same translated text as the profile row that opened the
            // page.
            Tap(_en["ChangePassword"]);
        }

        /// <summary>
        /// Taps HomePage's language row and chooses the language in the list it opens.
        /// </summary>
        void ChooseLanguage(string label)
        {
            // The language row is found by the text of the language label, which is the current
            // language's name.
            Tap(Ui.Run(() => Ui.Named<Label>("languageLabel").Text));
            // The language is chosen by its shown label, such as "Русский" or "English".
            Ui.Run(() => Ui.Named<Picker>("languagePicker").SelectedItem = label);
        }

        /// <summary>
        /// Chooses the item in the list that an SGPicker opens.
        /// </summary>
        static void Choose(SGPicker picker, string item)
        {
            // Raising the picker's tap opens its inner Picker; Single then requires exactly one
            // Picker inside it.
            picker.GestureRecognizers.OfType<TapGestureRecognizer>().First().SendTapped(picker);
            Ui.All(picker).OfType<Picker>().Single().SelectedItem = item;
        }

        /// <summary>
        /// Puts an image file into the device folder (Pictures: the gallery, Camera: what the camera sees).
        /// </summary>
        byte[] PutImage(string folder, string name)
        {
            // Sixteen random bytes rather than a real image; tests compare only the bytes the
            // server stores. CreateDirectory leaves an existing folder as it is, and the file is
            // overwritten.
            var bytes = Guid.NewGuid().ToByteArray();
            Directory.CreateDirectory(Path.Combine(_app.DeviceDir, folder));
            File.WriteAllBytes(Path.Combine(_app.DeviceDir, folder, name), bytes);
            return bytes;
        }

        /// <summary>
        /// Taps the photo and chooses the option (0: gallery, 1: camera).
        /// </summary>
        static void TakePhoto(int option)
        {
            // The photo's tap target is the page's only BoxView; Single throws if there is none or
            // more than one.
            Ui.Tap(Ui.Run(() => Ui.All(Ui.Page).OfType<BoxView>().Single()));
            Ui.Run(() => Ui.Named<Picker>("photoOptions").SelectedIndex = option);
            // Waits until the picked image is loaded as a stream source before the form is saved.
            Ui.WaitFor(() => Ui.Named<FFImageLoading.Forms.CachedImage>("currentPhoto").Source is StreamImageSource);
        }

        /// <summary>
        /// The texts of the SuccessPage once it shows.
        /// </summary>
        static List<string> ShownSuccessPage()
        {
            // Waits for the result page first, so texts are not read from the form.
            Ui.WaitForPage<SuccessPage>();
            return Ui.Run(() => Ui.Texts());
        }

        /// <summary>
        /// Taps the innermost tappable view (a button or a view with a tap gesture) that shows the text.
        /// </summary>
        static void Tap(string text, Element root = null)
        {
            // Last is used because an outer tappable container also contains the text; Last throws
            // when no view shows the text. The root lets searches reach title views outside the
            // page body.
            Ui.Tap(Ui.Run(() => Ui.All(root ?? Ui.Page).OfType<View>()
                .Last(v => (v is Button || v.GestureRecognizers.OfType<TapGestureRecognizer>().Any()) && Ui.Texts(v).Contains(text))));
        }
    }
}
