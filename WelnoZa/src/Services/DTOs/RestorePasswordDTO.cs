/*
 * Carries only the email address for a password restore request.
 */
using WelnoZa.Core;

namespace WelnoZa.Services.DTOs
{
    public class RestorePasswordDTO
    {
        public string Email { get; set; }
    }
}
