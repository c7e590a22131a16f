/*
 * Contact form data with name, email, message and an integer request type code.
 */
namespace WelnoZa.Services.DTOs
{
  public class ContactUsViewModel
  {
    public string ContactName { get; set; }
    public string Email { get; set; }
    public int RequestType { get; set; }
    public string Message { get; set; }
  }
}
