/*
 * Copies service DTOs into view models field by field, mostly one to one, with a few renames and
 * two derived values. Each GetModel wraps its work in a catch-all, so a null or failing DTO yields
 * a fresh default view model rather than an exception. The list conversions in Extenstions call
 * these once per item.
 */
using System;
using WelnoZa.Core;
using WelnoZa.Services.DTOs;
using WelnoZa.ViewModels;
using Xamarin.Forms;

namespace WelnoZa.Infrastructure.Helpers
{
    public static class Mapper
    {
        public static OrderViewModel GetModel(OrderDTO dto)
        {
            try
            {
                // Price joins the paid amount's ToString text and the currency symbol with one
                // space, e.g. 25.5 and "€" give "25.5 €". Time starts as the DTO's DateTime and
                // may be replaced below.
                var order = new OrderViewModel()
                {
                    Id = dto.Id,
                    From = dto.From,
                    To = dto.To,
                    StarId = dto.StarId,
                    Status = dto.Status,
                    Subject = dto.Subject,
                    ContactEmail = dto.ContactEmail,
                    ContactNumber = dto.ContactNumber,
                    StarName = dto.StarName,
                    PhotoUrl = dto.PhotoUrl,
                    VideoUrl = dto.VideoUrl,
                    Message = dto.Message,
                    OrderType = dto.OrderType,
                    Time = dto.DateTime,
                    Price = dto.PaidAmount.ToString() + " " + dto.CurrencySymbol,
                    StarCategory = dto.StarCategoryId,
                    RateRequired = dto.IsCanBeRaited

                };

                // A completed order shows the completion time; when it is missing the current UTC
                // time is used.
                if (order.Status == (int)Models.eOrderStatus.COMPLETED)
                {
                    order.Time = dto.DateTimeCompleted ?? DateTime.UtcNow;
                }

                return order;
            }
            catch (Exception)
            {
                // A null dto throws on the first property read and ends here, giving an order
                // whose properties all keep their defaults.
                return new OrderViewModel();
            }

        }

        /// <summary>
        /// Plain copy with renames: MaximumRating goes to StarMaximumRating, CurrentRating to
        /// StarRating, StarCategoryId to StarsCategory and CategoryLabel to StarCategoryLabel.
        /// </summary>
        public static StarViewModel GetModel(StarProfileDTO dto)
        {
            try
            {
                return new StarViewModel()
                {
                    Id = dto.Id,
                    LastName = dto.LastName,
                    FirstName = dto.FirstName,
                    VideoPrice = dto.VideoPrice,
                    VideoMessage = dto.VideoMessage,
                    PublicMessage = dto.PublicMessage,
                    PhotoUrl = dto.PhotoUrl,
                    CurrencyCode = dto.CurrencyCode,
                    OrderSettings = dto.OrderSettings,
                    ListItemUrl = dto.ListItemUrl,
                    ProfielPhotoUrl = dto.ProfielPhotoUrl,
                    SearchPhoroUrl = dto.SearchPhoroUrl,
                    StarMaximumRating = dto.MaximumRating,
                    StarRating = dto.CurrentRating,
                    StarsCategory = dto.StarCategoryId,
                    StarCategoryLabel = dto.CategoryLabel
                };

               
            }
            catch (Exception)
            {
                return new StarViewModel();
            }

        }
    }
}
