/*
 * Tab header made of a title label with a small round dot beneath it. Activate shows the title at
 * full opacity with the dot visible, and Deactivate dims the title to 0.6 and fades the dot out.
 * StatusValue is a plain number that callers can tag the tab with.
 */
using Xamarin.Forms;

namespace WelnoZa.CustomElements
{
    public class TabWithIndicator : StackLayout
    {
        Label TitleLabel { get; set; }
        SDSimpleIndicator Indicator { get; set; }
        public int StatusValue { get; set; }
        public TabWithIndicator()
        {
            Padding = 0;

            TitleLabel = new Label();
            // Binding to the control itself keeps the label text equal to Title whenever Title
            // changes.
            TitleLabel.SetBinding(Label.TextProperty, new Binding("Title", source: this));
            TitleLabel.TextColor = Color.White;
            TitleLabel.FontSize = 16;

            Indicator = new SDSimpleIndicator();
            Indicator.IsVisible = true;
            Indicator.HeightRequest = 8;
            Indicator.WidthRequest = 8;
            // Half of the 8-unit size, which makes the dot a circle.
            Indicator.CornerRadius = 4;
            Indicator.BackgroundColor = Color.Transparent;
            Indicator.HorizontalOptions = LayoutOptions.Center;
            Indicator.VerticalOptions = LayoutOptions.Center;
            // Hidden by opacity rather than IsVisible, so the dot keeps its space and the title
            // does not shift between states.
            Indicator.Opacity = 0;

            this.Children.Add(TitleLabel);
            this.Children.Add(Indicator);
        }

        public void Activate()
        {
            this.TitleLabel.Opacity = 1;
            // IsVisible is set as well, so a dot hidden through IsVisible becomes visible again.
            this.Indicator.IsVisible = true;
            this.Indicator.Opacity = 1;
        }

        public void Deactivate()
        {
            this.TitleLabel.Opacity = 0.6;
            this.Indicator.Opacity = 0;
        }

        public void Toggle()
        {

        }

        public static readonly BindableProperty TitleProperty =
            BindableProperty.Create(
                propertyName: "Title",
                returnType: typeof(string),
                declaringType: typeof(TabWithIndicator),
                defaultValue: null,
                defaultBindingMode: BindingMode.OneWay);
        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }
    }
}
