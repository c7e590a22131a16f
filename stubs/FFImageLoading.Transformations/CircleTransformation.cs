// Stand-in for the FFImageLoading.Transformations package: the circle crop transformation.

using FFImageLoading.Work;

namespace FFImageLoading.Transformations
{
    /// <summary>
    /// Crops the image to a circle.
    /// </summary>
    public class CircleTransformation : ITransformation
    {
    }
}
