// Stand-in for the shop web API's mapping from stored records to the app's Services/DTOs classes.
using WelnoZa.Models;
using WelnoZa.Services.DTOs;

namespace WelnoZaServer
{
    /// <summary>
    /// Builds the DTOs the app reads. Every address is absolute and starts with the base address
    /// of the request being answered. Call inside lock (store.Gate).
    /// </summary>
    public static class Views
    {
        public static string StarFile(string baseUrl, int starId, string file)
        {
            return $"{baseUrl}/files/stars/{starId}/{file}";
        }

        public static StarProfileDTO Star(ShopStore store, StarRecord star, string baseUrl, string language)
        {
            CategoryRecord category = store.FindParentCategory(star.SubCategoryId);
            return new StarProfileDTO
            {
                Id = star.Id,
                FirstName = star.FirstName,
                LastName = star.LastName,
                PublicMessage = Api.Localized(star.PublicMessage, language),
                VideoPrice = star.VideoPrice,
                CurrencyCode = star.CurrencyCode,
                OrderSettings = star.OrderSettings,
                CurrentRating = Math.Round(star.Rating, 1),
                MaximumRating = store.Settings.MaximumRating,
                PhotoUrl = StarFile(baseUrl, star.Id, "photo.png"),
                ListItemUrl = StarFile(baseUrl, star.Id, "list.png"),
                SearchPhoroUrl = StarFile(baseUrl, star.Id, "search.png"),
                ProfielPhotoUrl = StarFile(baseUrl, star.Id, "profile.png"),
                VideoMessage = StarFile(baseUrl, star.Id, "video.mp4"),
                StarCategoryId = category == null ? 0 : category.Id,
                CategoryLabel = category == null ? null : Api.Localized(category.Names, language)
            };
        }

        /// <summary>
        /// A completed order with a video that has not been rated yet may be rated.
        /// </summary>
        public static bool CanBeRated(OrderRecord order)
        {
            return order.Status == (int)eOrderStatus.COMPLETED && order.HasVideo && order.Rating == null;
        }

        public static OrderDTO Order(ShopStore store, OrderRecord order, string baseUrl, string language)
        {
            StarRecord star = store.FindStar(order.StarId);
            CategoryRecord category = star == null ? null : store.FindParentCategory(star.SubCategoryId);
            CurrencyRecord currency = store.FindCurrency(order.CurrencyCode);
            return new OrderDTO
            {
                Id = order.Id,
                To = order.To,
                From = order.From,
                Subject = order.Subject,
                ContactNumber = order.ContactNumber,
                ContactEmail = order.ContactEmail,
                Message = order.Message,
                StarId = order.StarId,
                OrderType = (eOrderType)order.OrderType,
                Status = order.Status,
                VideoUrl = order.HasVideo ? $"{baseUrl}/files/orders/{order.Id}/video.mp4" : null,
                StarName = star == null ? null : star.FullName,
                PhotoUrl = star == null ? null : StarFile(baseUrl, star.Id, "photo.png"),
                DateTime = order.Created,
                DateTimeCompleted = order.Completed,
                CurrencyCode = order.CurrencyCode,
                CurrencySymbol = currency == null ? order.CurrencyCode : currency.Symbol,
                PaidAmount = order.PaidAmount,
                StarCategoryName = category == null ? null : Api.Localized(category.Names, language),
                StarCategoryId = category == null ? 0 : category.Id,
                IsCanBeRaited = CanBeRated(order)
            };
        }

        public static ProfileDTO Profile(AccountRecord account, string baseUrl)
        {
            return new ProfileDTO
            {
                FirstName = account.FirstName,
                LastName = account.LastName,
                Email = account.Email,
                PhoneNumber = account.PhoneNumber,
                Country = account.Country,
                Sex = account.Sex,
                Birthday = account.Birthday,
                BirthdayTicks = account.Birthday.Ticks,
                ProfilePhotoUrl = $"{baseUrl}/files/profiles/{account.Id}/photo?v={account.PhotoVersion}",
                CurrentCurrency = account.Currency
            };
        }
    }
}
