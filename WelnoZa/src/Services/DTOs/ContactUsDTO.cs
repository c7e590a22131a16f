/*
 * Carries a subject and message pair as plain settable strings.
 */
using WelnoZa.Core;

namespace WelnoZa.Services.DTOs
{
  public class ContactUsDTO
  {
    public string Subject { get; set; }
    public string Message { get; set; }
  }
}
