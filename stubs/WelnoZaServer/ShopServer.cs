// Stand-in for the shop's web API host (https://celebrity-videos.example): builds the app with every endpoint the WelnoZa app calls.
namespace WelnoZaServer
{
    /// <summary>
    /// Builds the server: data loaded from seed.json beside the assembly, all endpoints mapped,
    /// listening where --urls says (http://127.0.0.1:5080 when not given). The store is also
    /// registered as a service (app.Services.GetRequiredService&lt;ShopStore&gt;()).
    /// </summary>
    public static class ShopServer
    {
        public const string DefaultUrl = "http://127.0.0.1:5080";

        public static WebApplication Build(string[] args)
        {
            WebApplicationBuilder builder = WebApplication.CreateBuilder(args);
            if (string.IsNullOrEmpty(builder.Configuration["urls"]))
            {
                builder.WebHost.UseUrls(DefaultUrl);
            }
            builder.Logging.AddFilter("Microsoft.AspNetCore", LogLevel.Warning);

            ShopStore store = ShopStore.Load(Path.Combine(AppContext.BaseDirectory, "seed.json"));
            builder.Services.AddSingleton(store);

            WebApplication app = builder.Build();
            SettingsEndpoints.Map(app, store);
            AccountEndpoints.Map(app, store);
            StarEndpoints.Map(app, store);
            OrderEndpoints.Map(app, store);
            ContactEndpoints.Map(app, store);
            PaymentEndpoints.Map(app, store);
            FileEndpoints.Map(app, store);
            return app;
        }
    }
}
