/*
 * Groups username, password and device token into one object.
 */
using WelnoZa.Core;

namespace WelnoZa.Services.DTOs
{
  public class LoginDTO
  {
    public string Username { get; set; }
    public string Password { get; set; }
    public string DeviceToken { get; set; }
  }
}
