/*
 * Passes only for a string holding a non-whitespace character; null, blank and non-string values
 * all fail.
 */
namespace WelnoZa.Infrastructure.Validations
{
    public class IsNotNullOrEmptyRule<T> : IValidationRule<T>
    {
        public string ValidationMessage { get; set; }

        public bool Check(T value)
        {
            if(value == null) return false;

            return !string.IsNullOrWhiteSpace(value as string);
        }
    }
}
