// Stand-in for the shop web API's orders: placing, listing, cancelling, paying again and rating.
using WelnoZa.Models;
using WelnoZa.Services.DTOs;

namespace WelnoZaServer
{
    /// <summary>
    /// The order calls of WelnoZaAPI: MakeOrder, GetOrders, CancelOrders, GetBillingRepayForm and
    /// RateOrder. All of them act for the account of the bearer token.
    /// </summary>
    public static class OrderEndpoints
    {
        /// <summary>
        /// Statuses from which the user may still cancel: nothing has been done for the order yet.
        /// </summary>
        private static readonly int[] CancellableStatuses =
        {
            (int)eOrderStatus.PENDING_CONFIRMATION,
            (int)eOrderStatus.WAITING_FOR_APPROVAL,
            (int)eOrderStatus.WAITING_PAYMENT_CONFIRMATION
        };

        public static void Map(WebApplication app, ShopStore store)
        {
            // Stores the order awaiting payment and answers the payment form (HTML) as the payload.
            app.MapPost("/api/v3/users/orders", async (HttpRequest request) =>
            {
                var dto = await Api.ReadBody<OrderDTO>(request);
                lock (store.Gate)
                {
                    AccountRecord account = store.FindByToken(Api.BearerToken(request));
                    if (account == null)
                    {
                        return Api.Unauthorized();
                    }
                    StarRecord star = dto == null ? null : store.FindStar(dto.StarId);
                    if (star == null)
                    {
                        return Api.Fail<string>(StatusCodes.Status404NotFound, ErrorCode.NotFound, "No such star.");
                    }
                    if (!IsOrderTypeEnabled(star, dto.OrderType))
                    {
                        return Api.Fail<string>(StatusCodes.Status400BadRequest, ErrorCode.NotAllowed, "The star does not take this kind of order.");
                    }
                    var order = new OrderRecord
                    {
                        Id = store.NextOrderId(),
                        AccountId = account.Id,
                        StarId = star.Id,
                        OrderType = (int)dto.OrderType,
                        Status = (int)eOrderStatus.WAITING_PAYMENT_CONFIRMATION,
                        To = dto.To,
                        From = dto.From,
                        Subject = dto.Subject,
                        Message = dto.Message,
                        ContactNumber = dto.ContactNumber,
                        ContactEmail = dto.ContactEmail,
                        PaidAmount = star.VideoPrice,
                        CurrencyCode = star.CurrencyCode,
                        Created = DateTime.UtcNow
                    };
                    store.Orders.Add(order);
                    return Api.Ok(PaymentEndpoints.Form(store, order, Api.BaseUrl(request), Api.Language(request)));
                }
            });

            app.MapGet("/api/v1/users/orders", (HttpRequest request) =>
            {
                lock (store.Gate)
                {
                    AccountRecord account = store.FindByToken(Api.BearerToken(request));
                    if (account == null)
                    {
                        return Api.Unauthorized();
                    }
                    string baseUrl = Api.BaseUrl(request);
                    string language = Api.Language(request);
                    List<OrderDTO> orders = store.Orders
                        .Where(o => o.AccountId == account.Id)
                        .OrderByDescending(o => o.Created)
                        .Select(o => Views.Order(store, o, baseUrl, language))
                        .ToList();
                    return Api.Ok(orders);
                }
            });

            app.MapDelete("/api/v1/users/orders/{id:int}", (HttpRequest request, int id) =>
            {
                lock (store.Gate)
                {
                    AccountRecord account = store.FindByToken(Api.BearerToken(request));
                    if (account == null)
                    {
                        return Api.Unauthorized();
                    }
                    OrderRecord order = store.Orders.FirstOrDefault(o => o.Id == id && o.AccountId == account.Id);
                    if (order == null)
                    {
                        return Api.Fail(StatusCodes.Status404NotFound, ErrorCode.NotFound, "No such order.", false);
                    }
                    if (!CancellableStatuses.Contains(order.Status))
                    {
                        return Api.Fail(StatusCodes.Status200OK, ErrorCode.NotAllowed, "The order can no longer be canceled.", false);
                    }
                    order.Status = (int)eOrderStatus.CANCELED;
                    return Api.Ok(true);
                }
            });

            // The payment form again, for an order that still awaits payment. The app posts an
            // empty body.
            app.MapPost("/api/v1/mobile/orders/{id:int}/re-pay", (HttpRequest request, int id) =>
            {
                lock (store.Gate)
                {
                    AccountRecord account = store.FindByToken(Api.BearerToken(request));
                    if (account == null)
                    {
                        return Api.Unauthorized();
                    }
                    OrderRecord order = store.Orders.FirstOrDefault(o => o.Id == id && o.AccountId == account.Id);
                    if (order == null)
                    {
                        return Api.Fail<string>(StatusCodes.Status404NotFound, ErrorCode.NotFound, "No such order.");
                    }
                    if (order.Status != (int)eOrderStatus.WAITING_PAYMENT_CONFIRMATION)
                    {
                        return Api.Fail<string>(StatusCodes.Status200OK, ErrorCode.NotAllowed, "The order does not await payment.");
                    }
                    return Api.Ok(PaymentEndpoints.Form(store, order, Api.BaseUrl(request), Api.Language(request)));
                }
            });

            // Stores the rating of an order that may be rated and folds it into the star's rating.
            app.MapPost("/api/v1/users/orders/{id:int}/rate", async (HttpRequest request, int id) =>
            {
                var dto = await Api.ReadBody<OrderRatingDTO?>(request);
                lock (store.Gate)
                {
                    AccountRecord account = store.FindByToken(Api.BearerToken(request));
                    if (account == null)
                    {
                        return Api.Unauthorized();
                    }
                    OrderRecord order = store.Orders.FirstOrDefault(o => o.Id == id && o.AccountId == account.Id);
                    if (order == null)
                    {
                        return Api.Fail(StatusCodes.Status404NotFound, ErrorCode.NotFound, "No such order.", false);
                    }
                    if (dto == null || dto.Value.OrderId != id || dto.Value.Raiting < 1 || dto.Value.Raiting > store.Settings.MaximumRating)
                    {
                        return Api.Fail(StatusCodes.Status200OK, ErrorCode.InvalidData, "The rating is not valid.", false);
                    }
                    if (!Views.CanBeRated(order))
                    {
                        return Api.Fail(StatusCodes.Status200OK, ErrorCode.NotAllowed, "This order cannot be rated.", false);
                    }
                    order.Rating = dto.Value.Raiting;
                    StarRecord star = store.FindStar(order.StarId);
                    if (star != null)
                    {
                        star.Rating = (star.Rating * star.RatingsCount + order.Rating.Value) / (star.RatingsCount + 1);
                        star.RatingsCount++;
                    }
                    return Api.Ok(true);
                }
            });
        }

        private static bool IsOrderTypeEnabled(StarRecord star, eOrderType type)
        {
            StarsOrdersSettings settings = star.OrderSettings;
            switch (type)
            {
                case eOrderType.VIDEO:
                    return settings.VideoOrderEnable;
                case eOrderType.EVENTS:
                    return settings.EventsOrderEnable;
                case eOrderType.Advertisement:
                    return settings.AdvertisingOrderEnable;
                case eOrderType.OTHER:
                    return settings.OtherOrderEnable;
                default:
                    return false;
            }
        }
    }
}
