/*
 * Holds current, new and confirmation passwords; nothing here checks that they match.
 */
using WelnoZa.Core;

namespace WelnoZa.Services.DTOs
{
  public class ChangePasswordDTO
  {
    public string CurrentPassword { get; set; }
    public string NewPassword { get; set; }
    public string ConfirmNewPassword { get; set; }
  }
}
