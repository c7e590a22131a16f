// Stand-in for the CarouselView.FormsPlugin package: the carousel's scroll direction.

namespace CarouselView.FormsPlugin.Abstractions
{
    /// <summary>
    /// The direction in which a CarouselViewControl scrolls.
    /// </summary>
    public enum CarouselViewOrientation
    {
        Horizontal,
        Vertical
    }
}
