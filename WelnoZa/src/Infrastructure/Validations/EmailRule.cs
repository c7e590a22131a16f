/*
 * Validation rule that checks a value against a simple email pattern.
 */
using System.Text.RegularExpressions;

namespace WelnoZa.Infrastructure.Validations
{
    public class EmailRule<T> : IValidationRule<T>
    {
        public string ValidationMessage { get; set; }
         

        public bool Check(T value)
        {
            Regex regex = new Regex(@"^([\w\.\-]+)@([\w\-]+)((\.(\w){2,3})+)$");
            string emailText = value as string;

            if (value == null)
            {
                return false;
            }
            return regex.Match(emailText).Success;
        }
    }
}
