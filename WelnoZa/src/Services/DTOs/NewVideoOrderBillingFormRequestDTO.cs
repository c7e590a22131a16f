/*
 * Order form data: a Braintree nonce, target star, addressee and sender, subject, contact details,
 * message text and order type.
 */
using WelnoZa.Core;

namespace WelnoZa.Services.DTOs
{
    public class NewVideoOrderBillingFormRequestDTO
    {
        public string BraintreeNonce { get; set; }
        public int StarId { get; set; }
        public string To { get; set; }
        public string From { get; set; }
        public string Subject { get; set; }
        public string ContactNumber { get; set; }
        public string ContactEmail { get; set; }
        public string Message { get; set; }
        /// <summary>
        /// Enum value that takes the enum's zero value if never set.
        /// </summary>
        public eOrderType OrderType { get; set; }
    }
}
