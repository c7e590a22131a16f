/*
 * Describes an order, repeating the billing form's request fields and adding its id, status, video
 * link, star name and photo, creation and completion times, paid amount with currency, star
 * category and whether it can be rated.
 */
using System;

namespace WelnoZa.Services.DTOs
{
  public class OrderDTO
  {
    public int Id { get; set; }

    public string To { get; set; }

    public string From { get; set; }

    public string Subject { get; set; }

    public string ContactNumber { get; set; }

    public string ContactEmail { get; set; }

    public string Message { get; set; }

    public int StarId { get; set; }

    public eOrderType OrderType { get; set; }

    /// <summary>
    /// Plain int status; this type gives the numbers no names.
    /// </summary>
    public int Status { get; set; }

    public string VideoUrl { get; set; }

    public string BraintreeNonce { get; set; }

    public string StarName { get; set; }

    public string PhotoUrl { get; set; }

    public DateTime DateTime { get; set; }

    /// <summary>
    /// Nullable, unlike the DateTime above, so an order can have no completion time.
    /// </summary>
    public DateTime? DateTimeCompleted { get; set; }

    public string CurrencyCode { get; set; }

    public string CurrencySymbol { get; set; }

    public double PaidAmount { get; set; }
    public string StarCategoryName { get; set; }
    public int StarCategoryId { get; set; }
    public bool IsCanBeRaited { get; set; }
  }
}
