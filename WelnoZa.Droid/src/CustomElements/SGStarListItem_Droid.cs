/*
 * Empty class with a parameterless constructor and no other members.
 */
using Android.Content;

namespace WelnoZa.Droid.CustomElements
{
    class SGStarListItem_Droid
    {
        public SGStarListItem_Droid()
        {

        }
    }
}
