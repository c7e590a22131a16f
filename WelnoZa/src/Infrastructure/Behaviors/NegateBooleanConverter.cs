/*
 * Inverts booleans for bindings in both directions, and can be used as a XAML markup extension
 * that returns itself or through the shared Value instance.
 */
using System;
using System.Globalization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WelnoZa.Infrastructure.Behaviors
{
    /// <summary>
    /// Turns true into false and false into true.
    /// </summary>
    public class NegateBooleanConverter : IValueConverter, IMarkupExtension
    {
        public static NegateBooleanConverter Value { get; } = new NegateBooleanConverter();

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any value that is not a boolean true, null included, becomes true.
            return !(value is bool && (bool)value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(value is bool && (bool)value);
        }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
