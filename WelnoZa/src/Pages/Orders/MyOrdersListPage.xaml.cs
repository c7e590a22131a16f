/*
 * Shows the orders returned by the API as a list filtered by status, with four tabs and horizontal
 * swipes to change the filter. The constructor wires up the tabs, binds the list view to
 * filteredOrders and starts loading on a background task. LoadOrders fills _orders and copies the
 * matching entries into filteredOrders. Every filter change, from a tab tap or a swipe, sets
 * filterStatus; then RefreshTabs highlights the matching tab and DisplayOrderByFilter rebuilds
 * filteredOrders from _orders.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using WelnoZa.Core;
using WelnoZa.CustomElements;
using WelnoZa.Models;
using TranslationManager = WelnoZa.Core.TranslationManager;
using WelnoZa.Services;
using WelnoZa.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using WelnoZa.Infrastructure.Behaviors;

namespace WelnoZa.Pages.Orders
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyOrdersListPage : ContentPage
    {
        
        /// <summary>
        /// Every order from the last load; filters read from here, so switching tabs needs no new
        /// request.
        /// </summary>
        ObservableCollection<OrderViewModel> _orders;
        /// <summary>
        /// Orders matching filterStatus. It is the list's ItemsSource, so it is cleared and
        /// refilled in place rather than replaced.
        /// </summary>
        ObservableCollection<OrderViewModel> filteredOrders;
        private List<TabWithIndicator> tabs { get; set; }
        /// <summary>
        /// Current filter: ALL shows every order, and any other value matches OrderViewModel.Status
        /// by its integer value.
        /// </summary>
        private eOrderStatus filterStatus { get; set; }

        public MyOrdersListPage()
        {
            InitializeComponent();

            tabs = new List<TabWithIndicator>();
            tabs.Add(allTab);
            tabs.Add(completedTab);
            tabs.Add(inProcessTab);
            tabs.Add(paymentTab);

            // Only the All tab starts active, matching the ALL filter set below.
            completedTab.Deactivate();
            inProcessTab.Deactivate();
            paymentTab.Deactivate();
            allTab.Activate();

            filterStatus = eOrderStatus.ALL;
            NavigationPage.SetBackButtonTitle(this, string.Empty);
            NavigationPage.SetHasBackButton(this, false);
            NavigationPage.SetHasNavigationBar(this, true);
            PageBehaviorManager.SetNavigationStyle(Color.FromHex("22222D"), Color.White);
            this.Title = TranslationManager.CurrentLanguageData.hetValueByKey("MyOrders");
            _orders = new ObservableCollection<OrderViewModel>();
            filteredOrders = new ObservableCollection<OrderViewModel>();
            orders.ItemsSource = filteredOrders;
            orders.ItemSelected += OpenOrderDetails;

            // Loading runs off the UI thread so the constructor returns at once; LoadOrders posts
            // its collection changes back to the main thread.
            System.Threading.Tasks.Task.Run(() => { LoadOrders(); });
            
            PageBehaviorManager.SetNavigationStyle(Color.FromHex("#1d1d27"), Color.White);
        }

        /// <summary>
        /// With no internet, only an alert is shown and both lists keep their contents; otherwise
        /// both are rebuilt from the response.
        /// </summary>
        private async void LoadOrders()
        {
            if (Connectivity.NetworkAccess != Xamarin.Essentials.NetworkAccess.Internet)
            {
                Device.BeginInvokeOnMainThread(() => {
                    DisplayAlert(TranslationManager.CurrentLanguageData.hetValueByKey("INTERNET_ACCESS"),
                                TranslationManager.CurrentLanguageData.hetValueByKey("NO_INTERNET_ACCESS"),
                                TranslationManager.CurrentLanguageData.hetValueByKey("OK"));
                });
            }

            else
            {
                var userOrders = await WelnoZaAPI.GetOrders();

                Device.BeginInvokeOnMainThread(() => {
                    // Both collections are cleared before refilling, so repeated loads do not
                    // duplicate entries.
                    _orders.Clear();
                    filteredOrders.Clear();

                    foreach (OrderViewModel orderViewModel in userOrders)
                    {
                        _orders.Add(orderViewModel);

                        // The filter is read at fill time, so a tab chosen while loading still
                        // applies. For example, with IN_PROCCESS selected, only orders whose
                        // Status equals (int)eOrderStatus.IN_PROCCESS are shown.
                        if (filterStatus == eOrderStatus.ALL || orderViewModel.Status == (int)filterStatus)
                        {
                            filteredOrders.Add(orderViewModel);
                        }
                    }
                });
            }
        }

        private void OpenOrderDetails(object sender, SelectedItemChangedEventArgs e)
        {
            // Setting SelectedItem to null below raises ItemSelected again with a null item; this
            // check ends that second call.
            if (e.SelectedItem == null)
            {
                return;
            }

            var listView = sender as ListView;

            if (listView != null)
            {
                // Clearing the selection lets the same row be tapped again to reopen its details.
                listView.SelectedItem = null;
            }

            OrderDerailsPage orderDetailsPage = new OrderDerailsPage((e.SelectedItem as OrderViewModel).GetDetailsViewModel());
            Navigation.PushAsync(orderDetailsPage);
        }

        private void DisplayOrderByFilter()
        {
            // Posted to the main thread because filteredOrders is bound to the list view.
            Device.BeginInvokeOnMainThread(() => {

                filteredOrders.Clear();

                if (filterStatus != eOrderStatus.ALL)
                {
                    foreach (OrderViewModel orderViewModel in _orders.Where(i => i.Status == (int)filterStatus))
                    {
                        filteredOrders.Add(orderViewModel);
                    }
                }
                else
                {
                    foreach (OrderViewModel orderViewModel in _orders)
                    {
                        filteredOrders.Add(orderViewModel);
                    }
                }
            });
        }

        private void SwitchView(object sender, EventArgs e)
        {
            var button = (TabWithIndicator)sender;

            if (button == null)
            {
                return;
            }

            // The tapped tab's StatusValue becomes the new filter.
            filterStatus = (eOrderStatus)button.StatusValue;
            RefreshTabs();
            DisplayOrderByFilter();
        }

        private void RefreshTabs()
        {
            foreach (TabWithIndicator tab in tabs)
            {
                // Only the tab whose StatusValue equals the filter ends up active; all others are
                // deactivated.
                if (tab.StatusValue != (int)filterStatus)
                {
                    tab.Deactivate();
                }
                else
                {
                    tab.Activate();
                }
            }
        }

        /// <summary>
        /// Pops this page with animation.
        /// </summary>
        private void Back(object sender, EventArgs e)
        {
            Navigation.PopAsync(true);
        }

        /// <summary>
        /// A right swipe moves the filter one tab left in the order ALL, COMPLETED, IN_PROCCESS,
        /// WAITING_PAYMENT_CONFIRMATION, and does nothing at ALL. For example, from IN_PROCCESS it
        /// selects COMPLETED and scrolls the tab strip 45 units left.
        /// </summary>
        private void RightChangeCategory(object sender, SwipedEventArgs e)
        {
            if (e.Direction == SwipeDirection.Right)
            {
                if (filterStatus == eOrderStatus.ALL)
                    return;

                switch (filterStatus)
                {
                    case eOrderStatus.COMPLETED:
                        filterStatus = eOrderStatus.ALL;
                        break;
                    case eOrderStatus.IN_PROCCESS:
                        filterStatus = eOrderStatus.COMPLETED;
                        break;
                    case eOrderStatus.WAITING_PAYMENT_CONFIRMATION:
                        filterStatus = eOrderStatus.IN_PROCCESS;
                        break;
                } 
               
                // The 45-unit scroll brings the newly active tab into view; it is not awaited, so
                // the tabs and list update while it animates.
                tabsScroll.ScrollToAsync(tabsScroll.ScrollX - 45, tabsScroll.ScrollY, true);
                RefreshTabs();
                DisplayOrderByFilter();
            }
        }

        /// <summary>
        /// Mirror of RightChangeCategory: a left swipe moves the filter one tab right and does
        /// nothing at WAITING_PAYMENT_CONFIRMATION.
        /// </summary>
        private void LeftChangeCategory(object sender, SwipedEventArgs e)
        {
            if (e.Direction == SwipeDirection.Left)
            {
                if (filterStatus == eOrderStatus.WAITING_PAYMENT_CONFIRMATION)
                    return;

                switch (filterStatus)
                {
                    case eOrderStatus.ALL:
                        filterStatus = eOrderStatus.COMPLETED;
                        break;
                    case eOrderStatus.COMPLETED:
                        filterStatus = eOrderStatus.IN_PROCCESS;
                        break;
                    case eOrderStatus.IN_PROCCESS:
                        filterStatus = eOrderStatus.WAITING_PAYMENT_CONFIRMATION;
                        break;
                }

                // Scrolls 45 units right to follow the newly active tab.
                tabsScroll.ScrollToAsync(tabsScroll.ScrollX + 45, tabsScroll.ScrollY, true);

                RefreshTabs();
                DisplayOrderByFilter();
            }
        }
    }
}
