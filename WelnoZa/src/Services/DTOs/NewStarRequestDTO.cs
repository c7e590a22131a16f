/*
 * Holds only the name of a requested new star.
 */
using WelnoZa.Core;

namespace WelnoZa.Services.DTOs
{
  public class NewStarRequestDTO
  {
    public string NewStarName { get; set; }
  }
}
