/*
 * Backs a login form by holding the username and password as two-way bindable properties and
 * exposing a localized error message for each field. When either value changes, its change
 * callback clears that field's message if the value is non-empty, or sets the translated
 * empty-field message if it is empty. Validate runs the full rules on demand: the username must be
 * non-empty and pass ValidationsHelper.IsEmailValid, and the password must be 8 to 12 characters
 * long. Validate writes messages only for failing fields and leaves cleared messages to the
 * callbacks, so the two paths share the error properties.
 */
using Xamarin.Forms;
using WelnoZa.Core;
using WelnoZa.Infrastructure.Helpers;

namespace WelnoZa.ViewModels.Account
{
    public class LoginViewModel : BindableObject
    {
        /// <summary>
        /// The default is null and Xamarin.Forms raises propertyChanged only when the stored value
        /// changes, so the error text stays null until the user first edits the field.
        /// </summary>
        public static BindableProperty UsernameProperty = BindableProperty.Create("Username", typeof(string), typeof(LoginViewModel), null,
                                                                                    propertyChanged: UsernamePropertyChanged, defaultBindingMode: BindingMode.TwoWay);

        public string Username
        {
            get => (string)GetValue(UsernameProperty);
            set => SetValue(UsernameProperty, value);
        }

        private static void UsernamePropertyChanged(   BindableObject bindable,
                                                        object oldValue,
                                                        object newValue)
        {
            // The callback reads the Username property rather than newValue; the new value is
            // already stored when the callback runs, so both hold the same string.
            var viewModel = (LoginViewModel)bindable;

            // Any non-empty value clears the message, including an incorrect-data message set by
            // Validate, so the message disappears on the next edit even if the address is still
            // malformed.
            if (!string.IsNullOrEmpty(viewModel.Username))
            {
                viewModel.UsernameValidationErrorText = string.Empty;
                return ;
            }
            viewModel.UsernameValidationErrorText = TranslationManager.CurrentLanguageData.hetValueByKey("VALIDATION_ERROR_EMPTY_FILED");
        }

        public static readonly BindableProperty UsernameValidationErrorProperty = BindableProperty.Create("UsernameValidationErrorText", typeof(string), typeof(LoginViewModel), null, defaultBindingMode: BindingMode.TwoWay);
        public string UsernameValidationErrorText
        {
            get => (string)GetValue(UsernameValidationErrorProperty);
            set => SetValue(UsernameValidationErrorProperty, value);
        }

        public static readonly BindableProperty PasswordProperty = BindableProperty.Create("Password", typeof(string), typeof(LoginViewModel), null,
                                                                                   propertyChanged: PasswordPropertyChanged, defaultBindingMode: BindingMode.TwoWay);
        public string Password
        {
            get => (string)GetValue(PasswordProperty);
            set => SetValue(PasswordProperty, value);
        }
        private static void PasswordPropertyChanged(    BindableObject bindable,
                                                        object oldValue,
                                                        object newValue)
        {
            var viewModel = (LoginViewModel)bindable;

            if (!string.IsNullOrEmpty(viewModel.Password))
            {
                viewModel.PasswordValidationErrorText = string.Empty;
                return;
            }
            viewModel.PasswordValidationErrorText = TranslationManager.CurrentLanguageData.hetValueByKey("VALIDATION_ERROR_EMPTY_FILED");
        }

        public static readonly BindableProperty PasswordValidationErrorProperty = BindableProperty.Create("PasswordValidationErrorText", typeof(string), typeof(LoginViewModel), null, defaultBindingMode: BindingMode.TwoWay);
        public string PasswordValidationErrorText
        {
            get => (string)GetValue(PasswordValidationErrorProperty);
            set => SetValue(PasswordValidationErrorProperty, value);
        }

        /// <summary>
        /// Each field is checked without returning early, so both fields get their messages in one
        /// call, and the result is false if either check fails.
        /// </summary>
        public bool Validate()
        {
            var result = true;

            if (string.IsNullOrEmpty(Username))
            {
                UsernameValidationErrorText = TranslationManager.CurrentLanguageData.hetValueByKey("VALIDATION_ERROR_EMPTY_FILED");
                result = false;
            }
            else if (!ValidationsHelper.IsEmailValid(Username))
            {
                UsernameValidationErrorText = TranslationManager.CurrentLanguageData.hetValueByKey("VALIDATION_ERROR_INCORRECT_DATA");
                result = false;
            }

            if (string.IsNullOrEmpty(Password))
            {
                PasswordValidationErrorText = TranslationManager.CurrentLanguageData.hetValueByKey("VALIDATION_ERROR_EMPTY_FILED");
                result = false;
            }
            else if (!(Password.Length > 7 && Password.Length < 13))
            {
                // The values 7 and 12 are passed as format arguments to the translated template.
                PasswordValidationErrorText = string.Format(TranslationManager.CurrentLanguageData.hetValueByKey("VALIDATION_ERROR_LENGHT_INVALID"), 7, 12);
                result = false;
            }

            return result;
        }


    }
}
