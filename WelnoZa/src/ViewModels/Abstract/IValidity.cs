/*
 * Contract for objects exposing a settable IsValid flag.
 */
namespace WelnoZa.ViewModels.Abstract
{
    public interface IValidity
    {
        bool IsValid { get; set; }
    }
}
