/*
 * Builds one category tab that can show one of two looks. One is a rounded SGFrame button holding
 * a white circular icon badge and the category name; the other is a plain label above a small dot
 * indicator. Both looks stay children of this StackLayout, and only one is visible at a time.
 * Toggle, ActivateTabsWithButton and ActivateTabsWithIndicator switch between them and keep
 * _isScrollMode in step. Activate and Deactivate recolour both looks to mark the selected tab, and
 * a tap on either look raises OnCategoryButtonClick.
 */
using System;
using WelnoZa.Infrastructure.Helpers;
using WelnoZa.Services.DTOs;
using Xamarin.Forms;

namespace WelnoZa.CustomElements
{
    public class SGCategoryTabItem : StackLayout
    {
        /// <summary>
        /// The constructor does not set UID, CategoryId or CategoryName, so the caller fills them
        /// in. The name shown on screen comes from the categoryName argument.
        /// </summary>
        public Guid UID { get; set; }
        SGFrame _sgFrame;
        StackLayout _stacklayout;
        FlexLayout _flexlayout;
        Frame _frame;
        Label  _iconLabel;
        readonly Label _categoryLabel;

        StackLayout _scrollStackLayout;
        readonly Label _scrollLabel;
        BoxView _boxView;
        SDSimpleIndicator _indicator;

        /// <summary>
        /// True while the indicator look is shown. It starts false, which matches the constructor:
        /// the frame is left visible and the scroll layout hidden.
        /// </summary>
        bool _isScrollMode { get; set; }

        public int CategoryId { get; set; }
        public string CategoryName { get; set; }

        public event EventHandler OnCategoryButtonClick;

        public CategoryDTO CategoryData { get; set; }

        /// <summary>
        /// startColor and endColor only seed the frame's gradient, and Activate or Deactivate later
        /// overwrite them with fixed colours. The category DTO is only stored in CategoryData.
        /// </summary>
        public SGCategoryTabItem(int categoryId,
            string categoryName,
            string iconCode,
            Color startColor,
            Color endColor,
            CategoryDTO category)
        {
            CategoryData = category;

            _sgFrame = new SGFrame
            {
                HasShadow = false,
                HeightRequest = 44,
                TopRounded = true,
                BotRounded = true,
                Padding = 0,
                StartColor = startColor,
                EndColor = endColor,
                IsCategoryButton = true,
                MinimumWidthRequest = 50
            };

            // A frame tap and a tap on the indicator view both go through RaiseCategoryButtonClick,
            // so subscribers get one event whichever look is active.
            _sgFrame.Clicked += RaiseCategoryButtonClick;

             _stacklayout = new StackLayout
             { 
                 Padding = 0
             };

           

            _flexlayout = new FlexLayout
            {
                AlignContent = FlexAlignContent.SpaceEvenly,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                AlignItems = FlexAlignItems.Start,
                Padding = 0
            };
       
           // The frame is fixed at 24 by 24 with CornerRadius 12, half the side, so the white
           // badge draws as a circle behind the icon text.
           _frame = new Frame
           {
                HasShadow = false,
                CornerRadius = 12,
                Padding = 0,
                Margin = new Thickness(5,0,0,0),
                BackgroundColor = Color.White,
                HeightRequest = 24,
                WidthRequest = 24
            };

            _iconLabel = new Label
            {
                Text = iconCode,
                TextColor = Color.Black,
                FontAttributes = FontAttributes.Bold,
                FontSize = 16,
                VerticalOptions = LayoutOptions.Center,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center
            };

            // iconCode is shown in the Font Awesome font, which each platform names differently:
            // iOS by family name, Android by asset file plus family after '#'. On any other
            // platform the label keeps its default font.
            if (Device.RuntimePlatform == Device.iOS)
            {
                _iconLabel.FontFamily = "Font Awesome 5 Free";
            }
            else if(Device.RuntimePlatform == Device.Android)
            {
                _iconLabel.FontFamily = "fa_Solid_900.otf#Font Awesome 5 Free";
            }

            _categoryLabel = new Label
            {
                Margin = new Thickness(5, 0, 5, 0),
                Text = categoryName,
                HorizontalTextAlignment = TextAlignment.Start,
                TextColor = Color.White
            };

            _frame.Content = _iconLabel;

            _flexlayout.Children.Add(_frame);
            _flexlayout.Children.Add(_categoryLabel);

            _stacklayout.Children.Add(_flexlayout);

            _sgFrame.Content = _stacklayout;


            // The indicator look has no SGFrame, so this recognizer on its layout is what makes a
            // tap there raise the event.
            var tap = new TapGestureRecognizer();
            tap.Tapped += (s, e) => {
                RaiseCategoryButtonClick(this, null);
            };
        _scrollStackLayout = new StackLayout
            {
                IsVisible = false,
                HorizontalOptions = LayoutOptions.FillAndExpand

        };
            _scrollStackLayout.GestureRecognizers.Add(tap);

            _scrollLabel = new Label
            {
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                Text = categoryName,
                TextColor = Color.White,
                Margin = new Thickness(35,0,0,0)
            };


            _boxView = new BoxView
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 8,
                HeightRequest = 8,
                CornerRadius = 4,
                BackgroundColor = ColorsHelper.Blue59,
                Opacity = 0,
                Margin = new Thickness(35, 0, 0, 0),
            };

            // 8 by 8 with CornerRadius 4 gives a round dot. Opacity 0 keeps it invisible while it
            // still takes its space, so the label does not shift when Activate raises the opacity
            // to 1.
            _indicator = new SDSimpleIndicator
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 8,
                HeightRequest = 8,
                CornerRadius = 4,
                BackgroundColor = ColorsHelper.Blue59,
                Opacity = 0,
                Margin = new Thickness(35, 0, 0, 0),
                IsVisible = true
            };


            _scrollStackLayout.Children.Add(_scrollLabel);
            _scrollStackLayout.Children.Add(_indicator);

            this.Children.Add(_sgFrame);
            this.Children.Add(_scrollStackLayout);

            this.Padding = 0;
            this.VerticalOptions = LayoutOptions.Center;
        }

        /// <summary>
        /// Passes this tab as sender and null EventArgs, whatever the original sender was, so
        /// handlers can cast sender to SGCategoryTabItem. Nothing happens when there are no
        /// subscribers.
        /// </summary>
        void RaiseCategoryButtonClick(object sender, EventArgs e)
        {
            if (OnCategoryButtonClick != null)
                OnCategoryButtonClick.Invoke(this, null);
        }

        /// <summary>
        /// Marks the tab as selected in both looks at once: a blue gradient and a blue icon on a
        /// white badge for the button, and full opacity for the dot. The state therefore carries
        /// over when the mode is toggled.
        /// </summary>
        public void Activate()
        {
         
            _sgFrame.StartColor = ColorsHelper.Blue59;
            _sgFrame.EndColor = ColorsHelper.Blue5C;

            _iconLabel.TextColor = ColorsHelper.Blue5C;
            _frame.BackgroundColor = Color.White;
            _boxView.Opacity = 1;

            _indicator.IsVisible = true;
            _indicator.Opacity = 1;
        }

        /// <summary>
        /// Sets a grey frame, a white icon on a light grey badge and a transparent dot. The
        /// indicator's IsVisible is left as it is, so only its opacity hides it.
        /// </summary>
        public void Deactivate()
        {
            _sgFrame.StartColor = ColorsHelper.DarkGrey;
            _sgFrame.EndColor = ColorsHelper.DarkGrey;

            _iconLabel.TextColor = Color.White;
            _frame.BackgroundColor = ColorsHelper.LightGrey;
            _boxView.Opacity = 0;

            _indicator.Opacity = 0;
        }

        /// <summary>
        /// Flips between the two looks. The flag and both IsVisible values change together, so they
        /// never disagree.
        /// </summary>
        public void Toggle()
        {
            if (_isScrollMode)
            {
                _isScrollMode = false;
                _scrollStackLayout.IsVisible = false;
                _sgFrame.IsVisible = true;
            }
            else
            {
                _isScrollMode = true;
                _scrollStackLayout.IsVisible = true;
                _sgFrame.IsVisible = false;
            }

        }

        /// <summary>
        /// Sets visibility and _isScrollMode, so a later Toggle flips from the shown mode.
        /// </summary>
        public void ActivateTabsWithButton()
        {
            _isScrollMode = false;
            _scrollStackLayout.IsVisible = false;
            _sgFrame.IsVisible = true;
        }

        /// <summary>
        /// Counterpart of ActivateTabsWithButton: it forces the indicator look and sets
        /// _isScrollMode to true.
        /// </summary>
        public void ActivateTabsWithIndicator()
        {
            _isScrollMode = true;
            _scrollStackLayout.IsVisible = true;
            _sgFrame.IsVisible = false;
        }
    }
}
