// Stand-in for the FFImageLoading package: the transformation contract that CachedImage.Transformations holds.

namespace FFImageLoading.Work
{
    /// <summary>
    /// A transformation applied to a loaded image (a circle crop, a tint...). Here it only marks the type.
    /// </summary>
    public interface ITransformation
    {
    }
}
