/*
 * Holds the key-to-label maps that the drop-down pickers show: order types, contact-us reasons,
 * countries and currencies. Init builds the order and contact maps once, so Init must run before
 * they are read, and their labels stay in the language that was current at that call. Countries
 * and Currency are rebuilt on every read from the application settings for the current language
 * code, so they follow language changes but hand out a new dictionary each time.
 */
using System.Collections.Generic;
using WelnoZa.Models;
using WelnoZa.Services.DTOs;
using Xamarin.Forms;

namespace WelnoZa.Core
{
    public static class PickerItemsSource
    {
        public static Dictionary<object, string> OrderTypes { get; set; }

        public static Dictionary<object, string> ContactUsTypes { get; set; }

        public static Dictionary<object, string> Countries
        {
            get
            {
                Dictionary<object, string> _countries = new Dictionary<object, string>();
                // A new dictionary is filled on every read, so changes made to the returned object
                // are lost on the next access.
                foreach (var item in WelnoZaApplication.Settings.Countries[TranslationManager.CurrentLanguageData.CurrentlanguageCode])
                    _countries.Add(item.Key, item.Value);
                return _countries;
            }
        }
        public static Dictionary<object, string> Currency
        {
            get
            {
                Dictionary<object, string> _currency = new Dictionary<object, string>();
                // Only the currency name is kept as the label; the other fields of each settings
                // entry are dropped.
                foreach (var item in WelnoZaApplication.Settings.CurrencyData[TranslationManager.CurrentLanguageData.CurrentlanguageCode])
                    _currency.Add(item.Key, item.Value.CurrencyName);
                return _currency;
            }
        }

        public static void Init()
        {
            /*
             * 1 - Video message, 2 - Private Event, 3 - Ad
             */
            OrderTypes = new Dictionary<object, string>();
            // Keys are the enum values cast to int and boxed as object, which is the form SGPicker
            // compares against when it hides the video type.
            OrderTypes.Add((int)eOrderType.VIDEO, "Video message");
            OrderTypes.Add((int)eOrderType.EVENTS, "Private Events");
            OrderTypes.Add((int)eOrderType.Advertisement, "Ads");

            /*
             * 1 - Question, 2 - Request a star
             */
            ContactUsTypes = new Dictionary<object, string>();
            // Labels are translated once here, so a later language switch does not change them
            // until Init runs again.
            ContactUsTypes.Add(1, TranslationManager.CurrentLanguageData.hetValueByKey("CONTACT_US_QUESTION"));
            ContactUsTypes.Add(2, TranslationManager.CurrentLanguageData.hetValueByKey("CONTACT_US_STAR_REQUEST"));
        }
    }
}
