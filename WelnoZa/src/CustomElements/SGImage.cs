/*
 * An Image subclass with no members of its own, so it behaves as a plain Image.
 */
using Xamarin.Forms;

namespace WelnoZa.CustomElements
{
    public class SGImage : Image
    {

        public SGImage()
        {
        }
    }
}
