/*
 * Carries a single device token string, which is null until assigned.
 */
using WelnoZa.Core;

namespace WelnoZa.Services.DTOs
{
  public class AttachDeviceTokenDTO
  {
    public string DeviceToken { get; set; }
  }
}
