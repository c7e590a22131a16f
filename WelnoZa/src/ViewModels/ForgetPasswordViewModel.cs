/*
 * View model for the forgot-password form, holding one email field and its error text. Typing
 * updates the error through the change callback. Validate sets the empty-field or incorrect-data
 * error and returns false when the email is missing or fails ValidationsHelper's format check.
 */
using WelnoZa.Infrastructure.Helpers;
using WelnoZa.Pages.General;
using WelnoZa.Services;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using WelnoZa.Core;

namespace WelnoZa.ViewModels
{
    public class ForgetPasswordViewModel : BindableObject
    {
        /// <summary>
        /// Two-way mode writes typed text back here and so runs EmailPropertyChanged on each edit.
        /// </summary>
        public static BindableProperty EmailProperty = BindableProperty.Create(
        propertyName: "Email",
        returnType: typeof(string),
        declaringType: typeof(ForgetPasswordViewModel),
        defaultValue: null,
        defaultBindingMode: BindingMode.TwoWay,
        propertyChanged: EmailPropertyChanged);

        /// <summary>
        /// Starts null, so no error shows until the email changes or Validate runs.
        /// </summary>
        public static readonly BindableProperty EmailValidationErrorProperty = BindableProperty.Create(
            propertyName: "EmailValidationErrorText",
            returnType: typeof(string),
            declaringType: typeof(ForgetPasswordViewModel),
            defaultValue: null,
            defaultBindingMode: BindingMode.TwoWay);

        public string Email
        {
            get { return (string)GetValue(EmailProperty); }
            set { SetValue(EmailProperty, value); }
        }

        /// <summary>
        /// Clears or sets the error as the user types; only emptiness is checked here, and a null
        /// newValue counts as empty.
        /// </summary>
        private static void EmailPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var viewModel = bindable as ForgetPasswordViewModel;
            if (string.IsNullOrEmpty(newValue?.ToString()))
            {
                viewModel.EmailValidationErrorText = TranslationManager.CurrentLanguageData.hetValueByKey("VALIDATION_ERROR_EMPTY_FILED");
            }
            else
            {
                viewModel.EmailValidationErrorText = string.Empty;
            }
        }

       

        public string EmailValidationErrorText
        {
            get { return (string)GetValue(EmailValidationErrorProperty); }
            set { SetValue(EmailValidationErrorProperty, value); }
        }

        /// <summary>
        /// The empty check comes first, so a blank email gets the empty-field message, not the
        /// format one; a valid email returns true without touching the error text, which the change
        /// callback has already cleared.
        /// </summary>
        public bool Validate()
        {
            var isValid = true;

            

            if(string.IsNullOrEmpty(Email))
            {
                EmailValidationErrorText = TranslationManager.CurrentLanguageData.hetValueByKey("VALIDATION_ERROR_EMPTY_FILED");
                isValid = false;
            } else if(!ValidationsHelper.IsEmailValid(Email))
            {
                EmailValidationErrorText = TranslationManager.CurrentLanguageData.hetValueByKey("VALIDATION_ERROR_INCORRECT_DATA");
                isValid = false;
            }

           
            
            return isValid;
        }
    }
}
