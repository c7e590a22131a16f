/*
 * Describes a payment transaction and derives two display strings from its fields.
 */
using WelnoZa.Core;
using System;

namespace WelnoZa.Services.DTOs
{
  public class TransactionDTO
  {
    public int TransactionId { get; set; }
    public int OrderId { get; set; }
    public int StarId { get; set; }
    public string OrderTitle { get; set; }
    public string UserFullName { get; set; }
    public string StarFullname { get; set; }
    public int Amount { get; set; }
    public DateTime TransactionTime { get; set; }
    public int OrderStatus { get; set; }
    public string CurrencyCode { get; set; }
    public string LasCreditCardtNumbers { get; set; }

    /// <summary>
    /// Joins order title and star name with a space, e.g. "Video Greeting Star"; null parts print
    /// as empty text.
    /// </summary>
    public string Title { get => $"{OrderTitle} {StarFullname}"; }
    /// <summary>
    /// E.g. "1234 - USD 50"; Amount is an int, so no decimals appear.
    /// </summary>
    public string ButtonLine => $"{LasCreditCardtNumbers} - {CurrencyCode} {Amount.ToString()}";
  }
}
