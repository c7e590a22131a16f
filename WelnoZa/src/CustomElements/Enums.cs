using WelnoZa.Core;
using WelnoZa.Infrastructure;
using Xamarin.Forms;

namespace WelnoZa.CustomElements
{
    /// <summary>
    /// Image alignment enum.
    /// </summary>
    public enum ImageAlignment
    {
        /// <summary>
        /// Which side of the element the image is placed on.
        /// </summary>
        Left,
        Right,
    }

    /// <summary>
    /// Error display enum.
    /// </summary>
    public enum ErrorDisplay
    {
        /// <summary>
        /// How a validation error is shown; None shows nothing.
        /// </summary>
        Underline,
        None,
    }


    /// <summary>
    /// Button type enum.
    /// </summary>
    public enum ButtonType
    {
        /// <summary>
        /// Explicit values start at 1, so default(ButtonType) matches no named member.
        /// </summary>
        ACTIVE = 1,
        CANCEL = 2,
        GENERIC = 3,
        Empty = 4
        
    }
}
