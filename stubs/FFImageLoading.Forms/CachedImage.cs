// Stand-in for the FFImageLoading.Forms package: CachedImage, an image view whose source is loaded when set.

using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using FFImageLoading.Work;
using Xamarin.Forms;

namespace FFImageLoading.Forms
{
    /// <summary>
    /// An Image that loads its Source as soon as it is set: a stream source is opened and read to its end
    /// (as the real loader does to decode it). Placeholders and transformations are kept as set.
    /// </summary>
    public class CachedImage : Image
    {
        public static readonly BindableProperty TransformationsProperty = BindableProperty.Create(
            nameof(Transformations), typeof(List<ITransformation>), typeof(CachedImage),
            defaultValueCreator: bindable => new List<ITransformation>());

        public static readonly BindableProperty LoadingPlaceholderProperty = BindableProperty.Create(
            nameof(LoadingPlaceholder), typeof(ImageSource), typeof(CachedImage));

        public static readonly BindableProperty ErrorPlaceholderProperty = BindableProperty.Create(
            nameof(ErrorPlaceholder), typeof(ImageSource), typeof(CachedImage));

        /// <summary>
        /// The transformations applied to the loaded image, in order.
        /// </summary>
        public List<ITransformation> Transformations
        {
            get { return (List<ITransformation>)GetValue(TransformationsProperty); }
            set { SetValue(TransformationsProperty, value); }
        }

        /// <summary>
        /// The image shown while the source loads.
        /// </summary>
        public ImageSource LoadingPlaceholder
        {
            get { return (ImageSource)GetValue(LoadingPlaceholderProperty); }
            set { SetValue(LoadingPlaceholderProperty, value); }
        }

        /// <summary>
        /// The image shown when the source fails to load.
        /// </summary>
        public ImageSource ErrorPlaceholder
        {
            get { return (ImageSource)GetValue(ErrorPlaceholderProperty); }
            set { SetValue(ErrorPlaceholderProperty, value); }
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == SourceProperty.PropertyName && Source is StreamImageSource streamSource)
            {
                Load(streamSource);
            }
        }

        // Opens the stream and reads it to its end, then closes it. A failing source leaves the image
        // unloaded (the real loader shows ErrorPlaceholder then) and does not crash the page.
        static void Load(StreamImageSource source)
        {
            if (source.Stream == null)
            {
                return;
            }
            try
            {
                using (Stream stream = source.Stream(CancellationToken.None).GetAwaiter().GetResult())
                {
                    if (stream != null)
                    {
                        stream.CopyTo(Stream.Null);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("CachedImage: the stream source could not be loaded: " + ex.Message);
            }
        }
    }
}
