// Stand-in for the shop's media and web pages: star photos and videos, order videos, profile photos, terms and about pages.
using System.Net;
using System.Text;

namespace WelnoZaServer
{
    /// <summary>
    /// Serves the files whose addresses the API answers give: blank PNG photos, a placeholder MP4
    /// video, the uploaded profile photos, and the terms and about pages.
    /// </summary>
    public static class FileEndpoints
    {
        private static readonly Dictionary<string, byte[]> StarImages = new Dictionary<string, byte[]>
        {
            { "photo.png", Placeholders.Png(320, 320, 0x3B, 0x3B, 0x4C) },
            { "list.png", Placeholders.Png(240, 320, 0x3B, 0x3B, 0x4C) },
            { "search.png", Placeholders.Png(60, 60, 0x3B, 0x3B, 0x4C) },
            { "profile.png", Placeholders.Png(480, 360, 0x3B, 0x3B, 0x4C) }
        };

        private static readonly byte[] BlankProfilePhoto = Placeholders.Png(128, 128, 0x22, 0x22, 0x2D);

        private static readonly byte[] Video = Placeholders.Mp4();

        public static void Map(WebApplication app, ShopStore store)
        {
            app.MapGet("/files/stars/{id:int}/{file}", (int id, string file) =>
            {
                lock (store.Gate)
                {
                    if (store.FindStar(id) == null)
                    {
                        return Results.NotFound();
                    }
                }
                if (file == "video.mp4")
                {
                    return Results.Bytes(Video, "video/mp4");
                }
                if (StarImages.TryGetValue(file, out byte[] image))
                {
                    return Results.Bytes(image, "image/png");
                }
                return Results.NotFound();
            });

            // Only an order that has its video.
            app.MapGet("/files/orders/{id:int}/video.mp4", (int id) =>
            {
                lock (store.Gate)
                {
                    if (!store.Orders.Any(o => o.Id == id && o.HasVideo))
                    {
                        return Results.NotFound();
                    }
                }
                return Results.Bytes(Video, "video/mp4");
            });

            // The last photo uploaded with PUT profile, or a blank one.
            app.MapGet("/files/profiles/{id:int}/photo", (int id) =>
            {
                byte[] photo;
                lock (store.Gate)
                {
                    AccountRecord account = store.Accounts.FirstOrDefault(a => a.Id == id);
                    if (account == null)
                    {
                        return Results.NotFound();
                    }
                    photo = account.Photo;
                }
                if (photo == null)
                {
                    return Results.Bytes(BlankProfilePhoto, "image/png");
                }
                return Results.Bytes(photo, ImageType(photo));
            });

            app.MapGet("/terms", (HttpRequest request) => Page(store, "terms", request));
            app.MapGet("/about", (HttpRequest request) => Page(store, "about", request));
        }

        /// <summary>
        /// The page in the language of ?lang= (AboutPage adds it) or else of Accept-Language.
        /// </summary>
        private static IResult Page(ShopStore store, string name, HttpRequest request)
        {
            string language = request.Query["lang"].ToString();
            PageRecord page;
            lock (store.Gate)
            {
                Dictionary<string, PageRecord> versions = store.Settings.Pages[name];
                if (!versions.TryGetValue(language, out page))
                {
                    language = Api.Language(request);
                    page = versions[language];
                }
            }
            var html = new StringBuilder();
            html.Append($"<!DOCTYPE html><html lang=\"{language}\"><head><meta charset=\"utf-8\" />");
            html.Append($"<title>{WebUtility.HtmlEncode(page.Title)}</title></head><body>");
            html.Append($"<h1>{WebUtility.HtmlEncode(page.Title)}</h1>");
            foreach (string paragraph in page.Paragraphs)
            {
                html.Append($"<p>{WebUtility.HtmlEncode(paragraph)}</p>");
            }
            html.Append("</body></html>");
            return Results.Content(html.ToString(), "text/html; charset=utf-8");
        }

        private static string ImageType(byte[] data)
        {
            if (data.Length >= 4 && data[0] == 0x89 && data[1] == 0x50 && data[2] == 0x4E && data[3] == 0x47)
            {
                return "image/png";
            }
            if (data.Length >= 3 && data[0] == 0xFF && data[1] == 0xD8 && data[2] == 0xFF)
            {
                return "image/jpeg";
            }
            return "application/octet-stream";
        }
    }
}
