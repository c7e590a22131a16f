/*
 * Generic rule contract: Check tests a value, and ValidationMessage holds the text for a failure.
 */
namespace WelnoZa.Infrastructure.Validations
{
    public interface IValidationRule<T>
    {
        string ValidationMessage { get; set; }

        bool Check(T value);
    }
}
