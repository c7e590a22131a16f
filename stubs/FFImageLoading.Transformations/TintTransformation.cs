// Stand-in for the FFImageLoading.Transformations package: the tint transformation.

using FFImageLoading.Work;

namespace FFImageLoading.Transformations
{
    /// <summary>
    /// Tints the image with a color given as "#AARRGGBB" or "#RRGGBB".
    /// </summary>
    public class TintTransformation : ITransformation
    {
        /// <summary>
        /// The tint color in hex.
        /// </summary>
        public string HexColor { get; set; }
    }
}
