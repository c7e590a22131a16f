// Stand-in for the screen of Xamarin.Forms.Platform.Android: instead of drawing, it sends Appearing and
// Disappearing as pages become current or stop being current, prints each page that becomes current (its title
// and the texts it shows), ends a navigation page's pop on a later turn of the UI thread as the device's
// transition does, and records alerts and action sheets so that they can be answered from code.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;

namespace Xamarin.Forms.Platform.Android
{
    /// <summary>The headless screen: what the user sees, and the alerts waiting for an answer.</summary>
    public static class HeadlessPlatform
    {
        static readonly object s_subscriber = new object();
        static Page s_root;
        static Page s_shown;

        /// <summary>Every alert and action sheet shown, in order (lock it to read it off the UI thread).</summary>
        public static readonly List<Alert> Alerts = new List<Alert>();

        /// <summary>Every URI handed to Device.OpenUri.</summary>
        public static readonly List<Uri> OpenedUris = new List<Uri>();

        /// <summary>The page the user sees: the top modal page or the main page, down to a NavigationPage's current page.</summary>
        public static Page CurrentPage
        {
            get
            {
                Page page = Root();
                while (page is IPageContainer<Page> container && container.CurrentPage != null)
                {
                    page = container.CurrentPage;
                }
                return page;
            }
        }

        /// <summary>The texts an element shows, in tree order, leaving out invisible elements.</summary>
        public static List<string> Texts(Element element)
        {
            var texts = new List<string>();
            Collect(element, texts);
            return texts;
        }

        internal static void Show(Application application)
        {
            application.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == nameof(Application.MainPage))
                {
                    Changed();
                }
            };
            application.ModalPushed += (sender, e) => Changed();
            application.ModalPopped += (sender, e) => Changed();
            Changed();
        }

        internal static void ListenForAlerts()
        {
            MessagingCenter.Subscribe<Page, Internals.AlertArguments>(s_subscriber, Page.AlertSignalName, (page, args) =>
                Add(new Alert(args.Title, args.Message, new[] { args.Accept, args.Cancel }, button => args.SetResult(button == args.Accept))));
            MessagingCenter.Subscribe<Page, Internals.ActionSheetArguments>(s_subscriber, Page.ActionSheetSignalName, (page, args) =>
                Add(new Alert(args.Title, null, args.Buttons.Concat(new[] { args.Destruction, args.Cancel }), args.SetResult)));
        }

        static void Add(Alert alert)
        {
            lock (Alerts)
            {
                Alerts.Add(alert);
            }
            Console.WriteLine("[alert] " + alert);
        }

        static Page Root()
        {
            Application application = Application.Current;
            return application?.NavigationProxy.ModalStack.LastOrDefault() ?? application?.MainPage;
        }

        // As on a device, the screen catches up with a change on a later turn of the UI thread.
        static void Changed()
        {
            new Handler(Looper.MainLooper).Post(Refresh);
        }

        static void Refresh()
        {
            Page root = Root();
            Page page = CurrentPage;
            if (page == s_shown)
            {
                return;
            }
            s_shown?.SendDisappearing();
            if (root != s_root)
            {
                s_root?.SendDisappearing();
                s_root = root;
            }
            // A shown page has a renderer: its platform is enabled (which also delivers its pending alerts).
            for (Page p = root; p != null; p = (p as IPageContainer<Page>)?.CurrentPage)
            {
                p.IsPlatformEnabled = true;
                p.PropertyChanged -= OnContainerChanged;
                p.PropertyChanged += OnContainerChanged;
                if (p is INavigationPageController navigation)
                {
                    navigation.PopRequested -= OnPopRequested;
                    navigation.PopRequested += OnPopRequested;
                }
            }
            // Appearing goes down from the root to its current page; a page that has appeared does not again.
            root?.SendAppearing();
            page?.SendAppearing();
            s_shown = page;
            if (page != null)
            {
                new Handler(Looper.MainLooper).Post(() => Print(page));
            }
        }

        static void OnContainerChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(NavigationPage.CurrentPage))
            {
                Changed();
            }
        }

        // As the device's navigation page renderer does, the popped page leaves the stack only once its
        // transition has ended, on a later turn of the UI thread; until then it still reaches the navigation.
        // Its fragment is hidden as the transition starts, so it disappears first, and the transition ends on the
        // turn after that.
        static void OnPopRequested(object sender, Internals.NavigationRequestedEventArgs e)
        {
            var transition = new System.Threading.Tasks.TaskCompletionSource<bool>();
            new Handler(Looper.MainLooper).Post(() =>
            {
                e.Page.SendDisappearing();
                new Handler(Looper.MainLooper).Post(() => transition.SetResult(true));
            });
            e.Task = transition.Task;
        }

        static void Print(Page page)
        {
            Console.WriteLine("=== " + page.GetType().Name + ": " + page.Title);
            foreach (string text in Texts(page))
            {
                Console.WriteLine("    " + text);
            }
        }

        static void Collect(Element element, List<string> texts)
        {
            if (element is VisualElement visual && !visual.IsVisible)
            {
                return;
            }
            string text = null;
            switch (element)
            {
                case Label label:
                    text = label.FormattedText?.ToString() ?? label.Text;
                    break;
                case Button button:
                    text = button.Text;
                    break;
                case InputView input:
                    text = string.IsNullOrEmpty(input.Text) ? input.Placeholder : input.Text;
                    break;
                case Picker picker:
                    text = picker.SelectedIndex >= 0 ? picker.Items[picker.SelectedIndex] : picker.Title;
                    break;
                case ListView list:
                    foreach (Cell cell in list.TemplatedItems)
                    {
                        Collect(cell is ViewCell viewCell ? viewCell.View : (Element)cell, texts);
                    }
                    break;
                case TableView table:
                    foreach (Cell cell in table.Root.SelectMany(section => section))
                    {
                        Collect(cell is ViewCell viewCell ? viewCell.View : (Element)cell, texts);
                    }
                    break;
                case TextCell cell:
                    text = cell.Text;
                    break;
            }
            if (!string.IsNullOrWhiteSpace(text))
            {
                texts.Add(text);
            }
            foreach (Element child in ((IElementController)element).LogicalChildren)
            {
                Collect(child, texts);
            }
        }
    }

    /// <summary>An alert or action sheet that a page shows; Answer taps one of its buttons.</summary>
    public sealed class Alert
    {
        readonly Action<string> _answer;

        internal Alert(string title, string message, IEnumerable<string> buttons, Action<string> answer)
        {
            Title = title;
            Message = message;
            Buttons = buttons.Where(b => b != null).ToList();
            _answer = answer;
        }

        public string Title { get; }

        public string Message { get; }

        public IReadOnlyList<string> Buttons { get; }

        public bool Answered { get; private set; }

        public void Answer(string button)
        {
            Answered = true;
            _answer(button);
        }

        public override string ToString()
        {
            return Title + ": " + Message + " [" + string.Join(" | ", Buttons) + "]";
        }
    }
}
