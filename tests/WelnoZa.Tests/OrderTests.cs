/*
 * End-to-end tests of ordering, driving the running app's pages through Ui on its UI thread while
 * seeding and reading the in-process server's ShopStore under its Gate lock. Each test signs in
 * through SignIn, which first goes back to the star list, and then reaches the screen it checks
 * through OpenStarProfile, OpenMyOrders and OpenOrder. That way each test starts from a known
 * navigation root whatever page the previous test left open. AddOrder writes orders straight into
 * the store, so the app sees them on its next list load. Orders and Order read the store back to
 * check what the app sent, and texts are compared through T, so assertions follow the app's
 * current language data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Microsoft.Extensions.DependencyInjection;
using Plugin.MediaManager;
using Plugin.MediaManager.Abstractions.Enums;
using WelnoZa.CustomElements;
using WelnoZa.Pages.General;
using WelnoZa.Pages.Orders;
using WelnoZa.Pages.Stars;
using WelnoZa.Services;
using WelnoZa.ViewModels;
using WelnoZaServer;
using Xamarin.Forms;
using Xunit;
using TranslationManager = WelnoZa.Core.TranslationManager;

namespace WelnoZa.Tests
{
    /// <summary>
    /// Orders: order a video and pay, list, details, cancel, re-pay, download, share and rate.
    /// </summary>
    [Collection("app")]
    public class OrderTests
    {
        /// <summary>
        /// Shared fixture of the "app" collection; it gives access to the server host, the server
        /// URL and the device directory the app writes to.
        /// </summary>
        readonly AppFixture _app;

        public OrderTests(AppFixture app)
        {
            _app = app;
        }

        [Fact]
        public void OrderingAVideoStoresTheOrderAndOpensThePaymentForm()
        {
            // Star 11 is the one ordered from here; the stored order's StarId is checked against
            // it below.
            OpenStarProfile(11);
            var subject = Ui.Run(() => Ui.Named<SGEntry>("subject"));
            // SGPicker wraps a plain Picker, whose index is set directly; index 1 shows up on the
            // stored order as OrderType 2.
            Ui.Run(() => Ui.All(Ui.Named<SGPicker>("OrderTypePicker")).OfType<Picker>().Single().SelectedIndex = 1);
            Ui.Type(Ui.Run(() => Ui.Named<Entry>("contactPhoneNumber")), "+1 202 555 0199");
            Ui.Run(() => Ui.Named<Editor>("message").Text = "Please greet our team.");
            // The count is taken before the first tap so that the failed validation can be shown
            // to store nothing.
            int before = Orders().Count;

            // The first tap has an empty subject, so validation must flag that field and no order
            // may reach the server.
            Ui.Tap(Ui.Run(() => Ui.WithText<SGButton>(T("Pay"))));
            Assert.Equal(T("VALIDATION_ERROR_EMPTY_FILED"), Ui.Run(() => subject.ErrorText));
            Assert.Equal(before, Orders().Count);

            Ui.Type(subject, "Team day");
            Ui.Tap(Ui.Run(() => Ui.WithText<SGButton>(T("Pay"))));
            Ui.WaitForPage<OrderPaymentPage>();
            // The payment page renders its form as inline HTML; the payment number field must
            // carry the new order's id, and the script must submit the form by itself.
            var html = ((HtmlWebViewSource)Ui.Run(() => Ui.Named<WebView>("webViewer").Source)).Html;
            // The store appends orders, so the last one is the order just created.
            var order = Orders().Last();
            Assert.Contains("name=\"WMI_PAYMENT_NO\" value=\"" + order.Id + "\"", html);
            Assert.Contains("walletOnePayBtn').click()", html);
            // A new, unpaid order holds status 11, and its contact email comes from the signed-in
            // account rather than the form.
            Assert.Equal((11, 2, 11, "Team day", "Please greet our team.", AppFixture.Email, "+1 202 555 0199"),
                (order.StarId, order.OrderType, order.Status, order.Subject, order.Message, order.ContactEmail, order.ContactNumber));

            OpenMyOrders();
            // WaitFor is needed because the list loads from the server asynchronously.
            Ui.WaitFor(() => ListedOrders().Any(o => o.Id == order.Id && o.Status == 11));
        }

        [Fact]
        public void ThePaymentFormsAnswerShowsTheResultInPlaceOfThePaymentPage()
        {
            var page = PayNewOrder();
            var html = ((HtmlWebViewSource)Ui.Run(() => Ui.Named<WebView>("webViewer").Source)).Html;
            // The form's action URL and each hidden name/value pair are pulled out of the HTML,
            // with entities decoded, to replay the post the web view would make.
            string action = Regex.Match(html, "action=\"([^\"]+)\"").Groups[1].Value;
            var fields = Regex.Matches(html, "name=\"([^\"]+)\" value=\"([^\"]*)\"")
                .ToDictionary(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value));
            // Redirects are not followed, so the Location header, which is the address the web
            // view would be sent to, can be handed to Arrive.
            var http = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false });
            var answer = http.PostAsync(action, new FormUrlEncodedContent(fields)).Result;

            // The replayed form's answer leads to the failure result: the page shows
            // ORDER_PAYMENT_FAILED, drops the payment page from the stack and leaves the order at
            // status 11.
            Arrive(page, answer.Headers.Location.ToString());
            Ui.WaitFor(() => Ui.Page is SuccessPage && Ui.Texts().Contains(T("ORDER_PAYMENT_FAILED")));
            Assert.DoesNotContain(Ui.Run(() => Ui.Navigation.NavigationStack.ToList()), p => p is OrderPaymentPage);
            Assert.Equal(11, Orders().Last().Status);

            // A second order checks the success branch by faking arrival at the success address
            // directly.
            page = PayNewOrder();
            Arrive(page, PaymentEndpoints.SuccessUrl);
            Ui.WaitFor(() => Ui.Page is SuccessPage && Ui.Texts().Contains(T("ORDER_PAYMENT_SUCCESS")));
        }

        [Fact]
        public void MyOrdersListsTheUsersOrdersAndTheTabsFilterThem()
        {
            // Status 4 with a video is the completed state, whose row text and colour are checked
            // below.
            int completed = AddOrder(4, true, null);
            OpenMyOrders();
            Ui.WaitFor(() => ListedOrders().Any(o => o.Id == completed));
            var shown = Ui.Run(() => Ui.Texts());
            // A row's text joins star name, price with its currency sign and status label,
            // separated by new lines.
            Assert.Contains(shown, t => t.StartsWith("Artem Sokolov" + Environment.NewLine + "200 $" + Environment.NewLine + T("STATUS_COMPLETED")));
            Assert.Contains(shown, t => t.Contains(T("STATUS_WAITING_PAYMENT")));
            Assert.Contains(shown, t => t.Contains(T("STATUS_WAITING_FOR_APPROVAL")));
            // Only the first row is checked, so its icon glyph must match the category icon of the
            // first listed order.
            var row = Ui.Run(() => Ui.All(Ui.Named<ListView>("orders")).OfType<Frame>().First());
            var icon = (FontImageSource)Ui.Run(() => Ui.All(row).OfType<Image>().First().Source);
            Assert.Equal(WelnoZa.Models.WelnoZaApplication.Settings.Categories.Single(c => c.Id == Ui.Run(() => ListedOrders()[0].StarCategory)).Icon, icon.Glyph);
            // The last span of the row label is the status, coloured by status; this is the colour
            // the completed row shows.
            Assert.Equal(Color.FromHex("86E996"), Ui.Run(() => Ui.All(row).OfType<Label>().Single().FormattedText.Spans.Last().TextColor));

            // The payment tab must list only status 11 orders, and at least one of them.
            Ui.Tap(Ui.Run(() => Ui.Named<TabWithIndicator>("paymentTab")));
            Ui.WaitFor(() => ListedOrders().Count > 0 && ListedOrders().All(o => o.Status == 11));
            Ui.Tap(Ui.Run(() => Ui.Named<TabWithIndicator>("allTab")));
            // The swipe recognizer sits on the list's parent; a left swipe from the all tab moves
            // to a tab that lists only status 4 orders.
            var swipe = Ui.Run(() => Ui.Named<ListView>("orders").Parent as View);
            Ui.Run(() => swipe.GestureRecognizers.OfType<SwipeGestureRecognizer>().Single(g => g.Direction == SwipeDirection.Left).SendSwiped(swipe, SwipeDirection.Left));
            Ui.WaitFor(() => ListedOrders().Count > 0 && ListedOrders().All(o => o.Status == 4));
        }

        [Fact]
        public void OrderDetailsShowTheOrderAndTheActionsItsStatusAllows()
        {
            // The two orders differ only in status (3 and 11), so the actions on their details
            // pages can be compared.
            int waiting = AddOrder(3, false, null);
            int unpaid = AddOrder(11, false, null);
            OpenMyOrders();

            var page = OpenOrder(waiting);
            var shown = Ui.Run(() => Ui.Texts());
            // The details of a status 3 order show star, type, price, status, message and a cancel
            // button, but no pay button and no video frame, since the order has no video.
            foreach (string text in new[] { "Artem Sokolov", T("ORDER_TYPE_VIDEO"), "200 $", T("STATUS_WAITING_FOR_APPROVAL"), "Message of order " + waiting, T("CANCEL_ORDER_BTN") })
            {
                Assert.Contains(text, shown);
            }
            Assert.DoesNotContain(T("PAY_BTN"), shown);
            Assert.False(Ui.Run(() => Ui.Named<Frame>("videoFrame").IsVisible));
            // Popping back lets the list be used again before the second order is opened.
            Ui.Run(() => page.Navigation.PopAsync());
            Ui.WaitForPage<MyOrdersListPage>();

            // Status 11 swaps the actions: pay is shown and cancel is hidden.
            OpenOrder(unpaid);
            Assert.Contains(T("PAY_BTN"), Ui.Run(() => Ui.Texts()));
            Assert.DoesNotContain(T("CANCEL_ORDER_BTN"), Ui.Run(() => Ui.Texts()));
        }

        [Fact]
        public void CancellingAWaitingOrderShowsSuccessAndTheListThenShowsItCancelled()
        {
            int id = AddOrder(3, false, null);
            OpenMyOrders();
            OpenOrder(id);

            // Cancelling moves the order from status 3 to status 5, which the list labels
            // STATUS_CANCELED.
            Ui.Tap(Ui.Run(() => Ui.WithText<SGButton>(T("CANCEL_ORDER_BTN"))));
            Ui.WaitFor(() => Ui.Page is SuccessPage && Ui.Texts().Contains(T("CANCEL_ORDER_SUCCESS")));
            Assert.Equal(5, Order(id).Status);

            // My orders is reopened so the list reloads from the server and shows the new status.
            OpenMyOrders();
            Ui.WaitFor(() => ListedOrders().Any(o => o.Id == id && o.StatusLabel == T("STATUS_CANCELED")));
        }

        [Fact]
        public void PayingAnUnpaidOrderAgainOpensItsPaymentForm()
        {
            int id = AddOrder(11, false, null);
            OpenMyOrders();
            OpenOrder(id);

            // Paying again builds the same payment form, keyed by the existing order's id rather
            // than a new one.
            Ui.Tap(Ui.Run(() => Ui.WithText<SGButton>(T("PAY_BTN"))));
            Ui.WaitForPage<OrderPaymentPage>();
            var html = ((HtmlWebViewSource)Ui.Run(() => Ui.Named<WebView>("webViewer").Source)).Html;
            Assert.Contains("name=\"WMI_PAYMENT_NO\" value=\"" + id + "\"", html);
        }

        [Fact]
        public void TheVideoOfACompletedOrderIsDownloadedKeptPlayedAndShared()
        {
            // The order is completed with a video and already rated 5, so stopping the video below
            // leaves the details page in place instead of opening the rating.
            int id = AddOrder(4, true, 5);
            OpenMyOrders();
            var page = OpenOrder(id);
            var share = Ui.Run(() => Ui.Named<Image>("shareIcon"));
            // Share stays hidden until the video has been downloaded to the device.
            Assert.False(Ui.Run(() => share.IsVisible));

            // A second tap before the download ends saves the video once all the same.
            Ui.Tap(Ui.Run(() => Ui.Named<Image>("playIcon")));
            Ui.Tap(Ui.Run(() => Ui.Named<Image>("playIcon")));
            // The expected path under the device's external storage; the saved file must be
            // byte-for-byte equal to the server's copy.
            string file = Path.Combine(_app.DeviceDir, "external", "WelnoZa", "WelnoZa-Video-" + id + ".mp4");
            WaitForPlayer(MediaPlayerStatus.Playing);
            Assert.Equal(new HttpClient().GetByteArrayAsync(_app.ServerUrl + "/files/orders/" + id + "/video.mp4").Result, File.ReadAllBytes(file));
            Ui.WaitFor(() => share.IsVisible && Ui.Named<View>("orderVideoPlayer").IsVisible);
            // The pause lets any duplicate media scan caused by the second tap arrive before the
            // scans are counted.
            System.Threading.Thread.Sleep(300);
            // Scanned is guarded by a lock while it is read; exactly one scan of the file shows
            // that it was saved once.
            lock (Android.Media.MediaScannerConnection.Scanned)
            {
                Assert.Single(Android.Media.MediaScannerConnection.Scanned, p => p == file);
            }

            // The count is taken before the tap so that exactly one new activity start can be
            // asserted.
            int shared = Android.App.Activity.StartedForResult.Count;
            Ui.Tap(share);
            var (chooser, code) = Android.App.Activity.StartedForResult.Last();
            Assert.Equal(shared + 1, Android.App.Activity.StartedForResult.Count);
            Assert.Equal(WelnoZa.Droid.MainActivity.ShareLink, code);
            var send = (Android.Content.Intent)chooser.GetParcelableExtra(Android.Content.Intent.ExtraIntent);
            // The chooser wraps a send intent for the video, addressed through the file provider,
            // with read permission granted to whichever app receives it.
            Assert.Equal((Android.Content.Intent.ActionSend, "video/*", "content://com.welnoza.droid.fileprovider/external_files/WelnoZa/WelnoZa-Video-" + id + ".mp4", Android.Content.ActivityFlags.GrantReadUriPermission),
                (send.Action, send.Type, send.GetParcelableExtra(Android.Content.Intent.ExtraStream).ToString(), send.Flags));

            // Tapping the player stops playback; since the order is rated, the page stays, the
            // frame returns and the player hides.
            Ui.Tap(Ui.Run(() => Ui.Named<View>("orderVideoPlayer")));
            WaitForPlayer(MediaPlayerStatus.Stopped);
            System.Threading.Thread.Sleep(300);
            Assert.Same(page, Ui.Run(() => Ui.Page));
            Ui.WaitFor(() => Ui.Named<View>("videoFrame").IsVisible && !Ui.Named<View>("orderVideoPlayer").IsVisible);
            // Playback must start again from the same page after a stop.
            Ui.Tap(Ui.Run(() => Ui.Named<Image>("playIcon")));
            WaitForPlayer(MediaPlayerStatus.Playing);
        }

        [Fact]
        public void StoppingTheVideoOfARateableOrderOpensTheRatingOnceAndRateStoresIt()
        {
            int id = OpenTheRatingOfANewRateableOrder();
            // The pause gives a possible second push of the rating page time to happen before the
            // test checks that there is just one.
            System.Threading.Thread.Sleep(300);
            Assert.Single(Ui.Run(() => Ui.Navigation.NavigationStack.OfType<RateOrderPage>().ToList()));

            // Tapping star 4 fills stars 1 to 4 and leaves star 5 disabled; RateOrder then stores
            // 4.
            Ui.Tap(Ui.Run(() => Ui.Named<Image>("star4")));
            Assert.Equal(new[] { "icfavorite", "icfavorite", "icfavorite", "icfavorite", "icfavorite_disable" },
                Ui.Run(() => new[] { "star1", "star2", "star3", "star4", "star5" }.Select(s => ((FileImageSource)Ui.Named<Image>(s).Source).File).ToArray()));
            Ui.Tap(Ui.Run(() => Ui.WithText<SGButton>(T("RateOrder"))));
            Ui.WaitFor(() => Ui.Page is SuccessPage && Ui.Texts().Contains(T("ORDER_RATED_SUCCESS")));
            Assert.Equal(4, Order(id).Rating);
        }

        [Fact]
        public void RatingWithoutTappingAStarStoresTheOneStarThePageShows()
        {
            int id = OpenTheRatingOfANewRateableOrder();
            // Without a star tap the page starts with one filled star, and that value, 1, is
            // stored.
            Ui.Tap(Ui.Run(() => Ui.WithText<SGButton>(T("RateOrder"))));
            Ui.WaitFor(() => Ui.Page is SuccessPage && Ui.Texts().Contains(T("ORDER_RATED_SUCCESS")));
            Assert.Equal(1, Order(id).Rating);
        }

        [Fact]
        public void LeavingThePageWhilePlayingOpensTheRatingOnceAndItsCloseIconPops()
        {
            // No rating yet, so leaving the page while the video plays must open the rating page.
            int id = AddOrder(4, true, null);
            OpenMyOrders();
            var details = OpenOrder(id);
            Ui.Tap(Ui.Run(() => Ui.Named<Image>("playIcon")));
            WaitForPlayer(MediaPlayerStatus.Playing);

            // The tap goes to the parent of the back image in the title view; leaving while the
            // video plays opens the rating page instead of simply going back.
            Ui.Tap(Ui.Run(() => (View)Ui.All(NavigationPage.GetTitleView(details)).OfType<Image>().Single(i => (i.Source as FileImageSource)?.File == "icback").Parent));
            var rate = Ui.WaitForPage<RateOrderPage>();
            System.Threading.Thread.Sleep(300);
            Assert.Single(Ui.Run(() => Ui.Navigation.NavigationStack.OfType<RateOrderPage>().ToList()));

            // The close icon pops the rating page and lands on My orders, not on the order
            // details.
            var close = Ui.Run(() => (View)Ui.All(rate).OfType<Image>().Single(i => (i.Source as FileImageSource)?.File == "icclose").Parent);
            Ui.Tap(close);
            Ui.WaitForPage<MyOrdersListPage>();
        }

        /// <summary>
        /// Goes back to the star list and signs the demo account in, as LoginPage does.
        /// </summary>
        void SignIn()
        {
            _app.Stars();
            // The login result must be true, or every later step would run as a guest.
            Assert.True(WelnoZaAPI.Login(AppFixture.Email, AppFixture.Password, "").Result);
        }

        /// <summary>
        /// Signed in, opens My orders from the home menu.
        /// </summary>
        MyOrdersListPage OpenMyOrders()
        {
            SignIn();
            _app.OpenHome();
            // The menu entry is found by its translated caption.
            Ui.Tap(Ui.Run(() => Ui.WithText<SGFrame>(T("MyOrders"))));
            return Ui.WaitForPage<MyOrdersListPage>();
        }

        /// <summary>
        /// Opens the star's profile as a tap on its card does, signed in.
        /// </summary>
        StarsProfilePage OpenStarProfile(int starId)
        {
            SignIn();
            // The profile is fetched from the server and its page is pushed directly, without
            // going through the list UI.
            var star = WelnoZaAPI.GetStarProfile(starId).Result;
            Ui.Run(() => Ui.Navigation.PushAsync(new StarsProfilePage(star)));
            return Ui.WaitForPage<StarsProfilePage>();
        }

        /// <summary>
        /// Fills the order form of a star and pays: the payment page that opens.
        /// </summary>
        OrderPaymentPage PayNewOrder()
        {
            // Only subject and message are filled in; the remaining fields keep the values the
            // profile prefills for the signed-in user.
            OpenStarProfile(1);
            Ui.Type(Ui.Run(() => Ui.Named<Entry>("subject")), "Greeting");
            Ui.Run(() => Ui.Named<Editor>("message").Text = "Say hello.");
            Ui.Tap(Ui.Run(() => Ui.WithText<SGButton>(T("Pay"))));
            return Ui.WaitForPage<OrderPaymentPage>();
        }

        /// <summary>
        /// Adds a completed, unrated order, plays its video in its details and stops it, which opens
        /// the rating page.
        /// </summary>
        int OpenTheRatingOfANewRateableOrder()
        {
            int id = AddOrder(4, true, null);
            OpenMyOrders();
            OpenOrder(id);
            Ui.Tap(Ui.Run(() => Ui.Named<Image>("playIcon")));
            WaitForPlayer(MediaPlayerStatus.Playing);
            Ui.Tap(Ui.Run(() => Ui.Named<View>("orderVideoPlayer")));
            Ui.WaitForPage<RateOrderPage>();
            return id;
        }

        /// <summary>
        /// What the page's web view reports when it goes to the address.
        /// </summary>
        static void Arrive(OrderPaymentPage page, string url)
        {
            // Both events are raised on the UI thread in the order a real navigation raises them,
            // so the page's handlers react as if the web view had gone to the address.
            Ui.Run(() =>
            {
                var web = Ui.Named<WebView>("webViewer", page);
                web.SendNavigating(new WebNavigatingEventArgs(WebNavigationEvent.NewPage, new UrlWebViewSource { Url = url }, url));
                web.SendNavigated(new WebNavigatedEventArgs(WebNavigationEvent.NewPage, new UrlWebViewSource { Url = url }, url, WebNavigationResult.Success));
            });
        }

        static void WaitForPlayer(MediaPlayerStatus status)
        {
            // The player changes state asynchronously, so its status is polled.
            Ui.WaitFor(() => CrossMediaManager.Current.Status == status);
        }

        /// <summary>
        /// Taps the order's row in My orders, once it is listed.
        /// </summary>
        OrderDerailsPage OpenOrder(int id)
        {
            // The row must be listed first, because the index lookup below would otherwise give
            // -1.
            Ui.WaitFor(() => ListedOrders().Any(o => o.Id == id));
            Ui.Run(() =>
            {
                var list = Ui.Named<ListView>("orders");
                int index = ListedOrders().FindIndex(o => o.Id == id);
                // This raises the row tap the ListView would raise on a touch, passing the
                // templated cell at the same index.
                list.NotifyRowTapped(index, list.TemplatedItems[index]);
            });
            return Ui.WaitForPage<OrderDerailsPage>();
        }

        /// <summary>
        /// The orders My orders shows (read it on the UI thread).
        /// </summary>
        static List<OrderViewModel> ListedOrders()
        {
            // ItemsSource holds view models, not server records; it is copied into a list so that
            // callers can index and search it.
            return ((IEnumerable<OrderViewModel>)Ui.Named<ListView>("orders").ItemsSource).ToList();
        }

        /// <summary>
        /// A new order of the demo account, to Artem Sokolov (star 19), stored on the server.
        /// </summary>
        int AddOrder(int status, bool hasVideo, int? rating)
        {
            var store = _app.Server.Services.GetRequiredService<ShopStore>();
            // The store is changed only under its Gate, the lock the server's store is read and
            // written under.
            lock (store.Gate)
            {
                var order = new OrderRecord
                {
                    Id = store.NextOrderId(),
                    AccountId = store.Accounts.Single(a => a.Email == AppFixture.Email).Id,
                    StarId = 19,
                    OrderType = 1,
                    Status = status,
                    Subject = "Test order",
                    ContactEmail = AppFixture.Email,
                    PaidAmount = 200,
                    CurrencyCode = "USD",
                    Created = DateTime.UtcNow,
                    Completed = hasVideo ? DateTime.UtcNow : (DateTime?)null,
                    HasVideo = hasVideo,
                    Rating = rating
                };
                // The message depends on the id, so it is set after the initializer; the details
                // test looks for this exact text.
                order.Message = "Message of order " + order.Id;
                store.Orders.Add(order);
                return order.Id;
            }
        }

        List<OrderRecord> Orders()
        {
            var store = _app.Server.Services.GetRequiredService<ShopStore>();
            lock (store.Gate)
            {
                // The copy is taken inside the lock, so callers can enumerate it while the server
                // keeps adding orders.
                return store.Orders.ToList();
            }
        }

        OrderRecord Order(int id)
        {
            // Single throws when the id is missing or duplicated, which fails the calling test.
            return Orders().Single(o => o.Id == id);
        }

        static string T(string key)
        {
            // This looks up the app's current language text for the key, so assertions compare
            // against what the UI shows.
            return TranslationManager.CurrentLanguageData.hetValueByKey(key);
        }
    }
}
