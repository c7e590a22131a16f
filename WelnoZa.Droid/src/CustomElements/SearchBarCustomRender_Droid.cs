/*
 * Declares an internal class whose only member is an empty constructor.
 */
namespace WelnoZa.Droid.CustomElements
{
   internal class SearchBarCustomRender_Droid
    {
        public SearchBarCustomRender_Droid()
        {

        }
    }
}
