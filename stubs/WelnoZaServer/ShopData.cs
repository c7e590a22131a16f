// Stand-in for the shop's database: the records that seed.json holds and that the store keeps in memory.
using Newtonsoft.Json;
using WelnoZa.Services.DTOs;

namespace WelnoZaServer
{
    /// <summary>
    /// The whole content of seed.json.
    /// </summary>
    public class SeedFile
    {
        public int LoadStarsCount { get; set; }
        public int MaximumRating { get; set; }
        public int PreviewStarsCount { get; set; }
        /// <summary>
        /// Currency id given to a newly registered account (registration sends none).
        /// </summary>
        public string DefaultCurrency { get; set; }
        public List<LanguageRecord> Languages { get; set; }
        public Dictionary<string, Dictionary<string, string>> Translations { get; set; }
        public Dictionary<string, Dictionary<string, string>> Countries { get; set; }
        public List<CurrencyRecord> Currencies { get; set; }
        public List<CategoryRecord> Categories { get; set; }
        public List<StarRecord> Stars { get; set; }
        public List<AccountRecord> Accounts { get; set; }
        public List<OrderRecord> Orders { get; set; }
        /// <summary>
        /// Page name ("terms", "about"), then language code, then the page's title and text.
        /// </summary>
        public Dictionary<string, Dictionary<string, PageRecord>> Pages { get; set; }
    }

    /// <summary>
    /// One language the app can be shown in.
    /// </summary>
    public class LanguageRecord
    {
        public string Code { get; set; }
        public string Label { get; set; }
        public string Culture { get; set; }
    }

    /// <summary>
    /// A currency with its name in each language.
    /// </summary>
    public class CurrencyRecord
    {
        public int Id { get; set; }
        public string Code { get; set; }
        public string Symbol { get; set; }
        public int IsoCode { get; set; }
        public Dictionary<string, string> Names { get; set; }
    }

    /// <summary>
    /// A category, or a subcategory when it sits in SubCategories.
    /// </summary>
    public class CategoryRecord
    {
        public int Id { get; set; }
        public string Icon { get; set; }
        public string Background { get; set; }
        public Dictionary<string, string> Names { get; set; }
        public List<CategoryRecord> SubCategories { get; set; }
    }

    /// <summary>
    /// A star; Rating is the mean of RatingsCount ratings.
    /// </summary>
    public class StarRecord
    {
        public int Id { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public int SubCategoryId { get; set; }
        public int VideoPrice { get; set; }
        public string CurrencyCode { get; set; }
        public double Rating { get; set; }
        public int RatingsCount { get; set; }
        public int SearchCount { get; set; }
        public Dictionary<string, string> PublicMessage { get; set; }
        public StarsOrdersSettings OrderSettings { get; set; }

        public string FullName
        {
            get { return FirstName + " " + LastName; }
        }
    }

    /// <summary>
    /// A user account; the photo bytes live only in memory.
    /// </summary>
    public class AccountRecord
    {
        public int Id { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string PhoneNumber { get; set; }
        public string Country { get; set; }
        public string Currency { get; set; }
        public int Sex { get; set; }
        public DateTime Birthday { get; set; }
        public string Language { get; set; }
        public string DeviceToken { get; set; }

        [JsonIgnore]
        public byte[] Photo { get; set; }

        [JsonIgnore]
        public int PhotoVersion { get; set; }
    }

    /// <summary>
    /// An order placed by an account with a star. Rating stays null until the user rates it.
    /// </summary>
    public class OrderRecord
    {
        public int Id { get; set; }
        public int AccountId { get; set; }
        public int StarId { get; set; }
        public int OrderType { get; set; }
        public int Status { get; set; }
        public string To { get; set; }
        public string From { get; set; }
        public string Subject { get; set; }
        public string Message { get; set; }
        public string ContactNumber { get; set; }
        public string ContactEmail { get; set; }
        public double PaidAmount { get; set; }
        public string CurrencyCode { get; set; }
        public DateTime Created { get; set; }
        public DateTime? Completed { get; set; }
        public bool HasVideo { get; set; }
        public int? Rating { get; set; }
    }

    /// <summary>
    /// A message sent through the contact form.
    /// </summary>
    public class ContactRecord
    {
        public string ContactName { get; set; }
        public string Email { get; set; }
        public int RequestType { get; set; }
        public string Message { get; set; }
        public DateTime Received { get; set; }
    }

    /// <summary>
    /// A request to restore the password of a known account.
    /// </summary>
    public class RestoreRecord
    {
        public int AccountId { get; set; }
        public DateTime Requested { get; set; }
    }

    /// <summary>
    /// A small HTML page (terms of use, about) in one language.
    /// </summary>
    public class PageRecord
    {
        public string Title { get; set; }
        public List<string> Paragraphs { get; set; }
    }
}
