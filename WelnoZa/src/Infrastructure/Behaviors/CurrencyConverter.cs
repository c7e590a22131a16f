/*
 * Converts a currency id string to that currency's name, looked up first by the current language
 * code and then by id. Any failed lookup gives an empty text, and converting back is not
 * supported.
 */
using System;
using System.Globalization;
using TranslationManager = WelnoZa.Core.TranslationManager;
using WelnoZa.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WelnoZa.Infrastructure.Behaviors
{
    /// <summary>
    /// Turns the user's currency id into the currency's name in the current language.
    /// </summary>
    public class CurrencyConverter : IValueConverter, IMarkupExtension
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                int cid = -1;
                // TryParse sets cid to 0 on failure, replacing the -1, so unparsable text looks up
                // id 0. A value that is not a string throws at the cast and gives an empty text.
                Int32.TryParse((string)value, out cid);
                return WelnoZaApplication.Settings.CurrencyData[TranslationManager.CurrentLanguageData.CurrentlanguageCode][cid].CurrencyName;
            }
            catch (Exception)
            {
                return string.Empty;
            }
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
