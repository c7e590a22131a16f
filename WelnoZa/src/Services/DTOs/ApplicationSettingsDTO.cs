/*
 * Holds app-wide settings as plain get/set properties: string-keyed lookup tables for languages,
 * currencies and countries, a category list, and two link strings.
 */
using WelnoZa.Core;
using System.Collections.Generic;

namespace WelnoZa.Services.DTOs
{
  public class ApplicationSettingsDTO
  {
        public int LoadStarsCount { get; set; }
        /// <summary>
        /// Two-level string-keyed table; it has no initializer, so it stays null until assigned.
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> LanguageData { get; set; }
        public Dictionary<string, Dictionary<int, CurrencyDTO>> CurrencyData { get; set; }
        public Dictionary<string, Dictionary<string, string>> Countries { get; set; }
        public Dictionary<string, LanguageDataDTO> LanguagesOptions { get; set; }
        public List<CategoryDTO> Categories { get; set; }
        public string TermsOfConditionLink { get; set; }
        public string AboutLink { get; set; }
    }

}
