/*
 * Declares an internal, empty class with no members or behavior.
 */
namespace WelnoZa.ViewModels
{
    class SearchViewModel
    {
    }
}
