/*
 * Backs a change-password form with three bindable text inputs, each paired with a bindable error
 * text. Whenever an input's value changes, its static change handler rewrites only that input's
 * error: a translated empty-field message for null or empty text, or an empty string otherwise.
 * Validate re-checks all three inputs at once. It also checks that the new password matches its
 * confirmation, and it is the only place that match rule is applied, so the form should call it
 * before submitting.
 */
using WelnoZa.Core;
using WelnoZa.Services;
using WelnoZa.Services.DTOs;
using System;
using Xamarin.Forms;
using Plugin.Settings;

namespace WelnoZa.ViewModels.Account
{
    public class ChangePasswordViewModel: BindableObject
    {
        public string CurrentPassword
        {
            get { return (string)GetValue(CurrentPasswordProperty); }
            set { SetValue(CurrentPasswordProperty, value); }
        }

        /// <summary>
        /// Registering CurrentPasswordPropertyChanged here is what drives live validation. The
        /// handler runs after the stored value has changed, and never while the value stays at its
        /// null default, so the error text remains null until the user edits the field or Validate
        /// runs.
        /// </summary>
        public static BindableProperty CurrentPasswordProperty =
        BindableProperty.Create(

            propertyName: "CurrentPassword",
            returnType: typeof(string),
            declaringType: typeof(ChangePasswordViewModel),
            defaultValue: default(string),
            propertyChanged: CurrentPasswordPropertyChanged
            );

        /// <summary>
        /// Writes through the public setter, so the error text itself raises a change notification.
        /// Example: typing 'a' clears the error, and deleting back to '' sets the empty-field
        /// message again.
        /// </summary>
        static void CurrentPasswordPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ChangePasswordViewModel model = (ChangePasswordViewModel)bindable;

            // Null and the empty string are treated the same.
            var currentPassword = newValue?.ToString();
            if (string.IsNullOrEmpty(currentPassword))
            {
                model.CurrentPasswordValidationErrorText = TranslationManager.CurrentLanguageData.hetValueByKey("VALIDATION_ERROR_EMPTY_FILED");

            }
            else
            {
                model.CurrentPasswordValidationErrorText = string.Empty;

            }
        }



        /// <summary>
        /// Has no change handler; it is written only by the input handlers and Validate.
        /// </summary>
        public static readonly BindableProperty CurrentPasswordValidationErrorProperty =
        BindableProperty.Create(
        propertyName: "CurrentPasswordValidationErrorText",
        returnType: typeof(string),
        declaringType: typeof(ChangePasswordViewModel),
        defaultValue: default(string));


        public string CurrentPasswordValidationErrorText
        {
            get { return (string)GetValue(CurrentPasswordValidationErrorProperty); }
            set { SetValue(CurrentPasswordValidationErrorProperty, value); }
        }

        public string NewPassword
        {
            get { return (string)GetValue(NewPasswordProperty); }
            set { SetValue(NewPasswordProperty, value); }
        }

        public static BindableProperty NewPasswordProperty =
        BindableProperty.Create(

            propertyName: "NewPassword",
            returnType: typeof(string),
            declaringType: typeof(ChangePasswordViewModel),
            defaultValue: default(string),
            propertyChanged: NewPasswordPropertyChanged
            );

        /// <summary>
        /// Same rule as the current-password handler, but it does not look at ConfirmNewPassword,
        /// so a mismatch is not reported while typing.
        /// </summary>
        static void NewPasswordPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ChangePasswordViewModel model = (ChangePasswordViewModel)bindable;

            var newPassword = newValue?.ToString();
            if (string.IsNullOrEmpty(newPassword))
            {
                model.NewPasswordValidationErrorText = TranslationManager.CurrentLanguageData.hetValueByKey("VALIDATION_ERROR_EMPTY_FILED");

            }
            else
            {
                model.NewPasswordValidationErrorText = string.Empty;

            }
        }



        public static readonly BindableProperty NewPasswordValidationErrorProperty =
        BindableProperty.Create(
        propertyName: "NewPasswordValidationErrorText",
        returnType: typeof(string),
        declaringType: typeof(ChangePasswordViewModel),
        defaultValue: default(string));


        public string NewPasswordValidationErrorText
        {
            get { return (string)GetValue(NewPasswordValidationErrorProperty); }
            set { SetValue(NewPasswordValidationErrorProperty, value); }
        }

        public string ConfirmNewPassword
        {
            get { return (string)GetValue(ConfirmNewPasswordProperty); }
            set { SetValue(ConfirmNewPasswordProperty, value); }
        }

        public static BindableProperty ConfirmNewPasswordProperty =
        BindableProperty.Create(

            propertyName: "ConfirmNewPassword",
            returnType: typeof(string),
            declaringType: typeof(ChangePasswordViewModel),
            defaultValue: default(string),
            propertyChanged: ConfirmNewPasswordPropertyChanged
            );

        /// <summary>
        /// Checks emptiness only; a value that differs from NewPassword still clears this error
        /// until Validate runs.
        /// </summary>
        static void ConfirmNewPasswordPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ChangePasswordViewModel model = (ChangePasswordViewModel)bindable;

            var confirmNewPassword = newValue?.ToString();
            if (string.IsNullOrEmpty(confirmNewPassword))
            {
                model.ConfirmNewPasswordValidationErrorText = TranslationManager.CurrentLanguageData.hetValueByKey("VALIDATION_ERROR_EMPTY_FILED");

            }
            else
            {
                model.ConfirmNewPasswordValidationErrorText = string.Empty;

            }
        }



        public static readonly BindableProperty ConfirmNewPasswordValidationErrorProperty =
        BindableProperty.Create(
        propertyName: "ConfirmNewPasswordValidationErrorText",
        returnType: typeof(string),
        declaringType: typeof(ChangePasswordViewModel),
        defaultValue: default(string));


        public string ConfirmNewPasswordValidationErrorText
        {
            get { return (string)GetValue(ConfirmNewPasswordValidationErrorProperty); }
            set { SetValue(ConfirmNewPasswordValidationErrorProperty, value); }
        }
        /// <summary>
        /// Accumulates the result instead of returning early, so every failing field gets its
        /// message in one pass. It sets errors but never clears them; clearing depends on the
        /// change handlers.
        /// </summary>
        public bool Validate()
        {
            var isValid = true;

            if (string.IsNullOrEmpty(CurrentPassword))
            {
                CurrentPasswordValidationErrorText = TranslationManager.CurrentLanguageData.hetValueByKey("VALIDATION_ERROR_EMPTY_FILED");

                isValid = false;
            }

            if (string.IsNullOrEmpty(NewPassword))
            {
                NewPasswordValidationErrorText = TranslationManager.CurrentLanguageData.hetValueByKey("VALIDATION_ERROR_EMPTY_FILED");

                isValid = false;
            }

            if (string.IsNullOrEmpty(ConfirmNewPassword))
            {
                ConfirmNewPasswordValidationErrorText = TranslationManager.CurrentLanguageData.hetValueByKey("VALIDATION_ERROR_EMPTY_FILED");
                isValid = false;
            }

            // String.Equals compares ordinally and case-sensitively, and this check runs after the
            // emptiness checks, so its message replaces theirs on both fields. Example: New 'abc'
            // with Confirm '' first puts the empty-field text on Confirm, then both fields show
            // the mismatch text. Two nulls count as equal, but null and '' do not.
            if (!String.Equals(NewPassword, ConfirmNewPassword))
            {
                NewPasswordValidationErrorText = TranslationManager.CurrentLanguageData.hetValueByKey("VALIDATION_ERROR_PASSWORD_NOT_MATCH");
                ConfirmNewPasswordValidationErrorText = TranslationManager.CurrentLanguageData.hetValueByKey("VALIDATION_ERROR_PASSWORD_NOT_MATCH");
                isValid = false;

            }
            return isValid;
        }
    }
}
