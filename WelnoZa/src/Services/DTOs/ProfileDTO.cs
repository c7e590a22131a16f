/*
 * User profile fields: the registration data plus a blocked flag, a coin count, a photo as Base64
 * or URL, and the current currency.
 */
using WelnoZa.Core;

namespace WelnoZa.Services.DTOs
{
  public class ProfileDTO
  {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string PhoneNumber { get; set; }
        public string Password { get; set; }
        public string Country { get; set; }
        public int Sex { get; set; }
        public System.DateTime Birthday { get; set; }
        public System.Boolean IsBlocked { get; set; }
        /// <summary>
        /// Tick count kept next to Birthday; nothing here keeps the two in step.
        /// </summary>
        public System.Int64 BirthdayTicks { get; set; }
        public int CurrentCoints { get; set; }
        public string ProfilePhotoBase64 { get; set; }
        public string ProfilePhotoUrl { get; set; }
        public string CurrentCurrency { get; set; }
    }

}
