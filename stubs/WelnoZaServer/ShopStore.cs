// Stand-in for the shop's database: everything the server knows, in memory, seeded from seed.json.
using Newtonsoft.Json;

namespace WelnoZaServer
{
    /// <summary>
    /// The server's data. Every read or write of the lists happens inside lock (Gate).
    /// </summary>
    public class ShopStore
    {
        public object Gate { get; } = new object();

        public SeedFile Settings { get; private set; }
        public List<StarRecord> Stars { get; private set; }
        public List<AccountRecord> Accounts { get; private set; }
        public List<OrderRecord> Orders { get; private set; }
        public List<ContactRecord> ContactRequests { get; } = new List<ContactRecord>();
        public List<RestoreRecord> RestoreRequests { get; } = new List<RestoreRecord>();

        /// <summary>
        /// Bearer token to account id.
        /// </summary>
        public Dictionary<string, int> Tokens { get; } = new Dictionary<string, int>();

        /// <summary>
        /// Reads seed.json from the given path.
        /// </summary>
        public static ShopStore Load(string path)
        {
            var seed = JsonConvert.DeserializeObject<SeedFile>(File.ReadAllText(path));
            return new ShopStore
            {
                Settings = seed,
                Stars = seed.Stars,
                Accounts = seed.Accounts,
                Orders = seed.Orders
            };
        }

        public int NextAccountId()
        {
            return Accounts.Count == 0 ? 1 : Accounts.Max(a => a.Id) + 1;
        }

        public int NextOrderId()
        {
            return Orders.Count == 0 ? 1 : Orders.Max(o => o.Id) + 1;
        }

        public StarRecord FindStar(int id)
        {
            return Stars.FirstOrDefault(s => s.Id == id);
        }

        public CurrencyRecord FindCurrency(string code)
        {
            return Settings.Currencies.FirstOrDefault(c => c.Code == code);
        }

        /// <summary>
        /// The top-level category that holds the given subcategory, or null.
        /// </summary>
        public CategoryRecord FindParentCategory(int subCategoryId)
        {
            return Settings.Categories.FirstOrDefault(c => c.SubCategories.Any(s => s.Id == subCategoryId));
        }

        public CategoryRecord FindSubCategory(int subCategoryId)
        {
            return Settings.Categories.SelectMany(c => c.SubCategories).FirstOrDefault(s => s.Id == subCategoryId);
        }

        /// <summary>
        /// The account that owns the token, or null.
        /// </summary>
        public AccountRecord FindByToken(string token)
        {
            if (string.IsNullOrEmpty(token) || !Tokens.TryGetValue(token, out int accountId))
            {
                return null;
            }
            return Accounts.FirstOrDefault(a => a.Id == accountId);
        }
    }
}
