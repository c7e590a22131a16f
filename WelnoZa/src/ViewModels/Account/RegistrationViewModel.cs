/*
 * Backs a registration form with two-way bindable properties for first name, last name, email,
 * phone number, password and country, each except country paired with a localized error-message
 * property. Every paired field has a change callback that sets the translated empty-field message
 * when the new value is null or empty and clears the message otherwise. Validate repeats the
 * emptiness checks for all five paired fields and also runs ValidationsHelper.IsEmailValid on a
 * non-empty email. The callbacks and Validate write the same error properties, and Validate only
 * sets messages, so a message is cleared only by a later change to its field.
 */
using Xamarin.Forms;
using WelnoZa.Core;
using WelnoZa.Infrastructure.Helpers;

namespace WelnoZa.ViewModels.Account
{
    public class RegistrationViewModel : BindableObject
    {
        /// <summary>
        /// The default is null and propertyChanged fires only on an actual change, so every error
        /// text starts as null rather than as the empty-field message.
        /// </summary>
        public static BindableProperty FirstNameProperty = BindableProperty.Create("FirstName", typeof(string), typeof(RegistrationViewModel), null, 
                                                                                   propertyChanged: FirstNamePropertyChanged, defaultBindingMode: BindingMode.TwoWay);

        public string FirstName
        {
            get => (string)GetValue(FirstNameProperty);
            set => SetValue(FirstNameProperty, value);
        }

        private static void FirstNamePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var viewModel = (RegistrationViewModel)bindable;
            // newValue?.ToString() turns a null value into null, so both null and "" take the
            // empty-field branch; for example typing "A" clears the message, and deleting it back
            // to "" sets the message again.
            if (string.IsNullOrEmpty(newValue?.ToString()))
                viewModel.FirstNameValidationErrorText = TranslationManager.CurrentLanguageData.hetValueByKey("VALIDATION_ERROR_EMPTY_FILED");
            else
                viewModel.FirstNameValidationErrorText = string.Empty;
        }


        public static readonly BindableProperty FirstNameValidationErrorProperty = BindableProperty.Create("FirstNameValidationErrorText", typeof(string), typeof(RegistrationViewModel), null, defaultBindingMode: BindingMode.TwoWay);
        public string FirstNameValidationErrorText
        {
            get => (string)GetValue(FirstNameValidationErrorProperty);
            set => SetValue(FirstNameValidationErrorProperty, value);
        }

        /// <summary>
        /// Follows the same pattern as FirstName: its callback checks only emptiness and writes
        /// LastNameValidationErrorText.
        /// </summary>
        public static BindableProperty LastNameProperty = BindableProperty.Create("LastName", typeof(string), typeof(RegistrationViewModel), null,
                                                                                   propertyChanged: LastNamePropertyChanged, defaultBindingMode: BindingMode.TwoWay);
        public string LastName
        {
            get => (string)GetValue(LastNameProperty);
            set => SetValue(LastNameProperty, value);
        }

        private static void LastNamePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var viewModel = (RegistrationViewModel)bindable;
            if (string.IsNullOrEmpty(newValue?.ToString()))
                viewModel.LastNameValidationErrorText = TranslationManager.CurrentLanguageData.hetValueByKey("VALIDATION_ERROR_EMPTY_FILED");
            else
                viewModel.LastNameValidationErrorText = string.Empty;
        }


        public static readonly BindableProperty LastNameValidationErrorProperty = BindableProperty.Create("LastNameValidationErrorText", typeof(string), typeof(RegistrationViewModel), null, defaultBindingMode: BindingMode.TwoWay);
        public string LastNameValidationErrorText
        {
            get => (string)GetValue(LastNameValidationErrorProperty);
            set => SetValue(LastNameValidationErrorProperty, value);
        }

        /// <summary>
        /// The callback checks only emptiness; format is checked in Validate alone, and any later
        /// non-empty edit clears an incorrect-data message even if the address is still malformed.
        /// </summary>
        public static BindableProperty EmailProperty = BindableProperty.Create("Email", typeof(string), typeof(RegistrationViewModel), null,
                                                                                propertyChanged: EmailPropertyChanged, defaultBindingMode: BindingMode.TwoWay);
        public string Email
        {
            get => (string)GetValue(EmailProperty);
            set => SetValue(EmailProperty, value);
        }

        private static void EmailPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var viewModel = (RegistrationViewModel)bindable;
            if (string.IsNullOrEmpty(newValue?.ToString()))
                viewModel.EmailValidationErrorText = TranslationManager.CurrentLanguageData.hetValueByKey("VALIDATION_ERROR_EMPTY_FILED");
            else
                viewModel.EmailValidationErrorText = string.Empty;
        }


        public static readonly BindableProperty EmailValidationErrorProperty = BindableProperty.Create("EmailValidationErrorText", typeof(string), typeof(RegistrationViewModel), null, defaultBindingMode: BindingMode.TwoWay);
        public string EmailValidationErrorText
        {
            get => (string)GetValue(EmailValidationErrorProperty);
            set => SetValue(EmailValidationErrorProperty, value);
        }

        /// <summary>
        /// The phone number is only checked for emptiness, both in its callback and in Validate; no
        /// format or length rule is applied here.
        /// </summary>
        public static BindableProperty PhoneNumberProperty = BindableProperty.Create("PhoneNumber", typeof(string), typeof(RegistrationViewModel), null,
                                                                                        propertyChanged: PhoneNumberPropertyChanged, defaultBindingMode: BindingMode.TwoWay);
        public string PhoneNumber
        {
            get => (string)GetValue(PhoneNumberProperty);
            set => SetValue(PhoneNumberProperty, value);
        }

        private static void PhoneNumberPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var viewModel = (RegistrationViewModel)bindable;
            if (string.IsNullOrEmpty(newValue?.ToString()))
                viewModel.PhoneNumberValidationErrorText = TranslationManager.CurrentLanguageData.hetValueByKey("VALIDATION_ERROR_EMPTY_FILED");
            else
                viewModel.PhoneNumberValidationErrorText = string.Empty;
        }


        public static readonly BindableProperty PhoneNumberValidationErrorProperty = BindableProperty.Create("PhoneNumberValidationErrorText", typeof(string), typeof(RegistrationViewModel), null, defaultBindingMode: BindingMode.TwoWay);
        public string PhoneNumberValidationErrorText
        {
            get => (string)GetValue(PhoneNumberValidationErrorProperty);
            set => SetValue(PhoneNumberValidationErrorProperty, value);
        }

        /// <summary>
        /// Unlike LoginViewModel, this password is only checked for emptiness, in its callback and
        /// in Validate; no length range is enforced here.
        /// </summary>
        public static BindableProperty PasswordProperty = BindableProperty.Create("Password", typeof(string), typeof(RegistrationViewModel), null,
                                                                                   propertyChanged: PasswordPropertyChanged, defaultBindingMode: BindingMode.TwoWay);
        public string Password
        {
            get => (string)GetValue(PasswordProperty);
            set => SetValue(PasswordProperty, value);
        }

        private static void PasswordPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var viewModel = (RegistrationViewModel)bindable;
            if (string.IsNullOrEmpty(newValue?.ToString()))
                viewModel.PasswordValidationErrorText = TranslationManager.CurrentLanguageData.hetValueByKey("VALIDATION_ERROR_EMPTY_FILED");
            else
                viewModel.PasswordValidationErrorText = string.Empty;
        }


        public static readonly BindableProperty PasswordValidationErrorProperty = BindableProperty.Create("PasswordValidationErrorText", typeof(string), typeof(RegistrationViewModel), null, defaultBindingMode: BindingMode.TwoWay);
        public string PasswordValidationErrorText
        {
            get => (string)GetValue(PasswordValidationErrorProperty);
            set => SetValue(PasswordValidationErrorProperty, value);
        }

        /// <summary>
        /// Has no change callback and is not checked by Validate, so it may remain null after a
        /// successful validation.
        /// </summary>
        public static BindableProperty CountryProperty = BindableProperty.Create("Country", typeof(string), typeof(RegistrationViewModel), null, defaultBindingMode: BindingMode.TwoWay);
        public string Country
        {
            get => (string)GetValue(CountryProperty);
            set => SetValue(CountryProperty, value);
        }

        /// <summary>
        /// Every check runs regardless of earlier failures, so all failing fields show messages at
        /// once. For example, FirstName "Ann", LastName null and Email "x" set the empty-field
        /// message on LastName and the incorrect-data message on Email, and the method returns
        /// false.
        /// </summary>
        public bool Validate()
        {
            var result = true;

            if (string.IsNullOrEmpty(FirstName))
            {
                FirstNameValidationErrorText = TranslationManager.CurrentLanguageData.hetValueByKey("VALIDATION_ERROR_EMPTY_FILED");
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
            else if(!ValidationsHelper.IsEmailValid(Email))
            {
                EmailValidationErrorText = TranslationManager.CurrentLanguageData.hetValueByKey("VALIDATION_ERROR_INCORRECT_DATA");
                result = false;
            }
            if (string.IsNullOrEmpty(PhoneNumber))
            {
                PhoneNumberValidationErrorText = TranslationManager.CurrentLanguageData.hetValueByKey("VALIDATION_ERROR_EMPTY_FILED");
                result = false;
            }
            if (string.IsNullOrEmpty(Password))
            {
                PasswordValidationErrorText = TranslationManager.CurrentLanguageData.hetValueByKey("VALIDATION_ERROR_EMPTY_FILED");
                result = false;
            }
            // True only when none of the five checks failed; passing fields keep whatever message
            // they already held.
            return result;
        }
    }
}
