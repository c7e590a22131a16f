/*
 * Converts a country key into its localized name for XAML bindings by indexing the settings'
 * Countries table first by the current language code, then by the key.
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
    /// Turns the user's country key into the country's name in the current language.
    /// </summary>
    public class CountryConverter : IValueConverter, IMarkupExtension
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                return WelnoZaApplication.Settings.Countries[TranslationManager.CurrentLanguageData.CurrentlanguageCode][(string)value];
            }
            catch (Exception)
            {
                // Any exception from the cast or either lookup is swallowed, so the bound text
                // shows empty instead of failing.
                return string.Empty;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // One-way only; a two-way binding that writes back throws here.
            throw new NotSupportedException();
        }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            // Returning itself lets XAML use the converter inline as a markup extension.
            return this;
        }
    }
}
