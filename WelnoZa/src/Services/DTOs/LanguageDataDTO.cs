/*
 * Describes one language option: two-letter code, display label and culture code.
 */
namespace WelnoZa.Services.DTOs
{
  public class LanguageDataDTO
  {
    public string LanguageCodeTwoLetters { get; set; }
    public string LanguageLabel { get; set; }
    public string CultureInfoCode { get; set; }
  }
}
