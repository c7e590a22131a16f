/*
 * Holds the app's UI strings in a lazily created singleton that views can bind to through
 * PropertyChanged. The first access to CurrentLanguageData builds the instance and fills
 * LanguageData with built-in English texts. Once SetAllData supplies per-language tables keyed by
 * language code, SetAllData or ChangeLanguage picks the table for the current code. It then clears
 * the star cache through StarsManager.Reload and raises PropertyChanged for LanguageData. Before
 * SetAllData is called, switching the language only updates the code and culture, and the English
 * defaults remain.
 */
using WelnoZa.Infrastructure;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.CompilerServices;

namespace WelnoZa.Core
{
    public class TranslationManager :INotifyPropertyChanged
    {
        static TranslationManager _instance;
        /// <summary>
        /// Lower-case key into AllLanguageData, initially "ru".
        /// </summary>
        private string currentLanguage = "ru";
        public string CurrentLanguageLabel { get; set; }
        public Dictionary<string, string> LanguageData { get; set; }

        public string ReuqestCulture
        {
            get
            {
                // Any code other than ru, in any letter case, maps to en-US. For example, "de"
                // yields en-US and "RU" yields ru-RU.
                return this.currentLanguage.ToLower() == "ru" ? "ru-RU" : "en-US";
            }
        }

        /// <summary>
        /// Per-language tables keyed by language code. This stays null until SetAllData is called,
        /// and while it is null RefreshData does nothing.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> AllLanguageData { get; set; }

        public string CurrentlanguageCode
        {
            get { return this.currentLanguage; }
   
            // Setting the code here does not refresh LanguageData, change CurrentCultureInfo or
            // notify listeners. ChangeLanguage also updates the culture and refreshes the data.
            set { this.currentLanguage = value; }
        }

        /// <summary>
        /// Null until ChangeLanguage first runs.
        /// </summary>
        public CultureInfo CurrentCultureInfo { get; private set; }

        /// <summary>
        /// Private, so instances come only from CurrentLanguageData.
        /// </summary>
        private TranslationManager()
        {
            this.LanguageData = new Dictionary<string, string>();
        }

        public string hetValueByKey(string key)
        {
            var output = "";
            // When the key is missing, TryGetValue sets output to null, so callers get null rather
            // than an empty string.
            this.LanguageData.TryGetValue(key, out output);
            return output;
        }

        /// <summary>
        /// Uses Add, which throws ArgumentException for a key already present, so this can succeed
        /// only once per instance. The CurrentLanguageData getter calls it once, right after
        /// creating the instance.
        /// </summary>
        public void Init()
        {
            this.CurrentLanguageLabel = "Русский";

            // English defaults, which stay in effect until RefreshData replaces the dictionary
            // with a table from AllLanguageData.
            this.LanguageData.Add("WelcomeTitle", "Welcome to Welnoza");
            this.LanguageData.Add("WelcomeSlogan", "Best wishes from Celebriries");
            this.LanguageData.Add("EmailPlaceHolder", "E-mail or phone number");
            this.LanguageData.Add("Password", "Password");
            this.LanguageData.Add("Login", "Login");
            this.LanguageData.Add("ForgetPassword", "Forget password?");
            this.LanguageData.Add("Registration", "Registration");
            this.LanguageData.Add("Email", "E-mail");
            this.LanguageData.Add("FirstName", "First name");
            this.LanguageData.Add("LastName", "Last name");
            this.LanguageData.Add("PhoneNumber", "Phone number");
            this.LanguageData.Add("RegistrationSuccessTitle", "Registration Completed");
            this.LanguageData.Add("RegistrationSuccessDescription", "Now you can use WelnoZa");
            this.LanguageData.Add("Start", "Start");
            this.LanguageData.Add("ContactUsTitle", "Via contact us page you can send message to our techinal support");
            this.LanguageData.Add("ContactName", "Contact name");
            this.LanguageData.Add("Subject", "Subject");
            this.LanguageData.Add("Message", "Message");
            this.LanguageData.Add("SendMessage", "Send message");
            this.LanguageData.Add("ContactUsSuccessTitle", "Message sent");
            this.LanguageData.Add("ContactUsSuccessDescription", "Your message sent. Thank you!");
            this.LanguageData.Add("LoginReason", "Log in to WelnoZa for use all feature of the platform");
            this.LanguageData.Add("Profile", "Profile");
            this.LanguageData.Add("MyOrders", "My orders");
            this.LanguageData.Add("Logout", "Logout");
            this.LanguageData.Add("ContactUs", "Contact us");
            this.LanguageData.Add("About", "About");
            this.LanguageData.Add("TermsOfUse", "Terms of use");
            this.LanguageData.Add("Star", "Star name");
            this.LanguageData.Add("OrderType", "Order type");
            this.LanguageData.Add("Price", "Price");
            this.LanguageData.Add("Status", "Status");
            this.LanguageData.Add("OrderTime", "Time");
            this.LanguageData.Add("PaymentSuccess", "Payment success");
            this.LanguageData.Add("PaymentSuccessDescription", "We will check your request and forward to star");
            this.LanguageData.Add("OK", "OK");
            this.LanguageData.Add("RateOrder", "Rate order");
            this.LanguageData.Add("RateOrderTitle", "Rate order from the star");
            this.LanguageData.Add("RateOrderTnxTitle", "Thank you for your rate");
            this.LanguageData.Add("RateOrderTnxDescription", "This will help to other users choose star with best rating");
            this.LanguageData.Add("NewOrderDetails", "New order");
            this.LanguageData.Add("EstimamatedPrice", "Estimated price");
            this.LanguageData.Add("Pay", "Pay");
            this.LanguageData.Add("MusicCategory", "Music");
            this.LanguageData.Add("MovieCategory", "Movie");
            this.LanguageData.Add("ShowBusinessCategory", "Show business");
            this.LanguageData.Add("SportCategory", "Sports");
            this.LanguageData.Add("BloggersCategory", "Bloggers");
            this.LanguageData.Add("SearchPlaceHolder", "Search star...");
            this.LanguageData.Add("PopularSearchTitle", "popular searches");
            this.LanguageData.Add("Currency", "Currency");
            this.LanguageData.Add("Country", "Country");
            this.LanguageData.Add("Birthday", "Birthday");
            this.LanguageData.Add("Change", "Change");
            this.LanguageData.Add("ChangePassword", "Change password");
            this.LanguageData.Add("CurrentPassword", "Current password");
            this.LanguageData.Add("NewPassword", "New password");
            this.LanguageData.Add("ConfirmNewPassword", "Confirm new password");

            this.LanguageData.Add("CONTACT_US_SUBJECT", "Subject");
            this.LanguageData.Add("STATUS_IN_PROCESS", "In progress");
            this.LanguageData.Add("STATUS_ACCEPTED", "Accepted");
            this.LanguageData.Add("STATUS_WAITING_FOR_APPROVAL", "Waiting approval");
            this.LanguageData.Add("STATUS_COMPLETED", "Completed");
            this.LanguageData.Add("STATUS_CANCELED", "Canceled");
            this.LanguageData.Add("STATUS_UNACCEPTABLE", "Unacceptable");
            this.LanguageData.Add("STATUS_ARCHIVED", "Archived");
            this.LanguageData.Add("STATUS_WAITING_PAYMENT", "Waiting payment");
            this.LanguageData.Add("ORDER_TYPE_VIDEO", "VIDEO");
            this.LanguageData.Add("ORDER_TYPE_EVENTS", "Private event");
            this.LanguageData.Add("ORDER_TYPE_Advertisement", "Advertisement");
            this.LanguageData.Add("ORDER_TYPE_OTHER", "Other");
            this.LanguageData.Add("PAY_BTN", "Pay");

            this.LanguageData.Add("MyProfile", "Profile");
            this.LanguageData.Add("ALL", "All");
            this.LanguageData.Add("Save", "Save");
            this.LanguageData.Add("Cancel", "Cancel");
            this.LanguageData.Add("CardHolder", "Card holder");
            this.LanguageData.Add("CardNumber", "Card number");
            this.LanguageData.Add("OrderPayment", "Order payment");
            this.LanguageData.Add("PayWithCard", "Pay with credit card");
            this.LanguageData.Add("CVC", "CVC");
            this.LanguageData.Add("ExpirationDate", "Expiration date");
            this.LanguageData.Add("ExpirationDatePlaceHolder", "MM/YY");
            this.LanguageData.Add("PostalCode", "ZIP code");
            this.LanguageData.Add("PostalCodeHolder", "ZIP code");

            this.LanguageData.Add("VALIDATION_ERROR_EMPTY_FILED", "This fiild is required");
            this.LanguageData.Add("VALIDATION_ERROR_INCORRECT_DATA", "Data is invalid");
            // {0} and {1} are placeholders for the minimum and maximum length, so this text must
            // go through string.Format before it is shown.
            this.LanguageData.Add("VALIDATION_ERROR_LENGHT_INVALID", "Lenght must be between {0} and {1} characters");
            this.LanguageData.Add("VALIDATION_ERROR_PASSWORD_NOT_MATCH", "Passwords are not match");

            this.LanguageData.Add("TAKE_FROM_GALLERY", "Take from Gallery");
            this.LanguageData.Add("TAKE_PHOTO", "Take a photo");
            this.LanguageData.Add("OrderDetails", "Order details");
            this.LanguageData.Add("INTERNET_ACCESS", "No connection");
            this.LanguageData.Add("NO_INTERNET_ACCESS", "Please check your internet connection and try again.");
        }

        public static TranslationManager CurrentLanguageData
        {
            get
            {
                // On first access the getter creates the instance and runs Init before returning
                // it.
                if(_instance == null)
                {
                    _instance = new TranslationManager();
                    _instance.Init();
                }
                return _instance;
            }

        }

        public void ChangeLanguage(string langKey)
        {
            
            // Lower-casing makes the stored code match the lower-case comparison in ReuqestCulture
            // and the key RefreshData looks up. A null langKey throws NullReferenceException here.
            this.currentLanguage = langKey.ToLower();
            // CultureInfo throws CultureNotFoundException for a code it does not recognise, before
            // any string data is swapped.
            this.CurrentCultureInfo = new CultureInfo(this.currentLanguage);
            this.RefreshData();
        }

        public void SetAllData(Dictionary<string, Dictionary<string, string>> data)
        {
            // The whole table set is replaced, not merged. Refreshing right away applies the
            // current code to the new data.
            this.AllLanguageData = data;
            this.RefreshData();
        }

        private void RefreshData()
        {
            if (this.AllLanguageData == null)
            {
                return;
            }
            // The indexer throws KeyNotFoundException when AllLanguageData has no table for the
            // current code. The table assigned is the same dictionary object held in
            // AllLanguageData.
            this.LanguageData = this.AllLanguageData[this.currentLanguage];
            // Cached star view models are discarded and StarsRefresh is raised before
            // PropertyChanged listeners are told that the strings changed.
            StarsManager.Reload();
            this.NotifyLanguageDataChanged();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyLanguageDataChanged()
        {
            // Only LanguageData is announced, so bindings to CurrentLanguageLabel or
            // CurrentCultureInfo get no notification here.
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("LanguageData"));
        }
    }
}
