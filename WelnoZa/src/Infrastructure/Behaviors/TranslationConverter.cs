using System;
using System.Collections.Generic;
using System.Globalization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WelnoZa.Infrastructure.Behaviors
{
    /// <summary>
    /// Turns the bound TranslationManager.LanguageData into the text stored under the key given as
    /// ConverterParameter; a missing key gives an empty text.
    /// </summary>
    public class TranslationConverter : IValueConverter, IMarkupExtension
    {
        public static TranslationConverter Value { get; } = new TranslationConverter();

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var data = value as Dictionary<string, string>;
            string text = null;
            if (data != null && parameter != null)
            {
                data.TryGetValue(parameter.ToString(), out text);
            }
            return text ?? string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
