/*
 * Tappable layout for one star entry. Every tap raises Tap with the item itself as sender and null
 * event args, and the bindable StarId, which defaults to -1, tells a handler which star was
 * tapped.
 */
using System;
using Xamarin.Forms;

namespace WelnoZa.CustomElements
{
    public class SGStarListItem : StackLayout
    {
        public SGStarListItem()
        {
            var tapGestureRecognizer = new TapGestureRecognizer();
            tapGestureRecognizer.Tapped += (s, e) =>
            {
                // Checked when the tap happens, so handlers attached after construction are still
                // called.
                if (this.Tap != null)
                    this.Tap(this, null);
            };
            GestureRecognizers.Add(tapGestureRecognizer);
        }
        public static readonly BindableProperty StarIdProperty =
                    BindableProperty.Create(
                        propertyName: "StarId",
                        returnType: typeof(int),
                        declaringType: typeof(SGStarListItem),
                        defaultValue: -1,
                        defaultBindingMode: BindingMode.OneWay);
        public int StarId
        {
            get { return (int)GetValue(StarIdProperty); }
            set { SetValue(StarIdProperty, value); }
        }
        public event System.EventHandler Tap;
    }
}
