// Stand-in for the CarouselView.FormsPlugin package: CarouselViewControl, a pager that shows one item view at a time.

using System;
using System.Collections;
using System.Collections.Specialized;
using System.Windows.Input;
using Xamarin.Forms;

namespace CarouselView.FormsPlugin.Abstractions
{
    /// <summary>
    /// A carousel over ItemsSource, whose items are views. The item views are its children (so they are parented
    /// to it and their Navigation reaches the page); only the one at Position is visible. Setting Position raises
    /// Scrolled (the scroll completed), PositionSelected and PositionSelectedCommand.
    /// </summary>
    public class CarouselViewControl : Layout<View>
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(
            nameof(ItemsSource), typeof(IEnumerable), typeof(CarouselViewControl),
            propertyChanged: (bindable, oldValue, newValue) => ((CarouselViewControl)bindable).OnItemsSourceChanged((IEnumerable)oldValue, (IEnumerable)newValue));

        public static readonly BindableProperty PositionProperty = BindableProperty.Create(
            nameof(Position), typeof(int), typeof(CarouselViewControl), 0, BindingMode.TwoWay,
            propertyChanged: (bindable, oldValue, newValue) => ((CarouselViewControl)bindable).OnPositionChanged());

        public static readonly BindableProperty PositionSelectedCommandProperty = BindableProperty.Create(
            nameof(PositionSelectedCommand), typeof(ICommand), typeof(CarouselViewControl));

        public static readonly BindableProperty ShowArrowsProperty = BindableProperty.Create(
            nameof(ShowArrows), typeof(bool), typeof(CarouselViewControl), false);

        public static readonly BindableProperty ShowIndicatorsProperty = BindableProperty.Create(
            nameof(ShowIndicators), typeof(bool), typeof(CarouselViewControl), false);

        public static readonly BindableProperty OrientationProperty = BindableProperty.Create(
            nameof(Orientation), typeof(CarouselViewOrientation), typeof(CarouselViewControl), CarouselViewOrientation.Horizontal);

        public static readonly BindableProperty CurrentPageIndicatorTintColorProperty = BindableProperty.Create(
            nameof(CurrentPageIndicatorTintColor), typeof(Color), typeof(CarouselViewControl), Color.Default);

        /// <summary>
        /// Raised when the carousel has scrolled to a new position.
        /// </summary>
        public event EventHandler<ScrolledEventArgs> Scrolled;

        /// <summary>
        /// Raised when Position changes.
        /// </summary>
        public event EventHandler<PositionSelectedEventArgs> PositionSelected;

        /// <summary>
        /// The items shown, each a View.
        /// </summary>
        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        /// <summary>
        /// The index of the item shown.
        /// </summary>
        public int Position
        {
            get { return (int)GetValue(PositionProperty); }
            set { SetValue(PositionProperty, value); }
        }

        /// <summary>
        /// Executed with the PositionSelectedEventArgs when Position changes.
        /// </summary>
        public ICommand PositionSelectedCommand
        {
            get { return (ICommand)GetValue(PositionSelectedCommandProperty); }
            set { SetValue(PositionSelectedCommandProperty, value); }
        }

        /// <summary>
        /// Whether previous/next arrows are drawn.
        /// </summary>
        public bool ShowArrows
        {
            get { return (bool)GetValue(ShowArrowsProperty); }
            set { SetValue(ShowArrowsProperty, value); }
        }

        /// <summary>
        /// Whether the page dots are drawn.
        /// </summary>
        public bool ShowIndicators
        {
            get { return (bool)GetValue(ShowIndicatorsProperty); }
            set { SetValue(ShowIndicatorsProperty, value); }
        }

        /// <summary>
        /// The scroll direction.
        /// </summary>
        public CarouselViewOrientation Orientation
        {
            get { return (CarouselViewOrientation)GetValue(OrientationProperty); }
            set { SetValue(OrientationProperty, value); }
        }

        /// <summary>
        /// The color of the current page's dot.
        /// </summary>
        public Color CurrentPageIndicatorTintColor
        {
            get { return (Color)GetValue(CurrentPageIndicatorTintColorProperty); }
            set { SetValue(CurrentPageIndicatorTintColorProperty, value); }
        }

        protected override void LayoutChildren(double x, double y, double width, double height)
        {
            foreach (View child in Children)
            {
                if (child.IsVisible)
                {
                    LayoutChildIntoBoundingRegion(child, new Rectangle(x, y, width, height));
                }
            }
        }

        void OnItemsSourceChanged(IEnumerable oldItems, IEnumerable newItems)
        {
            if (oldItems is INotifyCollectionChanged oldObservable)
            {
                oldObservable.CollectionChanged -= OnItemsChanged;
            }
            if (newItems is INotifyCollectionChanged newObservable)
            {
                newObservable.CollectionChanged += OnItemsChanged;
            }
            BuildItemViews();
        }

        void OnItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            BuildItemViews();
        }

        // Makes the children the item views, in the order of ItemsSource.
        void BuildItemViews()
        {
            // Removed one by one so each view is unparented (Clear would not unparent them).
            while (Children.Count > 0)
            {
                Children.RemoveAt(Children.Count - 1);
            }
            if (ItemsSource == null)
            {
                return;
            }
            foreach (object item in ItemsSource)
            {
                if (!(item is View view))
                {
                    throw new InvalidOperationException("CarouselViewControl items must be views.");
                }
                Children.Add(view);
            }
            ShowSelectedItem();
        }

        void OnPositionChanged()
        {
            ShowSelectedItem();
            Scrolled?.Invoke(this, new ScrolledEventArgs { NewValue = 100 });
            var args = new PositionSelectedEventArgs { NewValue = Position };
            PositionSelected?.Invoke(this, args);
            if (PositionSelectedCommand != null && PositionSelectedCommand.CanExecute(args))
            {
                PositionSelectedCommand.Execute(args);
            }
        }

        void ShowSelectedItem()
        {
            for (int i = 0; i < Children.Count; i++)
            {
                Children[i].IsVisible = i == Position;
            }
        }
    }
}
