/*
 * An Editor with plain border settings and a bindable ErrorText. A change to ErrorText goes
 * through a static callback, which calls the virtual OnErrorTextChanged hook first and then raises
 * ErrorTextChanged with the old and new strings.
 */
using System;
using Xamarin.Forms;

namespace WelnoZa.CustomElements
{
    public class RoundedEditor : Editor
    {
        /// <summary>
        /// BorderRadius and BorderColor are auto-properties, not bindable, so changing them raises
        /// no property-changed notification.
        /// </summary>
        public int BorderRadius { get; set; }
        public Color BorderColor { get; set; }

        public String ErrorText
        {
            get => (string)GetValue(ErrorTextProperty);
            set => SetValue(ErrorTextProperty, value);
        }

        public static readonly BindableProperty ErrorTextProperty =
            BindableProperty.Create("ErrorText",
                typeof(string),
                typeof(SGEntry),
                defaultValue: null,
                propertyChanged: OnErrorTextChangedInternal);

        /// <summary>
        ///     Fired when the source property changes.
        /// </summary>
        public event EventHandler<TextChangedEventArgs> ErrorTextChanged;

        /// <summary>
        /// Runs on every change of the ErrorText value. Subclasses see the change through the
        /// override before outside handlers see it through the event, and a null old or new value
        /// reaches both as a null string.
        /// </summary>
        static void OnErrorTextChangedInternal(BindableObject bindable, object oldvalue, object newvalue)
        {
            var ctrl = (RoundedEditor)bindable;
            ctrl.OnErrorTextChanged(bindable, oldvalue, newvalue);
            ctrl.ErrorTextChanged?.Invoke(ctrl, new TextChangedEventArgs((string)oldvalue, (string)newvalue));
        }

        /// <summary>
        ///     Fires when the source property changes.
        /// </summary>
        /// <param name="bindable">The lyout changing</param>
        /// <param name="oldvalue">The old value</param>
        /// <param name="newvalue">The new value</param>
        protected virtual void OnErrorTextChanged(BindableObject bindable, object oldvalue, object newvalue)
        {
        }
    }
}
