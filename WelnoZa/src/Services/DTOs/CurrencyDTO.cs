/*
 * Describes one currency with its name, code, symbol, language and integer ISO code, all freely
 * settable.
 */
using WelnoZa.Core;

namespace WelnoZa.Services.DTOs
{
  public class CurrencyDTO
  {
    public int Id { get; set; }
    public string Language { get; set; }
    public string CurrencyName { get; set; }
    public string CurrencyCode { get; set; }
    public string CurrencySymbol { get; set; }
    public int ISOCode { get; set; }
  }
}
