using System;
using WelnoZa.CustomElements;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;

namespace WelnoZa.Droid.CustomElements
{
    /// <summary>
    /// Touch listener that treats a release over the trailing clear icon of an EditText as a tap on
    /// that icon and forwards it to the SGEntry.
    /// </summary>
    public class OnDrawableTouchListener : Java.Lang.Object, View.IOnTouchListener
    {
        SGEntry _entry;
        public OnDrawableTouchListener(SGEntry entry)
        {
            _entry = entry;
        }        

        public bool OnTouch(View v, MotionEvent e)
        {
            if ((v is EditText) && (e.Action == MotionEventActions.Up))
            {
                EditText et = (EditText)v;
                // Sets the end drawable on every release, so the icon is present before its bounds
                // are read below.
                et.SetCompoundDrawablesRelativeWithIntrinsicBounds(0, 0, Resource.Drawable.white_x_icon, 0);
                Drawable[] drawables = et.GetCompoundDrawables();
                Drawable endDrawable = drawables[2];
                if (endDrawable != null)
                {
                    int iconWidth = endDrawable.Bounds.Width();
                    int viewWidth = et.Width;
                    int iconStart = (viewWidth - iconWidth);
                    // The hit area is the last icon-width of the view. For example, with a width
                    // of 400 and an icon 48 wide, X within the view must be at least 352.
                    if (e.GetX() >= iconStart)
                    {
                        if (_entry != null)
                            _entry.ImageClicked();
                        // Returning true consumes the release. Returning false lets the EditText
                        // handle the touch as usual.
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
