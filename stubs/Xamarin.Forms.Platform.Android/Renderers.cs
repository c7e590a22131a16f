// Stand-in for the renderer side of Xamarin.Forms.Platform.Android: the base classes that the app's renderers
// derive from. No native view is built on this machine, so no renderer is created or run; they only compile.
using System;
using System.ComponentModel;
using Android.Content;

namespace Xamarin.Forms.Platform.Android
{
    /// <summary>The old and the new element of a renderer.</summary>
    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
    {
        public ElementChangedEventArgs(TElement oldElement, TElement newElement)
        {
            OldElement = oldElement;
            NewElement = newElement;
        }

        public TElement OldElement { get; }

        public TElement NewElement { get; }
    }

    /// <summary>Renders a VisualElement as a view group.</summary>
    public abstract class VisualElementRenderer<TElement> : global::Android.Views.ViewGroup where TElement : VisualElement
    {
        protected VisualElementRenderer(Context context) : base(context)
        {
        }

        public TElement Element { get; private set; }

        protected virtual void OnElementChanged(ElementChangedEventArgs<TElement> e)
        {
        }

        protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }
    }

    /// <summary>Renders a View with a native control.</summary>
    public abstract class ViewRenderer<TView, TNativeView> : VisualElementRenderer<TView> where TView : View where TNativeView : global::Android.Views.View
    {
        protected ViewRenderer(Context context) : base(context)
        {
        }

        public TNativeView Control { get; private set; }
    }

    /// <summary>Renders a Button.</summary>
    public class ButtonRenderer : ViewRenderer<Button, global::Android.Widget.Button>
    {
        public ButtonRenderer(Context context) : base(context)
        {
        }
    }

    /// <summary>Renders an Entry.</summary>
    public class EntryRenderer : ViewRenderer<Entry, FormsEditText>
    {
        public EntryRenderer(Context context) : base(context)
        {
        }
    }

    /// <summary>Renders an Editor.</summary>
    public class EditorRenderer : ViewRenderer<Editor, FormsEditText>
    {
        public EditorRenderer(Context context) : base(context)
        {
        }
    }

    /// <summary>Renders a SearchBar.</summary>
    public class SearchBarRenderer : ViewRenderer<SearchBar, global::Android.Widget.SearchView>
    {
        public SearchBarRenderer(Context context) : base(context)
        {
        }
    }

    /// <summary>Renders an Image.</summary>
    public class ImageRenderer : ViewRenderer<Image, global::Android.Widget.ImageView>
    {
        public ImageRenderer(Context context) : base(context)
        {
        }
    }

    /// <summary>Renders a Frame.</summary>
    public class FrameRenderer : VisualElementRenderer<Frame>
    {
        public FrameRenderer(Context context) : base(context)
        {
        }
    }

    /// <summary>The native text field of Entry and Editor.</summary>
    public class FormsEditText : global::Android.Widget.EditText
    {
        public FormsEditText(Context context) : base(context)
        {
        }
    }

    /// <summary>Converts Forms colours to Android colours.</summary>
    public static class ColorExtensions
    {
        public static global::Android.Graphics.Color ToAndroid(this Color self)
        {
            int a = (int)(255 * self.A);
            int r = (int)(255 * self.R);
            int g = (int)(255 * self.G);
            int b = (int)(255 * self.B);
            return new global::Android.Graphics.Color((a << 24) | (r << 16) | (g << 8) | b);
        }
    }
}
