// Stand-in for the Wallet One billing service: the payment form the order calls answer, and its checkout, which never pays.
using System.Globalization;
using System.Net;

namespace WelnoZaServer
{
    /// <summary>
    /// OrderPaymentPage shows the form in a web view and clicks the element walletOnePayBtn; the
    /// form posts to /walletone/checkout here. This billing stand-in declines every payment: it
    /// redirects to the app's fail address and the order stays awaiting payment.
    /// </summary>
    public static class PaymentEndpoints
    {
        /// <summary>
        /// The addresses OrderPaymentPage watches for.
        /// </summary>
        public const string SuccessUrl = "http://store.example/#/payment/success";
        public const string FailUrl = "http://store.example/#/payment/fail";

        /// <summary>
        /// The HTML payment form for the order. Call inside lock (store.Gate).
        /// </summary>
        public static string Form(ShopStore store, OrderRecord order, string baseUrl, string language)
        {
            CurrencyRecord currency = store.FindCurrency(order.CurrencyCode);
            StarRecord star = store.FindStar(order.StarId);
            string description = $"Order #{order.Id}: {(star == null ? "" : star.FullName)}";
            string payText = store.Settings.Translations[language]["PAY_BTN"];
            return $"<form id=\"walletOneForm\" method=\"post\" action=\"{baseUrl}/walletone/checkout\" accept-charset=\"UTF-8\">"
                + Hidden("WMI_PAYMENT_NO", order.Id.ToString(CultureInfo.InvariantCulture))
                + Hidden("WMI_PAYMENT_AMOUNT", order.PaidAmount.ToString("0.00", CultureInfo.InvariantCulture))
                + Hidden("WMI_CURRENCY_ID", currency == null ? "" : currency.IsoCode.ToString(CultureInfo.InvariantCulture))
                + Hidden("WMI_DESCRIPTION", description)
                + Hidden("WMI_SUCCESS_URL", SuccessUrl)
                + Hidden("WMI_FAIL_URL", FailUrl)
                + $"<input type=\"submit\" id=\"walletOnePayBtn\" value=\"{WebUtility.HtmlEncode(payText)}\" />"
                + "</form>";
        }

        private static string Hidden(string name, string value)
        {
            return $"<input type=\"hidden\" name=\"{name}\" value=\"{WebUtility.HtmlEncode(value)}\" />";
        }

        public static void Map(WebApplication app, ShopStore store)
        {
            app.MapPost("/walletone/checkout", async (HttpRequest request) =>
            {
                if (!request.HasFormContentType)
                {
                    return Results.BadRequest("A payment form is expected.");
                }
                IFormCollection form = await request.ReadFormAsync();
                if (!int.TryParse(form["WMI_PAYMENT_NO"], out int orderId))
                {
                    return Results.BadRequest("WMI_PAYMENT_NO is missing.");
                }
                lock (store.Gate)
                {
                    if (!store.Orders.Any(o => o.Id == orderId))
                    {
                        return Results.NotFound("No such order.");
                    }
                }
                // Declined: the order keeps its status.
                return Results.Redirect(FailUrl);
            });
        }
    }
}
