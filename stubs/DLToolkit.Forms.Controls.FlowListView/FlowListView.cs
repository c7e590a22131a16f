// Stand-in for the DLToolkit.Forms.Controls.FlowListView package: FlowListView, a ListView that builds one view per item.

using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows.Input;
using Xamarin.Forms;

namespace DLToolkit.Forms.Controls
{
    /// <summary>
    /// A ListView over FlowItemsSource that builds one view per item from FlowColumnTemplate (BindingContext = the
    /// item) and raises FlowItemAppearing for each view it builds. Each view is parented to the list, so its
    /// Navigation reaches the page, and is shown as the View of one row (a ViewCell) of the underlying ListView.
    /// Tapping a view sets FlowLastTappedItem and executes FlowItemTappedCommand with the item.
    /// </summary>
    public class FlowListView : ListView
    {
        public static readonly BindableProperty FlowItemsSourceProperty = BindableProperty.Create(
            nameof(FlowItemsSource), typeof(IList), typeof(FlowListView),
            propertyChanged: (bindable, oldValue, newValue) => ((FlowListView)bindable).OnFlowItemsSourceChanged((IList)oldValue, (IList)newValue));

        public static readonly BindableProperty FlowColumnTemplateProperty = BindableProperty.Create(
            nameof(FlowColumnTemplate), typeof(DataTemplate), typeof(FlowListView),
            propertyChanged: (bindable, oldValue, newValue) => ((FlowListView)bindable).Rebuild());

        public static readonly BindableProperty FlowItemTappedCommandProperty = BindableProperty.Create(
            nameof(FlowItemTappedCommand), typeof(ICommand), typeof(FlowListView));

        public static readonly BindableProperty FlowLastTappedItemProperty = BindableProperty.Create(
            nameof(FlowLastTappedItem), typeof(object), typeof(FlowListView), null, BindingMode.TwoWay);

        public static readonly BindableProperty FlowColumnMinWidthProperty = BindableProperty.Create(
            nameof(FlowColumnMinWidth), typeof(double), typeof(FlowListView), 0d);

        // The built views, in item order; also the underlying ListView's ItemsSource (one row each).
        readonly ObservableCollection<View> _itemViews = new ObservableCollection<View>();

        /// <summary>
        /// Raised for each item whose view is built, with the item and its index.
        /// </summary>
        public event EventHandler<ItemVisibilityEventArgs> FlowItemAppearing;

        /// <summary>
        /// Creates an empty list.
        /// </summary>
        public FlowListView()
        {
            ItemTemplate = new DataTemplate(() => new FlowRowCell(this));
            ItemsSource = _itemViews;
        }

        /// <summary>
        /// The items; when it is an INotifyCollectionChanged, added items get their views.
        /// </summary>
        public IList FlowItemsSource
        {
            get { return (IList)GetValue(FlowItemsSourceProperty); }
            set { SetValue(FlowItemsSourceProperty, value); }
        }

        /// <summary>
        /// The template of one item's view.
        /// </summary>
        public DataTemplate FlowColumnTemplate
        {
            get { return (DataTemplate)GetValue(FlowColumnTemplateProperty); }
            set { SetValue(FlowColumnTemplateProperty, value); }
        }

        /// <summary>
        /// Executed with the tapped item.
        /// </summary>
        public ICommand FlowItemTappedCommand
        {
            get { return (ICommand)GetValue(FlowItemTappedCommandProperty); }
            set { SetValue(FlowItemTappedCommandProperty, value); }
        }

        /// <summary>
        /// The item tapped last.
        /// </summary>
        public object FlowLastTappedItem
        {
            get { return GetValue(FlowLastTappedItemProperty); }
            set { SetValue(FlowLastTappedItemProperty, value); }
        }

        /// <summary>
        /// The narrowest a column may be (kept only: this list shows one item per row).
        /// </summary>
        public double FlowColumnMinWidth
        {
            get { return (double)GetValue(FlowColumnMinWidthProperty); }
            set { SetValue(FlowColumnMinWidthProperty, value); }
        }

        /// <summary>
        /// Called once at start-up; there is nothing to set up.
        /// </summary>
        public static void Init()
        {
        }

        void OnFlowItemsSourceChanged(IList oldItems, IList newItems)
        {
            if (oldItems is INotifyCollectionChanged oldObservable)
            {
                oldObservable.CollectionChanged -= OnFlowItemsChanged;
            }
            if (newItems is INotifyCollectionChanged newObservable)
            {
                newObservable.CollectionChanged += OnFlowItemsChanged;
            }
            Rebuild();
        }

        void OnFlowItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add && e.NewItems != null)
            {
                int start = e.NewStartingIndex < 0 ? _itemViews.Count : e.NewStartingIndex;
                for (int i = 0; i < e.NewItems.Count; i++)
                {
                    AddItemView(start + i, e.NewItems[i]);
                }
            }
            else
            {
                Rebuild();
            }
        }

        // Drops every view and builds one per item again.
        void Rebuild()
        {
            while (_itemViews.Count > 0)
            {
                int index = _itemViews.Count - 1;
                View view = _itemViews[index];
                _itemViews.RemoveAt(index);
                OnChildRemoved(view, index);
            }
            if (FlowItemsSource == null || FlowColumnTemplate == null)
            {
                return;
            }
            for (int i = 0; i < FlowItemsSource.Count; i++)
            {
                AddItemView(i, FlowItemsSource[i]);
            }
        }

        void AddItemView(int index, object item)
        {
            if (FlowColumnTemplate == null)
            {
                return;
            }
            var view = (View)FlowColumnTemplate.CreateContent();
            view.BindingContext = item;
            var tap = new TapGestureRecognizer();
            tap.Tapped += (sender, e) => PerformTap(item);
            view.GestureRecognizers.Add(tap);
            OnChildAdded(view);
            _itemViews.Insert(index, view);
            FlowItemAppearing?.Invoke(this, new ItemVisibilityEventArgs(item, index));
        }

        void PerformTap(object item)
        {
            FlowLastTappedItem = item;
            ICommand command = FlowItemTappedCommand;
            if (command != null && command.CanExecute(item))
            {
                command.Execute(item);
            }
        }

        // One row of the underlying ListView: shows an item view, which stays parented to the list (a cell is
        // not a navigable element, so a view parented to it would lose the page's Navigation).
        class FlowRowCell : ViewCell
        {
            readonly FlowListView _list;

            public FlowRowCell(FlowListView list)
            {
                _list = list;
            }

            protected override void OnBindingContextChanged()
            {
                base.OnBindingContextChanged();
                var view = BindingContext as View;
                View = view;
                if (view != null)
                {
                    view.Parent = _list;
                }
            }
        }
    }
}
