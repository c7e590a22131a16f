/*
 * Profile of a star: names, several photo URL fields, video price and currency, messages, a link,
 * rating values, category, and which order kinds are enabled.
 */
using WelnoZa.Core;

namespace WelnoZa.Services.DTOs
{
  public class StarProfileDTO
  {
    public int Id { get; set; }
    public string FirstName { get; set; }
    public string LastName { get; set; }
    public string PhotoUrl { get; set; }
    public string PublicMessage { get; set; }
    public int VideoPrice { get; set; }
    public string CurrencyCode { get; set; }
    public string VideoMessage { get; set; }
    /// <summary>
    /// Nested flags object; it is null unless assigned.
    /// </summary>
    public StarsOrdersSettings OrderSettings { get; set; }
    public string Link { get; set; }
    public double CurrentRating { get; set; }
    /// <summary>
    /// CurrentRating is a double and can hold fractions, while this cap is a whole number.
    /// </summary>
    public int MaximumRating { get; set; }
    public string SearchPhoroUrl { get; set; }
    public string ListItemUrl { get; set; }
    public string ProfielPhotoUrl { get; set; }
    public int StarCategoryId { get; set; }
    public string CategoryLabel { get; set; }
  }
}
