/*
 * Validation error key constants plus an email format check based on a regular expression.
 */
using System.Text.RegularExpressions;

namespace WelnoZa.Infrastructure.Helpers
{
    public static class ValidationsHelper
    {
        public const string EMPTY_FILED = "VALIDATION_ERROR_EMPTY_FILED";
        public const string INCORRECT_DATA = "VALIDATION_ERROR_INCORRECT_DATA";
        public const string LENGHT_INVALID = "VALIDATION_ERROR_LENGHT_INVALID";
        public const string PASSWORD_NOT_MATCH = "VALIDATION_ERROR_PASSWORD_NOT_MATCH";

        public static bool IsEmailValid(string email)
        {
            return Regex.IsMatch(email, @"\A(?:[a-z0-9!#$%&'*+/=?^_`{|}~-]+(?:\.[a-z0-9!#$%&'*+/=?^_`{|}~-]+)*@(?:[a-z0-9](?:[a-z0-9-]*[a-z0-9])?\.)+[a-z0-9](?:[a-z0-9-]*[a-z0-9])?)\Z", RegexOptions.IgnoreCase);
        }


    }	
}
