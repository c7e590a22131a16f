// Stand-in for Mono.Android's Android.Views and Android.Widget: views keep the few values set on them and draw
// nothing, for there is no screen.
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace Android.Views
{
    /// <summary>A view; nothing is drawn.</summary>
    public class View : Java.Lang.Object
    {
        public View(Context context)
        {
            Context = context;
        }

        /// <summary>No tap comes from a native view here, so handlers are not kept.</summary>
        public event EventHandler Click
        {
            add
            {
            }
            remove
            {
            }
        }

        public Context Context { get; }

        public Android.Content.Res.Resources Resources
        {
            get { return Context?.Resources; }
        }

        /// <summary>
        /// Width and Height stay 0 here because no layout runs; on Android they hold the view's
        /// laid-out size.
        /// </summary>
        public int Width { get; }

        public int Height { get; }

        public float Elevation { get; set; }

        public Drawable Background { get; set; }

        public void SetBackgroundResource(int resid)
        {
        }

        public void SetBackgroundColor(Color color)
        {
        }

        public void SetWillNotDraw(bool willNotDraw)
        {
        }

        public void Invalidate()
        {
        }

        public void PostInvalidate()
        {
        }

        /// <summary>
        /// This stub leaves outRect unchanged, while Android fills it with the view's drawing
        /// bounds.
        /// </summary>
        public void GetDrawingRect(Rect outRect)
        {
        }

        public virtual void Draw(Canvas canvas)
        {
        }

        /// <summary>
        /// FindViewById always gives null in this stub, unlike Android, which returns the view with
        /// that id when there is one.
        /// </summary>
        public View FindViewById(int id)
        {
            return null;
        }

        public void SetOnTouchListener(IOnTouchListener l)
        {
        }

        /// <summary>Receives touches.</summary>
        public interface IOnTouchListener
        {
            bool OnTouch(View v, MotionEvent e);
        }
    }

    /// <summary>A view holding other views.</summary>
    public class ViewGroup : View
    {
        public ViewGroup(Context context) : base(context)
        {
        }

        protected virtual void DispatchDraw(Canvas canvas)
        {
        }
    }

    /// <summary>A touch.</summary>
    public class MotionEvent : Java.Lang.Object
    {
        public MotionEventActions Action { get; }

        public float RawX { get; }

        /// <summary>X within the view that was touched.</summary>
        public float GetX()
        {
            return 0;
        }
    }

    /// <summary>The kind of a touch.</summary>
    public enum MotionEventActions
    {
        Down = 0,
        Up = 1
    }
}

namespace Android.Widget
{
    /// <summary>Shows text.</summary>
    public class TextView : Android.Views.View
    {
        public TextView(Context context) : base(context)
        {
        }

        public int CompoundDrawablePadding { get; set; }

        public string Error { get; set; }

        public void SetCompoundDrawablesRelativeWithIntrinsicBounds(int start, int top, int end, int bottom)
        {
        }

        public void SetCompoundDrawablesRelativeWithIntrinsicBounds(Drawable start, Drawable top, Drawable end, Drawable bottom)
        {
        }

        public void SetTextCursorDrawable(int drawable)
        {
        }

        /// <summary>
        /// Gives four nulls whatever was set, where Android returns the drawables set on the view.
        /// </summary>
        public Drawable[] GetCompoundDrawables()
        {
            return new Drawable[4];
        }
    }

    /// <summary>Editable text.</summary>
    public class EditText : TextView
    {
        public EditText(Context context) : base(context)
        {
        }
    }

    /// <summary>A button.</summary>
    public class Button : TextView
    {
        public Button(Context context) : base(context)
        {
        }
    }

    /// <summary>Shows an image.</summary>
    public class ImageView : Android.Views.View
    {
        public ImageView(Context context) : base(context)
        {
        }

        public void SetImageResource(int resId)
        {
        }
    }

    /// <summary>A search field.</summary>
    public class SearchView : Android.Views.ViewGroup
    {
        public SearchView(Context context) : base(context)
        {
        }

        public bool Iconified { get; set; }

        public void SetIconifiedByDefault(bool iconified)
        {
        }
    }
}
