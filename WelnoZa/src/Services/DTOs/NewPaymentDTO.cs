/*
 * Payment request data: a nonce string, target star id, integer price and currency symbol.
 */
using WelnoZa.Core;

namespace WelnoZa.Services.DTOs
{
  public class NewPaymentDTO
  {
    public string Nonce { get; set; }
    public int StarId { get; set; }
    public int CurrentPrice { get; set; }
    public string CurrencySymbol { get; set; }
  }
}
