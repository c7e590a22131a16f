// Stand-in for the CarouselView.FormsPlugin package: the data of CarouselViewControl.PositionSelected.

using System;

namespace CarouselView.FormsPlugin.Abstractions
{
    /// <summary>
    /// The position a CarouselViewControl moved to.
    /// </summary>
    public class PositionSelectedEventArgs : EventArgs
    {
        /// <summary>
        /// The new Position.
        /// </summary>
        public int NewValue { get; set; }
    }
}
