/*
 * A bindable profile form whose text fields are stored through Xamarin.Forms bindable properties,
 * so views can bind to them directly. FirstName, LastName and PhoneNumber each have a change
 * handler that sets a paired error-text property at once: it is cleared when the field has text
 * and gets the translated empty-field message when the field is empty. Validate checks those three
 * fields plus Email in one pass and sets the error text of each empty one. PhotoUrl, Birthday,
 * Country, City and Currency are held but never checked.
 */
using WelnoZa.Core;
using System;
using Xamarin.Forms;

namespace WelnoZa.ViewModels.Account
{
    public class UserProfileViewModel : BindableObject
    {
        /// <summary>
        /// PhotoUrl lives in the bindable-property store, not a field. Its change handler takes no
        /// action.
        /// </summary>
        public static BindableProperty PhotoUrlProperty = BindableProperty.Create(
         propertyName: nameof(PhotoUrl),
         returnType: typeof(string),
         declaringType: typeof(UserProfileViewModel),
         defaultValue: null,
         propertyChanged: PhotoUrlPropertyChanged);


        public string PhotoUrl
        {
            get { return (String)GetValue(PhotoUrlProperty); }
            set { SetValue(PhotoUrlProperty, value); }
        }
        // Property changed Event handler  
        private static void PhotoUrlPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {

        }

        /// <summary>
        /// The propertyName string is the name that change notifications carry. It must match the
        /// CLR property PhotoUrlValidationErrorText for bindings to refresh, and the same holds for
        /// every error-text property below.
        /// </summary>
        public static readonly BindableProperty PhotoUrlValidationErrorProperty = BindableProperty.Create(
           propertyName: "PhotoUrlValidationErrorText",
           returnType: typeof(string),
           declaringType: typeof(UserProfileViewModel));



        /// <summary>
        /// No code in this class writes this value, so it keeps its default unless set from
        /// outside.
        /// </summary>
        public string PhotoUrlValidationErrorText
        {
            get { return (string)GetValue(PhotoUrlValidationErrorProperty); }
            set { SetValue(PhotoUrlValidationErrorProperty, value); }
        }


        /// <summary>
        /// Because the default is null, the change handler does not run until FirstName is first
        /// assigned. FirstNameValidationErrorText stays null until then, or until Validate runs.
        /// </summary>
        public static BindableProperty FirstNameProperty = BindableProperty.Create(
        propertyName: nameof(FirstName),
        returnType: typeof(string),
        declaringType: typeof(UserProfileViewModel),
        defaultValue: null,
        propertyChanged: FirstNamePropertyChanged);


        public string FirstName
        {
            get { return (String)GetValue(FirstNameProperty); }
            set { SetValue(FirstNameProperty, value); }
        }
        // Property changed Event handler  
        private static void FirstNamePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {

            // The cast assumes this property is only set on a UserProfileViewModel. The handler
            // reads FirstName, which already holds newValue, and does not use the newValue
            // argument.
            UserProfileViewModel viewModel = (UserProfileViewModel)bindable;
            // For example, setting FirstName to "" shows the translated empty-field message, and
            // setting it to "Ann" afterwards clears it to string.Empty. The error text always
            // follows the latest edit.
            if (!string.IsNullOrEmpty(viewModel.FirstName))
            {
                viewModel.FirstNameValidationErrorText = string.Empty;
            }
            else
            {
                viewModel.FirstNameValidationErrorText = TranslationManager.CurrentLanguageData.hetValueByKey("VALIDATION_ERROR_EMPTY_FILED");
            }
        }

        public static readonly BindableProperty FirstNameValidationErrorProperty = BindableProperty.Create(
           propertyName: "FirstNameValidationErrorText",
           returnType: typeof(string),
           declaringType: typeof(UserProfileViewModel));



        public string FirstNameValidationErrorText
        {
            get { return (string)GetValue(FirstNameValidationErrorProperty); }
            set { SetValue(FirstNameValidationErrorProperty, value); }
        }



        public static BindableProperty LastNameProperty = BindableProperty.Create(
      propertyName: nameof(LastName),
      returnType: typeof(string),
      declaringType: typeof(UserProfileViewModel),
      defaultValue: null,
      propertyChanged: LastNamePropertyChanged);


        public string LastName
        {
            get { return (String)GetValue(LastNameProperty); }
            set { SetValue(LastNameProperty, value); }
        }
        // Property changed Event handler  
        private static void LastNamePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {

            // Same live presence check as FirstName, applied to LastName and its own error text.
            UserProfileViewModel viewModel = (UserProfileViewModel)bindable;
            if (!string.IsNullOrEmpty(viewModel.LastName))
            {
                viewModel.LastNameValidationErrorText = string.Empty;
            }
            else
            {
                viewModel.LastNameValidationErrorText = TranslationManager.CurrentLanguageData.hetValueByKey("VALIDATION_ERROR_EMPTY_FILED");
            }
        }

        public static readonly BindableProperty LastNameValidationErrorProperty = BindableProperty.Create(
           propertyName: "LastNameValidationErrorText",
           returnType: typeof(string),
           declaringType: typeof(UserProfileViewModel));



        public string LastNameValidationErrorText
        {
            get { return (string)GetValue(LastNameValidationErrorProperty); }
            set { SetValue(LastNameValidationErrorProperty, value); }
        }



        public static BindableProperty EmailProperty = BindableProperty.Create(
       propertyName: nameof(Email),
       returnType: typeof(string),
       declaringType: typeof(UserProfileViewModel),
       defaultValue: null,
       propertyChanged: EmailPropertyChanged);


        /// <summary>
        /// Unlike the other three required fields, Email has no live check. Its error text is set
        /// only by Validate and stays until something assigns it again.
        /// </summary>
        public string Email
        {
            get { return (String)GetValue(EmailProperty); }
            set { SetValue(EmailProperty, value); }
        }
        // Property changed Event handler  
        private static void EmailPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {

        }

        public static readonly BindableProperty EmailValidationErrorProperty = BindableProperty.Create(
           propertyName: "EmailValidationErrorText",
           returnType: typeof(string),
           declaringType: typeof(UserProfileViewModel));



        public string EmailValidationErrorText
        {
            get { return (string)GetValue(EmailValidationErrorProperty); }
            set { SetValue(EmailValidationErrorProperty, value); }
        }



        public static BindableProperty PhoneNumberProperty = BindableProperty.Create(
      propertyName: nameof(PhoneNumber),
      returnType: typeof(string),
      declaringType: typeof(UserProfileViewModel),
      defaultValue: null,
      propertyChanged: PhoneNumberPropertyChanged);


        public string PhoneNumber
        {
            get { return (String)GetValue(PhoneNumberProperty); }
            set { SetValue(PhoneNumberProperty, value); }
        }
        // Property changed Event handler  
        private static void PhoneNumberPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {

            // Only presence is checked here, so any non-empty text counts as valid.
            UserProfileViewModel viewModel = (UserProfileViewModel)bindable;
            if (!string.IsNullOrEmpty(viewModel.PhoneNumber))
            {
                viewModel.PhoneNumberValidationErrorText = string.Empty;
            }
            else
            {
                viewModel.PhoneNumberValidationErrorText = TranslationManager.CurrentLanguageData.hetValueByKey("VALIDATION_ERROR_EMPTY_FILED");
            }
        }

        public static readonly BindableProperty PhoneNumberValidationErrorProperty = BindableProperty.Create(
           propertyName: "PhoneNumberValidationErrorText",
           returnType: typeof(string),

           declaringType: typeof(UserProfileViewModel));



        public string PhoneNumberValidationErrorText
        {
            get { return (string)GetValue(PhoneNumberValidationErrorProperty); }
            set { SetValue(PhoneNumberValidationErrorProperty, value); }
        }



        /// <summary>
        /// BirthdayDate is a plain CLR property: setting it raises no change notification, and no
        /// code in this class links it to the string Birthday.
        /// </summary>
        public DateTime BirthdayDate { get; set; }
        public static BindableProperty BirthdayProperty = BindableProperty.Create(
        propertyName: nameof(Birthday),
        returnType: typeof(string),
        declaringType: typeof(UserProfileViewModel),
        defaultValue: null,
        propertyChanged: BirthdayPropertyChanged);


        /// <summary>
        /// The birthday is bound as a string, and its change handler does nothing with the value.
        /// </summary>
        public string Birthday
        {
            get { return (String)GetValue(BirthdayProperty); }
            set { SetValue(BirthdayProperty, value); }
        }
        private static void BirthdayPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {

        }


        /// <summary>
        /// Country, City and Currency are plain bindable values with no error text and no part in
        /// Validate.
        /// </summary>
        public static BindableProperty CountryProperty = BindableProperty.Create(
         propertyName: nameof(Country),
         returnType: typeof(string),
         declaringType: typeof(UserProfileViewModel),
         defaultValue: null,
         propertyChanged: CountryPropertyChanged);


        public string Country
        {
            get { return (String)GetValue(CountryProperty); }
            set { SetValue(CountryProperty, value); }
        }
        // Property changed Event handler  
        private static void CountryPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {

        }


        public static BindableProperty CityProperty = BindableProperty.Create(
      propertyName: nameof(City),
      returnType: typeof(string),
      declaringType: typeof(UserProfileViewModel),
      defaultValue: null,
      propertyChanged: CityPropertyChanged);


        public string City
        {
            get { return (String)GetValue(CityProperty); }
            set { SetValue(CityProperty, value); }
        }
        // Property changed Event handler  
        private static void CityPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {

        }



        public static BindableProperty CurrencyProperty = BindableProperty.Create(
     propertyName: nameof(Currency),
     returnType: typeof(string),
     declaringType: typeof(UserProfileViewModel),
     defaultValue: null,
     propertyChanged: CurrencyPropertyChanged);


        public string Currency
        {
            get { return (String)GetValue(CurrencyProperty); }
            set { SetValue(CurrencyProperty, value); }
        }
        // Property changed Event handler  
        private static void CurrencyPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {

        }


        /// <summary>
        /// Returns true only when FirstName, LastName, Email and PhoneNumber are all non-empty.
        /// Every check runs even after an earlier one fails, so each empty field gets its message
        /// in a single pass.
        /// </summary>
        public bool Validate()
        {
            // Example: FirstName "Ann" with the other three null sets three error texts and
            // returns false.
            bool result = true;
            // A passing field's error text is not cleared here. Only the live change handlers
            // clear it, so an old message can remain beside a true result.
            if (string.IsNullOrEmpty(FirstName))
            {
                FirstNameValidationErrorText=TranslationManager.CurrentLanguageData.hetValueByKey("VALIDATION_ERROR_EMPTY_FILED");
                result = false;
            }

            if (string.IsNullOrEmpty(LastName))
            {
                LastNameValidationErrorText = TranslationManager.CurrentLanguageData.hetValueByKey("VALIDATION_ERROR_EMPTY_FILED");
                result = false;
            }

            if (string.IsNullOrEmpty(Email))
            {
                EmailValidationErrorText = TranslationManager.CurrentLanguageData.hetValueByKey("VALIDATION_ERROR_EMPTY_FILED");
                result = false;
            }

            if (string.IsNullOrEmpty(PhoneNumber))
            {
                PhoneNumberValidationErrorText = TranslationManager.CurrentLanguageData.hetValueByKey("VALIDATION_ERROR_EMPTY_FILED");
                result = false;
            }

            return result;
        }

    }
}
