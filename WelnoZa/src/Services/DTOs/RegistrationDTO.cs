/*
 * Registration form fields; Sex is an int code and Birthday a DateTime, which is DateTime.MinValue
 * if unset.
 */
using WelnoZa.Core;

namespace WelnoZa.Services.DTOs
{
  public class RegistrationDTO
  {
    public string FirstName { get; set; }
    public string LastName { get; set; }
    public string Email { get; set; }
    public string PhoneNumber { get; set; }
    public string Password { get; set; }
    public string Country { get; set; }
    public int Sex { get; set; }
    public System.DateTime Birthday { get; set; }
  }

}
