/*
 * Shows a payment redirect page that loads a supplied HTML payment form into a hidden web view and
 * submits it automatically through an injected script. While the redirect message is shown, a
 * timer counts a label down from 5. When the web view reaches a URL containing "wallet", the
 * message overlay is hidden a second later and the web view is revealed. Reaching the exact
 * success or fail URL replaces this page with a result page.
 */
using System;
using System.Threading.Tasks;
using WelnoZa.Core;
using WelnoZa.Infrastructure.Behaviors;
using WelnoZa.Pages.General;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using WelnoZa.Infrastructure.Helpers;

namespace WelnoZa.Pages.Orders
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderPaymentPage : ContentPage
    {
        /// <summary>
        /// Ticks show 4, 3, 2, 1 in turn; the fifth tick reaches 0, which leaves the label at 1 and
        /// stops the timer, about 4.5 seconds in.
        /// </summary>
        private int _counter = 5;
        /// <summary>
        /// Only the form-taking constructor creates it, so the parameterless constructor leaves it
        /// null.
        /// </summary>
        System.Timers.Timer _timer;

        public OrderPaymentPage()
        {
            InitializeComponent();
        }
        public OrderPaymentPage(string walletOnePaymentForm)
        {
            InitializeComponent();
            _timer = new System.Timers.Timer(900);
            _timer.Elapsed += ChangeCounter;
            _timer.Start();
            counter.Text = _counter.ToString();
            NavigationPage.SetBackButtonTitle(this, "");
            NavigationPage.SetHasBackButton(this, false);
            NavigationPage.SetHasNavigationBar(this, true);

            PageBehaviorManager.SetNavigationStyle(Color.FromHex("22222D"), Color.White);
            paymentTitle.Text = TranslationManager.CurrentLanguageData.hetValueByKey("PaymentRedirect");
            successTitle.TextColor = ColorsHelper.Magenta;
            successTitle.Text = TranslationManager.CurrentLanguageData.hetValueByKey("PAYMENTS_REDIRECT_TITLE");
            successDescription.Text = TranslationManager.CurrentLanguageData.hetValueByKey("PAYMENTS_REDIRECT_MESSAGE");
            // The form markup goes into the body ahead of the auto-click script, so the button
            // exists when the script looks it up.
            string html = BuildHtml(walletOnePaymentForm);
            var src = new HtmlWebViewSource()
            {
                Html = html
            };
            webViewer.Source = src;
            webViewer.IsVisible = false;
            // URLs are compared whole, so any extra query or path misses both branches. The pop is
            // not awaited before the push, so the result page takes this page's place in the
            // stack.
            webViewer.Navigating += (sender, e) =>
            {
                if (e.Url == "http://store.example/#/payment/success"){
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        SuccessPage page = new SuccessPage(PageType.SUCCESS, "ORDER_PAYMENT_SUCCESS",
                            "ORDER_PAYMENT_SUCCESSFULLY");
                        Navigation.PopAsync(true);
                        Navigation.PushAsync(page, true);
                    });
                    return;
                }
                if (e.Url == "http://store.example/#/payment/fail")
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        SuccessPage page = new SuccessPage(PageType.ERROR, "ORDER_PAYMENT_FAILED",
                            "ORDER_PAYMENT_FAIL_MESSAGE");
                        Navigation.PopAsync(true);
                        Navigation.PushAsync(page, true);
                    });
                }
            };
            // A substring match, so any page whose URL contains "wallet" triggers the reveal,
            // after a one-second wait.
            webViewer.Navigated += async (sender, e) =>
            {
                if (e.Url.Contains("wallet"))
                {
                    await Task.Delay(1000);
                    Device.BeginInvokeOnMainThread(()=>
                    {
                        paymentbg.IsVisible = false;
                        paymentInfo.IsVisible = false;
                        webViewer.IsVisible = true;
                    });
                }
            };
        }

        /// <summary>
        /// Runs on a timer thread, so only the label and timer changes are posted to the main
        /// thread.
        /// </summary>
        private void ChangeCounter(object sender, System.Timers.ElapsedEventArgs e)
        {
            _counter--;
            Device.BeginInvokeOnMainThread(() =>
            {
                if (_counter > 0)
                {
                    counter.Text = _counter.ToString();
                }
                if (_counter == 0)
                {
                    _timer.Stop();
                }

            });
            
        }

        private string BuildHtml(string walletOnePaymentForm)
        {
            // After three seconds the script clicks the element with id walletOnePayBtn, so
            // auto-submit needs the supplied form to contain that id.
            string script = "<script>function startPaymentProcess() { setTimeout(function() { document.getElementById('walletOnePayBtn').click();}, 3000); } startPaymentProcess();</script>";
            return $"<html><head></head><body>{walletOnePaymentForm}{script}</body></html>";
        } 
        void Back(object sender, EventArgs e)
        {
           Navigation.PopAsync(true);
        }
    }
}
