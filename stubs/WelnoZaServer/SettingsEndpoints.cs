// Stand-in for the shop web API's app settings: GET /api/v1/mobile-app/settings (WelnoZaAPI.GetSettings).
using WelnoZa.Services.DTOs;

namespace WelnoZaServer
{
    /// <summary>
    /// Translations, currencies, countries and languages for every language; categories named in
    /// the request's language, each subcategory with its first stars as a preview.
    /// </summary>
    public static class SettingsEndpoints
    {
        public static void Map(WebApplication app, ShopStore store)
        {
            app.MapGet("/api/v1/mobile-app/settings", (HttpRequest request) =>
            {
                string baseUrl = Api.BaseUrl(request);
                string language = Api.Language(request);
                lock (store.Gate)
                {
                    SeedFile seed = store.Settings;
                    var settings = new ApplicationSettingsDTO
                    {
                        LoadStarsCount = seed.LoadStarsCount,
                        LanguageData = seed.Translations,
                        Countries = seed.Countries,
                        CurrencyData = new Dictionary<string, Dictionary<int, CurrencyDTO>>(),
                        LanguagesOptions = new Dictionary<string, LanguageDataDTO>(),
                        Categories = seed.Categories.Select(c => Category(store, c, baseUrl, language)).ToList(),
                        TermsOfConditionLink = baseUrl + "/terms",
                        AboutLink = baseUrl + "/about"
                    };
                    foreach (LanguageRecord option in seed.Languages)
                    {
                        settings.LanguagesOptions[option.Code] = new LanguageDataDTO
                        {
                            LanguageCodeTwoLetters = option.Code,
                            LanguageLabel = option.Label,
                            CultureInfoCode = option.Culture
                        };
                        settings.CurrencyData[option.Code] = seed.Currencies.ToDictionary(c => c.Id, c => new CurrencyDTO
                        {
                            Id = c.Id,
                            Language = option.Code,
                            CurrencyName = Api.Localized(c.Names, option.Code),
                            CurrencyCode = c.Code,
                            CurrencySymbol = c.Symbol,
                            ISOCode = c.IsoCode
                        });
                    }
                    return Api.Ok(settings);
                }
            });
        }

        private static CategoryDTO Category(ShopStore store, CategoryRecord category, string baseUrl, string language)
        {
            var subCategories = new List<CategoryDTO>();
            foreach (CategoryRecord sub in category.SubCategories)
            {
                List<StarRecord> stars = store.Stars.Where(s => s.SubCategoryId == sub.Id).OrderBy(s => s.Id).ToList();
                subCategories.Add(new CategoryDTO
                {
                    Id = sub.Id,
                    CategoryName = Api.Localized(sub.Names, language),
                    StarsCount = stars.Count,
                    SubcategoryPreviewStarsList = stars
                        .Take(store.Settings.PreviewStarsCount)
                        .Select(s => Views.Star(store, s, baseUrl, language))
                        .ToList()
                });
            }
            return new CategoryDTO
            {
                Id = category.Id,
                CategoryName = Api.Localized(category.Names, language),
                Background = category.Background,
                Icon = category.Icon,
                StarsCount = subCategories.Sum(s => s.StarsCount),
                SubCategories = subCategories
            };
        }
    }
}
