/*
 * Frame used as a category button: a tap raises Clicked with the button as sender, and
 * StarsCategoryId tells handlers which category the button stands for. StartColor and EndColor
 * form a bindable colour pair, and Toggle switches it between an active and an inactive scheme.
 */
using System;
using Xamarin.Forms;

namespace WelnoZa.CustomElements
{
    public class StarsCategoryButton : Frame
    {
        /// <summary>
        /// Starts false, so the first Toggle selects the active colours.
        /// </summary>
        bool isActive { get; set; }
        public StarsCategoryButton()
        {
            TapGestureRecognizer tapGestureRecognizer = new TapGestureRecognizer(OnTap);
            this.GestureRecognizers.Add(tapGestureRecognizer);
        }

        public event EventHandler Clicked;

        private void OnTap(View arg1, object arg2)
        {
            if (this.Clicked != null)
                this.Clicked(this, null);
        }

        public int StarsCategoryId { get; set; }

        /// <summary>
        /// Defaults to red and lime, but these defaults hold only until the first Toggle; the
        /// inactive scheme is red and blue, so toggling twice does not bring lime back.
        /// </summary>
        public readonly BindableProperty StartColorProperty =
            BindableProperty.Create(
                propertyName: "StartColor",
                returnType: typeof(Color),
                declaringType: typeof(StarsCategoryButton),
                defaultValue: Color.Red,
                defaultBindingMode: BindingMode.OneWay);
        public Color StartColor
        {
            get { return (Color)GetValue(StartColorProperty); }
            set { base.SetValue(StartColorProperty, value); }
        }

        public readonly BindableProperty EndColorProperty =
                    BindableProperty.Create(
                        propertyName: "EndColor",
                        returnType: typeof(Color),
                        declaringType: typeof(StarsCategoryButton),
                        defaultValue: Color.Lime,
                        defaultBindingMode: BindingMode.OneWay);
        public Color EndColor
        {
            get { return (Color)GetValue(EndColorProperty); }
            set { base.SetValue(EndColorProperty, value); }
        }

        public void Toggle()
        {
            this.isActive = !this.isActive;
            ChangeColor();
        }
        /// <summary>
        /// Active is yellow to brown and inactive is red to blue; setting both properties raises
        /// property changes for any bindings on them.
        /// </summary>
        private void ChangeColor()
        {
            if (this.isActive)
            {
                this.StartColor = Color.Yellow;
                this.EndColor = Color.Brown;
            }
            else
            {
                this.StartColor = Color.Red;
                this.EndColor = Color.Blue;
            }
        }
    }
}
