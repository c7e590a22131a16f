// Stand-in for the CarouselView.FormsPlugin package: the data of CarouselViewControl.Scrolled.

using System;

namespace CarouselView.FormsPlugin.Abstractions
{
    /// <summary>
    /// How far a CarouselViewControl has scrolled towards its new position.
    /// </summary>
    public class ScrolledEventArgs : EventArgs
    {
        /// <summary>
        /// The percentage scrolled, 100 when the scroll is complete.
        /// </summary>
        public double NewValue { get; set; }
    }
}
