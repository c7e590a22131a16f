/*
 * Backs a card-payment form: five bindable text inputs (card holder, number, expiration date, CVC,
 * postal code), each with a bindable error text, plus a card-brand icon name and a PayButton flag.
 * Every input's change handler sets or clears that input's empty-field error and calls
 * CheckButton, which recomputes PayButton from the whole form. The card-number handler also
 * refreshes CardIcon from the number's leading digits. Validate is a separate submit-time pass
 * that tests only for empty inputs and writes their errors. The static handlers share no state
 * except the model instance they cast from the bindable sender.
 */
using Plugin.Settings;
using WelnoZa.Core;
using WelnoZa.Services;
using WelnoZa.Services.DTOs;
using System.Text.RegularExpressions;
using Xamarin.Forms;

namespace WelnoZa.ViewModels
{
    public class PaymentViewModel : BindableObject
    {

        public string CardHolder
        {
            get { return (string)GetValue(CardholderProperty); }
            set { SetValue(CardholderProperty, value); }
        }

        /// <summary>
        /// Static registrations like this one are shared by every instance. The change callback
        /// receives the instance as the bindable argument and runs only when the stored value
        /// actually changes, so assigning the same text twice does not re-run CheckButton.
        /// </summary>
        public static BindableProperty CardholderProperty =
        BindableProperty.Create(
            propertyName: "CardHolder",
            returnType: typeof(string),
            declaringType: typeof(PaymentViewModel),
            defaultValue: default(string),
            propertyChanged: CardholderPropertyChanged
            );

        /// <summary>
        /// CheckButton runs before the error is updated. That order is harmless because CheckButton
        /// reads the inputs, not the error texts, and by the time this runs model.CardHolder
        /// already holds the new value.
        /// </summary>
        static void CardholderPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            PaymentViewModel model = (PaymentViewModel)bindable;

            var cardholder = newValue?.ToString();

            CheckButton(model);


            if (string.IsNullOrEmpty(cardholder))
            {
                model.CardholderValidationErrorText = TranslationManager.CurrentLanguageData.hetValueByKey("VALIDATION_ERROR_EMPTY_FILED");

            }
            else
            {
                model.CardholderValidationErrorText = string.Empty;

            }
        }



        /// <summary>
        /// Error text for the holder input, with no change handler. It is written only by
        /// CardholderPropertyChanged and Validate, and stays null until one of them runs.
        /// </summary>
        public static readonly BindableProperty CardholderValidationErrorProperty =
        BindableProperty.Create(
        propertyName: "CardholderValidationErrorText",
        returnType: typeof(string),
        declaringType: typeof(PaymentViewModel),
        defaultValue: default(string));


        public string CardholderValidationErrorText
        {
            get { return (string)GetValue(CardholderValidationErrorProperty); }
            set { SetValue(CardholderValidationErrorProperty, value); }
        }

        public string CardNumber
        {
            get { return (string)GetValue(CardNumberProperty); }
            set { SetValue(CardNumberProperty, value); }
        }

        public static BindableProperty CardNumberProperty =
        BindableProperty.Create(
            propertyName: "CardNumber",
            returnType: typeof(string),
            declaringType: typeof(PaymentViewModel),
            defaultValue: default(string),
            propertyChanged: CardNumberPropertyChanged
            );

        /// <summary>
        /// A non-empty number clears its error, an empty number sets it; either way the pay button
        /// is re-evaluated and the brand icon refreshed.
        /// </summary>
        static void CardNumberPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            PaymentViewModel model = (PaymentViewModel)bindable;

            var cardnumber = newValue?.ToString();

            if (!string.IsNullOrEmpty(cardnumber))
            {
                model.CardNumberValidationErrorText = string.Empty;

                CheckButton(model);
                ShowCreditCardIcon(model);
            }
            else
            {
                model.CardNumberValidationErrorText = TranslationManager.CurrentLanguageData.hetValueByKey("VALIDATION_ERROR_EMPTY_FILED");
                CheckButton(model);
                ShowCreditCardIcon(model);
            }
        }

        /// <summary>
        /// Picks an icon name from the number's prefix, testing in order: 51 to 55 gives
        /// 'mastericon', 4 gives 'visa', 34 or 37 gives 'amex', and an empty or null number gives
        /// ''. Example: '4111' yields 'visa', and '52' alone already yields 'mastericon'. A
        /// non-empty number matching none of these, such as '6011', leaves CardIcon at its previous
        /// value.
        /// </summary>
        private static void ShowCreditCardIcon(PaymentViewModel model)
        {
            // Null is mapped to '' so the regexes and the final emptiness test always have a
            // string to work on.
            var cardnumber = model.CardNumber ?? string.Empty;

            // The patterns are anchored with ^, so only the start of the string matters; the rest
            // of the number, including its length, does not affect the icon.
            if (new Regex("^5[1-5]").Match(cardnumber).Success)
            {
                model.CardIcon = "mastericon";
            }
            else if (new Regex("^4").Match(cardnumber).Success)
            {
                model.CardIcon = "visa";
            }
            else if (new Regex("^3[47]").Match(cardnumber).Success)
            {
                model.CardIcon = "amex";
            }
            else if (string.IsNullOrEmpty(cardnumber))
            {
                model.CardIcon = "";
            }
        }

        /// <summary>
        /// Sets PayButton true only when the card number is exactly 19 characters long and the
        /// holder, expiration date, CVC and postal code are all non-empty. Any other combination
        /// with a non-null holder and number falls through to false. Every character of the raw
        /// string counts toward the 19, so the text the bound entry produces decides whether the
        /// length is reached. Example: 19 characters with all other fields filled gives true, while
        /// 18 or 20 characters gives false.
        /// </summary>
        private static void CheckButton(PaymentViewModel model)
        {
            if (model.CardHolder != null && model.CardNumber != null)
            {
                if (model?.CardNumber.Length == 19)
                {

                    if (!string.IsNullOrEmpty(model?.CardHolder))
                    {
                        if (!string.IsNullOrEmpty(model?.ExpirationDate))
                        {
                            if (!string.IsNullOrEmpty(model?.CVC))
                            {
                                if (!string.IsNullOrEmpty(model?.PostalCode))
                                {
                                    // Returning here skips the false assignment below, which is
                                    // where every failed nested condition ends up.
                                    model.PayButton = true;
                                    return;

                                }
                            }
                        }
                    }

                }
                model.PayButton = false;

            }

        }

        public static readonly BindableProperty CardNumberValidationErrorProperty =
        BindableProperty.Create(
        propertyName: "CardNumberValidationErrorText",
        returnType: typeof(string),
        declaringType: typeof(PaymentViewModel),
        defaultValue: default(string));


        public string CardNumberValidationErrorText
        {
            get { return (string)GetValue(CardNumberValidationErrorProperty); }
            set { SetValue(CardNumberValidationErrorProperty, value); }
        }

        public string ExpirationDate
        {
            get { return (string)GetValue(ExpirationDateProperty); }
            set { SetValue(ExpirationDateProperty, value); }
        }

        public static BindableProperty ExpirationDateProperty =
        BindableProperty.Create(

            propertyName: "ExpirationDate",
            returnType: typeof(string),
            declaringType: typeof(PaymentViewModel),
            defaultValue: default(string),
            propertyChanged: ExpirationDatePropertyChanged
            );

        static void ExpirationDatePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            PaymentViewModel model = (PaymentViewModel)bindable;

            var expirationDate = newValue?.ToString();

            // Same pattern as the holder handler: button state first, then the error text. The
            // value is not parsed as a date, only tested for emptiness.
            CheckButton(model);

            if (string.IsNullOrEmpty(expirationDate))
            {
                model.ExpirationDateValidationErrorText = TranslationManager.CurrentLanguageData.hetValueByKey("VALIDATION_ERROR_EMPTY_FILED");

            }
            else
            {
                model.ExpirationDateValidationErrorText = string.Empty;

            }
        }

        public static readonly BindableProperty ExpirationDateValidationErrorProperty =
        BindableProperty.Create(
        propertyName: "ExpirationDateValidationErrorText",
        returnType: typeof(string),
        declaringType: typeof(PaymentViewModel),
        defaultValue: default(string));


        public string ExpirationDateValidationErrorText
        {
            get { return (string)GetValue(ExpirationDateValidationErrorProperty); }
            set { SetValue(ExpirationDateValidationErrorProperty, value); }
        }

        public string CVC
        {
            get { return (string)GetValue(CVCProperty); }
            set { SetValue(CVCProperty, value); }
        }

        public static BindableProperty CVCProperty =
        BindableProperty.Create(

            propertyName: "CVC",
            returnType: typeof(string),
            declaringType: typeof(PaymentViewModel),
            defaultValue: default(string),
            propertyChanged: CVCPropertyChanged
            );

        static void CVCPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            PaymentViewModel model = (PaymentViewModel)bindable;

            var cvc = newValue?.ToString();

            CheckButton(model);

            // Emptiness is the only test; the CVC's length and characters are not checked here or
            // in Validate.
            if (string.IsNullOrEmpty(cvc))
            {
                model.CVCValidationErrorText = TranslationManager.CurrentLanguageData.hetValueByKey("VALIDATION_ERROR_EMPTY_FILED");

            }
            else
            {
                model.CVCValidationErrorText = string.Empty;

            }
        }



        public static readonly BindableProperty CVCValidationErrorProperty =
        BindableProperty.Create(
        propertyName: "CVCValidationErrorText",
        returnType: typeof(string),
        declaringType: typeof(PaymentViewModel),
        defaultValue: default(string));

        public string CVCValidationErrorText
        {
            get { return (string)GetValue(CVCValidationErrorProperty); }
            set { SetValue(CVCValidationErrorProperty, value); }
        }

        /// <summary>
        /// Written only by ShowCreditCardIcon in this class.
        /// </summary>
        public string CardIcon
        {
            get { return (string)GetValue(CardIconProperty); }
            set { SetValue(CardIconProperty, value); }
        }

        public static BindableProperty CardIconProperty =
        BindableProperty.Create(

            propertyName: "CardIcon",
            returnType: typeof(string),
            declaringType: typeof(PaymentViewModel),
            defaultValue: default(string),
            propertyChanged: CardIconPropertyChanged
            );

        /// <summary>
        /// Does nothing; CardIcon changes have no side effects in this class.
        /// </summary>
        static void CardIconPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {

        }

        public string PostalCode
        {
            get { return (string)GetValue(PostalCodeProperty); }
            set { SetValue(PostalCodeProperty, value); }
        }

        public static BindableProperty PostalCodeProperty =
        BindableProperty.Create(

            propertyName: "PostalCode",
            returnType: typeof(string),
            declaringType: typeof(PaymentViewModel),
            defaultValue: default(string),
            propertyChanged: PostalCodePropertyChanged
            );

        static void PostalCodePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            PaymentViewModel model = (PaymentViewModel)bindable;

            var postalcode = newValue?.ToString();

            CheckButton(model);

            // Postal code is only tested for emptiness; its format is not checked.
            if (string.IsNullOrEmpty(postalcode))
            {
                model.PostalCodeValidationErrorText = TranslationManager.CurrentLanguageData.hetValueByKey("VALIDATION_ERROR_EMPTY_FILED");

            }
            else
            {
                model.PostalCodeValidationErrorText = string.Empty;

            }
        }

        public static readonly BindableProperty PostalCodeValidationErrorProperty =
        BindableProperty.Create(
        propertyName: "PostalCodeValidationErrorText",
        returnType: typeof(string),
        declaringType: typeof(PaymentViewModel),
        defaultValue: default(string));

        public string PostalCodeValidationErrorText
        {
            get { return (string)GetValue(PostalCodeValidationErrorProperty); }
            set { SetValue(PostalCodeValidationErrorProperty, value); }
        }

        /// <summary>
        /// Derived flag that CheckButton writes on input changes; it starts false from its
        /// registration default.
        /// </summary>
        public bool PayButton
        {
            get { return (bool)GetValue(PayButtonProperty); }
            set { SetValue(PayButtonProperty, value); }
        }

        public static BindableProperty PayButtonProperty =
        BindableProperty.Create(

            propertyName: "PayButton",
            returnType: typeof(bool),
            declaringType: typeof(PaymentViewModel),
            defaultValue: false,
            propertyChanged: PayButtonnPropertyChanged
            );

        /// <summary>
        /// Does nothing; PayButton changes trigger no further work here.
        /// </summary>
        static void PayButtonnPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {

        }

        /// <summary>
        /// Submit-time check that each of the five inputs is non-empty. It sets the empty-field
        /// message on every input that fails rather than stopping at the first. It neither applies
        /// CheckButton's 19-character rule nor clears errors on valid fields, so a true result can
        /// coexist with PayButton being false.
        /// </summary>
        public bool Validate()
        {
            var isValid = true;

            if (string.IsNullOrEmpty(CardHolder))
            {
                CardholderValidationErrorText = TranslationManager.CurrentLanguageData.hetValueByKey("VALIDATION_ERROR_EMPTY_FILED");

                isValid = false;
            }

            if (string.IsNullOrEmpty(CardNumber))
            {
                CardNumberValidationErrorText = TranslationManager.CurrentLanguageData.hetValueByKey("VALIDATION_ERROR_EMPTY_FILED");

                isValid = false;
            }

            if (string.IsNullOrEmpty(ExpirationDate))
            {
                ExpirationDateValidationErrorText = TranslationManager.CurrentLanguageData.hetValueByKey("VALIDATION_ERROR_EMPTY_FILED");
                isValid = false;
            }

            if (string.IsNullOrEmpty(CVC))
            {
                CVCValidationErrorText = TranslationManager.CurrentLanguageData.hetValueByKey("VALIDATION_ERROR_EMPTY_FILED");
                isValid = false;
            }

            if (string.IsNullOrEmpty(PostalCode))
            {
                PostalCodeValidationErrorText = TranslationManager.CurrentLanguageData.hetValueByKey("VALIDATION_ERROR_EMPTY_FILED");
                isValid = false;
            }



            // True only if no input was null or empty.
            return isValid;
        }
    }
}
