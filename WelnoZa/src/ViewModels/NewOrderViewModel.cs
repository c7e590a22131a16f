/*
 * Holds the fields of a new-order form as bindable properties that a page can bind to two-way,
 * with an error text kept beside each value. When a text field changes, its change callback either
 * sets that field's error text to the translated empty-field message or clears it. This gives
 * feedback while the user types. Validate runs the same emptiness checks over all five text fields
 * at once, adds an email format check, and reports whether the whole form passes. OrderType is
 * stored, but neither its callback nor Validate checks it.
 */
using Xamarin.Forms;
using WelnoZa.Services.DTOs;
using WelnoZa.Core;
using WelnoZa.Infrastructure.Helpers;

namespace WelnoZa.ViewModels
{
    /// <summary>
    /// Derives from BindableObject so that SetValue raises PropertyChanged for bound views and runs
    /// the propertyChanged callbacks registered below. The CLR properties further down are thin
    /// wrappers over GetValue and SetValue.
    /// </summary>
    public class NewOrderViewModel : BindableObject
    {
        /// <summary>
        /// The value starts as null, and the callback runs only when SetValue actually changes the
        /// stored value. So a field the user never touches shows no error until Validate runs.
        /// </summary>
        public static BindableProperty ContactNameProperty = BindableProperty.Create(propertyName: "ContactName",
                                                                     returnType: typeof(string),
                                                                     declaringType: typeof(NewOrderViewModel),
                                                                     defaultValue: null,
                                                                     defaultBindingMode: BindingMode.TwoWay,
                                                                     validateValue: null,
                                                                     propertyChanged: ContactNamePropertyChanged,
                                                                     propertyChanging: null,
                                                                     coerceValue: null,
                                                                     defaultValueCreator: null);
        /// <summary>
        /// PropertyChanged is raised with this registered name, so it has to match the
        /// ContactnameValidationErrorText wrapper below for a binding to that wrapper to refresh.
        /// The value is null at start, the empty-field message when the name is empty, and
        /// string.Empty once it is filled in.
        /// </summary>
        public static readonly BindableProperty ContactNameValidationErrorProperty = BindableProperty.Create(
          propertyName: "ContactnameValidationErrorText",
          returnType: typeof(string),
          declaringType: typeof(NewOrderViewModel),
          defaultValue: null,
          defaultBindingMode: BindingMode.TwoWay,
          validateValue: null,
          propertyChanged: null,
          propertyChanging: null,
          coerceValue: null,
          defaultValueCreator: null
          );
        /// <summary>
        /// Email has the same two-way, null-default setup; its change callback tests only for
        /// emptiness, and the format check happens only in Validate.
        /// </summary>
        public static BindableProperty EmailProperty = BindableProperty.Create(propertyName: "Email",
                                                                     returnType: typeof(string),
                                                                     declaringType: typeof(NewOrderViewModel),
                                                                     defaultValue: null,
                                                                     defaultBindingMode: BindingMode.TwoWay,
                                                                     validateValue: null,
                                                                     propertyChanged: EmailPropertyChanged,
                                                                     propertyChanging: null,
                                                                     coerceValue: null,
                                                                     defaultValueCreator: null);
        /// <summary>
        /// Besides the empty-field message, Validate can put the incorrect-data message here when
        /// Email is filled but fails the format check. Editing Email again replaces that with
        /// string.Empty or the empty-field message, because the callback does not look at format.
        /// </summary>
        public static readonly BindableProperty EmailValidationErrorProperty = BindableProperty.Create(
           propertyName: "EmailValidationErrorText",
           returnType: typeof(string),
           declaringType: typeof(NewOrderViewModel),
           defaultValue: null,
           defaultBindingMode: BindingMode.TwoWay,
           validateValue: null,
           propertyChanged: null,
           propertyChanging: null,
           coerceValue: null,
           defaultValueCreator: null
           );
        /// <summary>
        /// Kept as free text; no digit or length check is made anywhere in this class, only a check
        /// that it is not empty.
        /// </summary>
        public static BindableProperty PhoneNumberProperty = BindableProperty.Create(propertyName: "PhoneNumber",
                                                                     returnType: typeof(string),
                                                                     declaringType: typeof(NewOrderViewModel),
                                                                     defaultValue: null,
                                                                     defaultBindingMode: BindingMode.TwoWay,
                                                                     validateValue: null,
                                                                     propertyChanged: PhoneNumberPropertyChanged,
                                                                     propertyChanging: null,
                                                                     coerceValue: null,
                                                                     defaultValueCreator: null);
        /// <summary>
        /// Written by PhoneNumberPropertyChanged on each change and by Validate when the number is
        /// empty.
        /// </summary>
        public static readonly BindableProperty PhoneNumberValidationErrorProperty = BindableProperty.Create(
          propertyName: "PhoneNumberValidationErrorText",
          returnType: typeof(string),
          declaringType: typeof(NewOrderViewModel),
          defaultValue: null,
          defaultBindingMode: BindingMode.TwoWay,
          validateValue: null,
          propertyChanged: null,
          propertyChanging: null,
          coerceValue: null,
          defaultValueCreator: null
          );
        /// <summary>
        /// Unlike the text fields, this defaults to eOrderType.None rather than null, and None
        /// passes Validate, which does not read OrderType.
        /// </summary>
        public static BindableProperty OrderTypeProperty = BindableProperty.Create(propertyName: "OrderType",
                                                                     returnType: typeof(eOrderType),
                                                                     declaringType: typeof(NewOrderViewModel),
                                                                     defaultValue: eOrderType.None,
                                                                     defaultBindingMode: BindingMode.TwoWay,
                                                                     validateValue: null,
                                                                     propertyChanged: OrderTypePropertyChanged,
                                                                     propertyChanging: null,
                                                                     coerceValue: null,
                                                                     defaultValueCreator: null);
        /// <summary>
        /// Nothing in this class writes this text, so it stays null unless code outside the class
        /// sets it.
        /// </summary>
        public static readonly BindableProperty OrderTypeValidationErrorProperty = BindableProperty.Create(
          propertyName: "OrderTypeValidationErrorText",
          returnType: typeof(string),
          declaringType: typeof(NewOrderViewModel),
          defaultValue: null,
          defaultBindingMode: BindingMode.TwoWay,
          validateValue: null,
          propertyChanged: null,
          propertyChanging: null,
          coerceValue: null,
          defaultValueCreator: null
          );
        /// <summary>
        /// Order message text; Validate requires it to be non-empty like the other text fields.
        /// </summary>
        public static BindableProperty MessageProperty = BindableProperty.Create(propertyName: "Message",
                                                                     returnType: typeof(string),
                                                                     declaringType: typeof(NewOrderViewModel),
                                                                     defaultValue: null,
                                                                     defaultBindingMode: BindingMode.TwoWay,
                                                                     validateValue: null,
                                                                     propertyChanged: MessagePropertyChanged,
                                                                     propertyChanging: null,
                                                                     coerceValue: null,
                                                                     defaultValueCreator: null);
        public static readonly BindableProperty MessageValidationErrorProperty = BindableProperty.Create(
          propertyName: "MessageValidationErrorText",
          returnType: typeof(string),
          declaringType: typeof(NewOrderViewModel),
          defaultValue: null,
          defaultBindingMode: BindingMode.TwoWay,
          validateValue: null,
          propertyChanged: null,
          propertyChanging: null,
          coerceValue: null,
          defaultValueCreator: null
          );
        /// <summary>
        /// Validated for emptiness only, both on change and in Validate.
        /// </summary>
        public static BindableProperty SubjectProperty = BindableProperty.Create(propertyName: "Subject",
                                                                     returnType: typeof(string),
                                                                     declaringType: typeof(NewOrderViewModel),
                                                                     defaultValue: null,
                                                                     defaultBindingMode: BindingMode.TwoWay,
                                                                     validateValue: null,
                                                                     propertyChanged: SubjectPropertyChanged,
                                                                     propertyChanging: null,
                                                                     coerceValue: null,
                                                                     defaultValueCreator: null);
        public static readonly BindableProperty SubjectValidationErrorProperty = BindableProperty.Create(
          propertyName: "SubjectValidationErrorText",
          returnType: typeof(string),
          declaringType: typeof(NewOrderViewModel),
          defaultValue: null,
          defaultBindingMode: BindingMode.TwoWay,
          validateValue: null,
          propertyChanged: null,
          propertyChanging: null,
          coerceValue: null,
          defaultValueCreator: null
          );

        /// <summary>
        /// Setting through this wrapper still goes through SetValue, so ContactNamePropertyChanged
        /// runs whenever the value differs from the stored one.
        /// </summary>
        public string ContactName
        {
            get { return (string)GetValue(ContactNameProperty); }
            set { SetValue(ContactNameProperty, value); }
        }
        /// <summary>
        /// Static and shared by every instance, so it receives the object whose property changed as
        /// bindable. It runs after the new value is already stored.
        /// </summary>
        private static void ContactNamePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var viewModel = (NewOrderViewModel)bindable;
            // A null value counts as empty, as an empty string does.
            if (string.IsNullOrEmpty(newValue?.ToString()))
            {
                // Returning here leaves the error text set. Example: the user types "Ann", which
                // clears the error to string.Empty, then deletes it, which gives "" and this
                // message.
                viewModel.ContactnameValidationErrorText = TranslationManager.CurrentLanguageData.hetValueByKey("VALIDATION_ERROR_EMPTY_FILED");
                return;
            }
            // Cleared to string.Empty rather than set back to null, so after a first non-empty
            // edit this path never leaves the text null.
            viewModel.ContactnameValidationErrorText = string.Empty;
        }
        /// <summary>
        /// Both Validate and the change callback write the contact-name error through this wrapper.
        /// </summary>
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
        /// <summary>
        /// Any non-empty text clears the error here, even text that Validate would reject as
        /// malformed. Example: "abc" clears the error, and only a later Validate call sets the
        /// incorrect-data message.
        /// </summary>
        private static void EmailPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var viewModel = (NewOrderViewModel)bindable;
            if (string.IsNullOrEmpty(newValue?.ToString()))
            {
                viewModel.EmailValidationErrorText = TranslationManager.CurrentLanguageData.hetValueByKey("VALIDATION_ERROR_EMPTY_FILED");
                return;
            }
            viewModel.EmailValidationErrorText = string.Empty;
        }
        public string EmailValidationErrorText
        {
            get { return (string)GetValue(EmailValidationErrorProperty); }
            set { SetValue(EmailValidationErrorProperty, value); }
        }

        public string PhoneNumber
        {
            get { return (string)GetValue(PhoneNumberProperty); }
            set { SetValue(PhoneNumberProperty, value); }
        }
        /// <summary>
        /// string.IsNullOrEmpty does not treat whitespace as empty, so a single space clears the
        /// phone error here and also passes Validate; the other text fields behave the same way.
        /// </summary>
        private static void PhoneNumberPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var viewModel = (NewOrderViewModel)bindable;
            if (string.IsNullOrEmpty(newValue?.ToString()))
            {
                viewModel.PhoneNumberValidationErrorText = TranslationManager.CurrentLanguageData.hetValueByKey("VALIDATION_ERROR_EMPTY_FILED");
                return;
            }
            viewModel.PhoneNumberValidationErrorText = string.Empty;
        }
        public string PhoneNumberValidationErrorText
        {
            get { return (string)GetValue(PhoneNumberValidationErrorProperty); }
            set { SetValue(PhoneNumberValidationErrorProperty, value); }
        }

        public eOrderType OrderType
        {
            get { return (eOrderType)GetValue(OrderTypeProperty); }
            set { SetValue(OrderTypeProperty, value); }
        }
        /// <summary>
        /// This changes no state, so OrderTypeValidationErrorText is never set here.
        /// </summary>
        private static void OrderTypePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
        }
        public string OrderTypeValidationErrorText
        {
            get
            {
                return (string)GetValue(OrderTypeValidationErrorProperty);
            }
            set
            {
                SetValue(OrderTypeValidationErrorProperty, value);
            }
        }

        public string Message
        {
            get { return (string)GetValue(MessageProperty); }
            set { SetValue(MessageProperty, value); }
        }
        /// <summary>
        /// Same emptiness test as the other text callbacks: null and "" set the empty-field
        /// message, and anything else clears it.
        /// </summary>
        private static void MessagePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var viewModel = (NewOrderViewModel)bindable;
            if (string.IsNullOrEmpty(newValue?.ToString()))
            {
                viewModel.MessageValidationErrorText = TranslationManager.CurrentLanguageData.hetValueByKey("VALIDATION_ERROR_EMPTY_FILED");
                return;
            }
            viewModel.MessageValidationErrorText = string.Empty;
        }
        public string MessageValidationErrorText
        {
            get { return (string)GetValue(MessageValidationErrorProperty); }
            set { SetValue(MessageValidationErrorProperty, value); }
        }

        public string Subject
        {
            get { return (string)GetValue(SubjectProperty); }
            set { SetValue(SubjectProperty, value); }
        }
        /// <summary>
        /// Same pattern for Subject: the message is set on null or "", and string.Empty otherwise.
        /// </summary>
        private static void SubjectPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var viewModel = (NewOrderViewModel)bindable;
            if (string.IsNullOrEmpty(newValue?.ToString()))
            {
                viewModel.SubjectValidationErrorText = TranslationManager.CurrentLanguageData.hetValueByKey("VALIDATION_ERROR_EMPTY_FILED");
                return;
            }
            viewModel.SubjectValidationErrorText = string.Empty;
        }
        public string SubjectValidationErrorText
        {
            get { return (string)GetValue(SubjectValidationErrorProperty); }
            set { SetValue(SubjectValidationErrorProperty, value); }
        }

        /// <summary>
        /// Checks every text field before returning instead of stopping at the first failure, so
        /// each failing field gets its error text in one call. It only sets error texts and never
        /// clears them; clearing is done only by the change callbacks when a value changes.
        /// </summary>
        public bool Validate()
        {
            // Starts true and is only ever switched to false, so the result is true exactly when
            // all five text checks pass; OrderType plays no part.
            bool returnValue = true;
            if (string.IsNullOrEmpty(ContactName))
            {
                ContactnameValidationErrorText = TranslationManager.CurrentLanguageData.hetValueByKey("VALIDATION_ERROR_EMPTY_FILED");
                returnValue = false;
            }
            // The Email checks are chained: an empty address gets the empty-field message and
            // skips the format check, so only one of the two messages is set.
            if (string.IsNullOrEmpty(Email))
            {
                EmailValidationErrorText = TranslationManager.CurrentLanguageData.hetValueByKey("VALIDATION_ERROR_EMPTY_FILED");
                returnValue = false;
            }
            else if (!ValidationsHelper.IsEmailValid(Email))
            {
                // Reached only for a non-empty Email that ValidationsHelper.IsEmailValid rejects;
                // the error then uses the incorrect-data key instead of the empty-field key.
                EmailValidationErrorText = TranslationManager.CurrentLanguageData.hetValueByKey("VALIDATION_ERROR_INCORRECT_DATA");
                returnValue = false;
            }
            // The order of the checks does not matter, because each check writes only its own
            // error text and returnValue.
            if (string.IsNullOrEmpty(Message))
            {
                MessageValidationErrorText = TranslationManager.CurrentLanguageData.hetValueByKey("VALIDATION_ERROR_EMPTY_FILED");
                returnValue = false;
            }
            if (string.IsNullOrEmpty(PhoneNumber))
            {
                PhoneNumberValidationErrorText = TranslationManager.CurrentLanguageData.hetValueByKey("VALIDATION_ERROR_EMPTY_FILED");
                returnValue = false;
            }
            if (string.IsNullOrEmpty(Subject))
            {
                SubjectValidationErrorText = TranslationManager.CurrentLanguageData.hetValueByKey("VALIDATION_ERROR_EMPTY_FILED");
                returnValue = false;
            }
            // A false result means at least one error text was just set to a message; a true
            // result leaves every error text as it was.
            return returnValue;
        }
    }
}
