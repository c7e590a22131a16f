/*
 * Builds one subcategory section of a star list: a title row with the subcategory name and a
 * translated "More" link, followed by a horizontal carousel with page indicators that shows the
 * stars two per page. All content is created once in the constructor from the list passed in, so
 * later changes to that list do not show. Tapping "More" raises ShowSubCategory with this block as
 * sender, and the public _subCategoryId and _subCategoryName let the handler tell which
 * subcategory it was.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using CarouselView.FormsPlugin.Abstractions;
using WelnoZa.Infrastructure.Helpers;
using WelnoZa.ViewModels;
using Xamarin.Forms;

namespace WelnoZa.CustomElements
{
    public class SGSubcategoryBlock : StackLayout
    {
        StackLayout _titleLayout { get; set; }
        Grid _titleContainer { get; set; }
        Label _subCategoryLabel { get; set; }

        Label _showMoreLabel { get; set; }

        List<StarViewModel> _stars { get; set; }

        CarouselViewControl _carousel { get; set; }
        ObservableCollection<SubcategoryStarsPair> _carouselContent { get; set; }
        public int _subCategoryId { get; set; }
        public string _subCategoryName { get; set; }
        public SGSubcategoryBlock(int subCategoryId, string subCategoryName, List<StarViewModel> stars)
        {
            Padding = 0;
            Margin = new Thickness(0,10,0,10);
            // The carousel takes 230 of this fixed 280, and the 20-high title row with its 20
            // bottom margin uses most of the rest.
            HeightRequest = 280;
            BackgroundColor = Color.Transparent;
            HorizontalOptions = LayoutOptions.FillAndExpand;

            _subCategoryId = subCategoryId;
            _subCategoryName = subCategoryName;
            _stars = stars;
            _carouselContent = new ObservableCollection<SubcategoryStarsPair>();
            BuildBlock();
        }
        void BuildBlock()
        {
            _titleLayout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(10, 0, 10, 0),
                Margin = new Thickness(0,0,0,20),
                HeightRequest = 20,
            };
            _titleContainer = new Grid();
            _subCategoryLabel = new Label
            {
                Text = _subCategoryName,
                TextColor = Color.White,
                FontSize = 20,
            };
            _showMoreLabel = new Label
            {
                Text = Core.TranslationManager.CurrentLanguageData.hetValueByKey("More"),
                TextColor = ColorsHelper.Lime,
                FontSize = 14,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                HorizontalTextAlignment = TextAlignment.End,
                VerticalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Center,
            };
            TapGestureRecognizer showMoreGR = new TapGestureRecognizer();
            showMoreGR.Tapped += (s, e) =>
            {
                if (this.ShowSubCategory != null)
                    this.ShowSubCategory(this, null);
            };
            _showMoreLabel.GestureRecognizers.Add(showMoreGR);

            // Name in column 0 and link in column 1 of the same row, so the link sits at the right
            // end.
            _titleContainer.Children.Add(_subCategoryLabel, 0, 0);
            _titleContainer.Children.Add(_showMoreLabel, 1, 0);
            _titleLayout.Children.Add(_titleContainer);

            this.Children.Add(_titleLayout);

            // Pages are filled into _carouselContent before the carousel is created with that
            // collection as its ItemsSource.
            BuildCarousel();

            InitCarousel();
        }

        public event EventHandler ShowSubCategory;

        void InitCarousel()
        {
            _carousel = new CarouselViewControl
            {
                ItemsSource = _carouselContent,
                ShowArrows = false,
                ShowIndicators = true,
                Orientation = CarouselViewOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HeightRequest = 230,
                CurrentPageIndicatorTintColor = ColorsHelper.Blue59
            };

            this.Children.Add(_carousel);
        }
        /// <summary>
        /// Pairs stars into pages in list order: an empty list gives no pages, a single star gives
        /// one page with no right star, and five stars give (1,2), (3,4), (5, none).
        /// </summary>
        void BuildCarousel()
        {
            int counter = 1;
            StarViewModel tempLeftStar = null;

            foreach (StarViewModel star in _stars)
            {
                // Compares against the last position, so this branch runs once, for the final
                // star.
                if (_stars.IndexOf(star) == _stars.Count - 1)
                {
                    // The last star goes on the right of an unpaired star before it, or alone on the
                    // left, so with 3 stars the last page is (3, none) and with 4 it is (3, 4).
                    var starParir = new SubcategoryStarsPair(new StarsContainer() { LeftStar = tempLeftStar ?? star, RightStar = tempLeftStar != null ? star : null });
                    _carouselContent.Add(starParir);
                    continue;
                }
                // counter 1 means no star is waiting, so this star is held as the left half of the
                // next page.
                if (counter == 1)
                {
                    tempLeftStar = star;
                    counter = 2;
                }
                else
                {
                    // The second star of a pair completes a page, and the state resets to waiting
                    // for a new left star.
                    var starParir = new SubcategoryStarsPair(new StarsContainer() { LeftStar = tempLeftStar, RightStar = star });
                    _carouselContent.Add(starParir);
                    counter = 1;
                    tempLeftStar = null;
                }
            }
        }
    }
}
