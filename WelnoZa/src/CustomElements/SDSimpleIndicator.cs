/*
 * A BoxView with a bindable CornerRadius that defaults to 0.0 and two fixed, read-only gradient
 * colours taken from ColorsHelper. SGCategoryTabItem uses it as the small dot shown in its
 * indicator look.
 */
using WelnoZa.Infrastructure.Helpers;
using Xamarin.Forms;

namespace WelnoZa.CustomElements
{
    public class SDSimpleIndicator : BoxView
    {
        /// <summary>
        /// Getter-only, so these colours cannot be changed per instance.
        /// </summary>
        public Color StartColor
        {
            get { return ColorsHelper.Blue59; }
           
        }

        public Color EndColor
        {
            get { return ColorsHelper.Blue5C; }

        }

        public static readonly BindableProperty CornerRadiusProperty =
            BindableProperty.Create("CornerRadius",
                typeof(double),
                typeof(SDSimpleIndicator),
                defaultValue: 0.0);

        public double CornerRadius
        {
            get => (double)GetValue(CornerRadiusProperty);
            set => SetValue(CornerRadiusProperty, value);
        }

        public SDSimpleIndicator()
        {
            
        }
    }
}
