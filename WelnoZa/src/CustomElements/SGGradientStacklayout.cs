/*
 * A StackLayout holding gradient start and end colours and an IsDrawed flag. The colours default
 * to a translucent dark tone that runs to a solid dark hex colour.
 */
using Xamarin.Forms;

namespace WelnoZa.CustomElements
{
    public class SGGradientStacklayout : StackLayout
    {
        public Color StartColor { get; set; }
        public Color EndColor { get; set; }

        public bool IsDrawed { get; set; }

        public SGGradientStacklayout()
        {
            StartColor = Color.FromRgba(22, 24, 35,30);
            EndColor = Color.FromHex("#1d1d27");
        }
    }
}
