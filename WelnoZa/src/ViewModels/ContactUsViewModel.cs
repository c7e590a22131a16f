/*
 * View model for a contact form with name, email, message and subject bindable properties, each
 * text field paired with an error text the view can bind. Each text field's change callback sets
 * its error to the translated empty-field message when the new value is null or empty, and clears
 * it otherwise. Validate checks all three text fields plus the email format, writes an error for
 * each failing field and returns whether all of them passed.
 */
using WelnoZa.Infrastructure.Helpers;
using WelnoZa.Pages.General;
using WelnoZa.Services;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using WelnoZa.Core;

namespace WelnoZa.ViewModels
{
    public class ContactUsViewModel : BindableObject
    {
        /// <summary>
        /// Two-way mode lets the entry write the typed name straight back here, which fires
        /// ContactNamePropertyChanged on each edit.
        /// </summary>
        public static BindableProperty ContactNameProperty = BindableProperty.Create(
        propertyName: "ContactName",
        returnType: typeof(string),
        declaringType: typeof(ContactUsViewModel),
        defaultValue: null,
        defaultBindingMode: BindingMode.TwoWay,
        propertyChanged: ContactNamePropertyChanged);

        /// <summary>
        /// The registered name matches the CLR property ContactnameValidationErrorText, lowercase n
        /// included, so change notifications reach bindings on that property.
        /// </summary>
        public static readonly BindableProperty ContactNameValidationErrorProperty = BindableProperty.Create(
            propertyName: "ContactnameValidationErrorText",
            returnType: typeof(string),
            declaringType: typeof(ContactUsViewModel),
            defaultValue: null,
            defaultBindingMode: BindingMode.TwoWay);

        public static BindableProperty EmailProperty = BindableProperty.Create(
        propertyName: "Email",
        returnType: typeof(string),
        declaringType: typeof(ContactUsViewModel),
        defaultValue: null,
        defaultBindingMode: BindingMode.TwoWay,
        propertyChanged: EmailPropertyChanged);

        /// <summary>
        /// Error texts start as null, so no error shows until the field changes or Validate runs.
        /// </summary>
        public static readonly BindableProperty EmailValidationErrorProperty = BindableProperty.Create(
            propertyName: "EmailValidationErrorText",
            returnType: typeof(string),
            declaringType: typeof(ContactUsViewModel),
            defaultValue: null,
            defaultBindingMode: BindingMode.TwoWay);

        public static BindableProperty MessageProperty = BindableProperty.Create(
        propertyName: "Message",
        returnType: typeof(string),
        declaringType: typeof(ContactUsViewModel),
        defaultValue: null,
        defaultBindingMode: BindingMode.TwoWay,
        propertyChanged: MessagePropertyChanged);

        /// <summary>
        /// Message errors use the same translation key as the empty name and email errors, so all
        /// three show the same text.
        /// </summary>
        public static readonly BindableProperty MessageValidationErrorProperty = BindableProperty.Create(
            propertyName: "MessageValidationErrorText",
            returnType: typeof(string),
            declaringType: typeof(ContactUsViewModel),
            defaultValue: null,
            defaultBindingMode: BindingMode.TwoWay);


        /// <summary>
        /// Subject is the key of the picked subject and is not checked by Validate. It starts at 1,
        /// the question the picker shows first, since that first choice is made before the page
        /// listens to the picker.
        /// </summary>
        public static BindableProperty SubjectProperty = BindableProperty.Create(
            propertyName: "Subject",
            returnType: typeof(int),
            declaringType: typeof(ContactUsViewModel),
            defaultValue: 1,
            defaultBindingMode: BindingMode.TwoWay,
            propertyChanged: SubjectPropertyChanged);


        /// <summary>
        /// Reads and writes go through the bindable store, so setting ContactName from code also
        /// runs the change callback and updates the error text.
        /// </summary>
        public string ContactName
        {
            get { return (string)GetValue(ContactNameProperty); }
            set { SetValue(ContactNameProperty, value); }
        }

        /// <summary>
        /// Runs on every change so the error text clears as soon as the user types;
        /// a value set back to null counts as empty.
        /// </summary>
        private static void ContactNamePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var viewModel = bindable as ContactUsViewModel;
            if (string.IsNullOrEmpty(newValue?.ToString()))
            {
                viewModel.ContactnameValidationErrorText = TranslationManager.CurrentLanguageData.hetValueByKey("VALIDATION_ERROR_EMPTY_FILED");
            }
            else
            {
                viewModel.ContactnameValidationErrorText = string.Empty;
            }
        }

       

        public string ContactnameValidationErrorText
        {
            get { return (string)GetValue(ContactNameValidationErrorProperty); }
            set { SetValue(ContactNameValidationErrorProperty, value); }
        }

        public string Email
        {
            get { return (string)GetValue(EmailProperty); }
            set { SetValue(EmailProperty, value); }
        }

        private static void EmailPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // Only emptiness is checked while typing; a malformed address is caught only by
            // Validate.
            var viewModel = bindable as ContactUsViewModel;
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

        public string Message
        {
            get { return (string)GetValue(MessageProperty); }
            set { SetValue(MessageProperty, value); }
        }

        private static void MessagePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var viewModel = bindable as ContactUsViewModel;
            if (string.IsNullOrEmpty(newValue?.ToString()))
            {
                viewModel.MessageValidationErrorText = TranslationManager.CurrentLanguageData.hetValueByKey("VALIDATION_ERROR_EMPTY_FILED");
            }
            else
            {
                viewModel.MessageValidationErrorText = string.Empty;
            }
        }

       

        public string MessageValidationErrorText
        {
            get { return (string)GetValue(MessageValidationErrorProperty); }
            set { SetValue(MessageValidationErrorProperty, value); }
        }

        public int Subject
        {
            get { return (int)GetValue(SubjectProperty); }
            set { SetValue(SubjectProperty, value); }
        }

        private static void SubjectPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
        }

        /// <summary>
        /// Every field is checked even after a failure, so all errors show at once. Validate only
        /// sets error texts; clearing them happens in the change callbacks when the user edits.
        /// Example: name set, email abc that fails the format check, and an empty message give the
        /// incorrect-data error on email, the empty error on message, and false.
        /// </summary>
        public bool Validate()
        {
            var isValid = true;

            if (string.IsNullOrEmpty(ContactName))
            {
                ContactnameValidationErrorText = TranslationManager.CurrentLanguageData.hetValueByKey("VALIDATION_ERROR_EMPTY_FILED");
                isValid = false;
            }

            // Empty is checked first, so a blank email shows the empty-field error rather than the
            // format error.
            if(string.IsNullOrEmpty(Email))
            {
                EmailValidationErrorText = TranslationManager.CurrentLanguageData.hetValueByKey("VALIDATION_ERROR_EMPTY_FILED");
                isValid = false;
            } else if(!ValidationsHelper.IsEmailValid(Email))
            {
                EmailValidationErrorText = TranslationManager.CurrentLanguageData.hetValueByKey("VALIDATION_ERROR_INCORRECT_DATA");
                isValid = false;
            }

            if(string.IsNullOrEmpty(Message))
            {
                MessageValidationErrorText = TranslationManager.CurrentLanguageData.hetValueByKey("VALIDATION_ERROR_EMPTY_FILED");
                isValid = false;
            }
            
            return isValid;
        }
    }
}
