/*
 * Static palette of Xamarin.Forms colors, each parsed from a hex string by Color.FromHex. Every
 * member is an expression-bodied property, so each read parses its string again and returns a new
 * Color value. Nothing is cached, and because Color is a struct, callers cannot change the palette
 * through a value they receive.
 */
using Xamarin.Forms;
namespace WelnoZa.Infrastructure.Helpers
{
    public static class ColorsHelper
    {
        public static Color Blue59 => Color.FromHex("#5993FF");
        public static Color Blue5C => Color.FromHex("#5C42DE");
        public static Color RedF5 => Color.FromHex("#F566AD");
        public static Color RedFF => Color.FromHex("#FF7574");
        public static Color Lime3A => Color.FromHex("#3AF4C1");
        public static Color Lime1B => Color.FromHex("#1BE58D");
        public static Color Black => Color.FromHex("#979797");
        public static Color DarkGrey => Color.FromHex("#2F2F3C");
        public static Color LightGrey => Color.FromHex("#3B3B4C");
        public static Color Silver => Color.FromHex("#D8D8D8");
        public static Color White => Color.FromHex("#FFFFFF");
        public static Color Lime => Color.FromHex("#86E996");

        public static Color Yellow =>Color.FromHex("#F5CF1D");
        public static Color Magenta =>Color.FromHex("#F95862");

    }
}
