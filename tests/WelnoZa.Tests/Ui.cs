// Acts on the app as a user does, on its UI thread: finds views, taps and types, reads the screen.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace WelnoZa.Tests
{
    public static class Ui
    {
        /// <summary>
        /// Runs the function on the UI thread and waits for its result.
        /// </summary>
        public static T Run<T>(Func<T> function)
        {
            var done = new TaskCompletionSource<T>();
            new Android.OS.Handler(Android.OS.Looper.MainLooper).Post(() =>
            {
                try
                {
                    done.SetResult(function());
                }
                catch (Exception e)
                {
                    done.SetException(e);
                }
            });
            if (!done.Task.Wait(TimeSpan.FromSeconds(20)))
            {
                throw new TimeoutException("the UI thread did not answer");
            }
            return done.Task.Result;
        }

        public static void Run(Action action)
        {
            Run(() => { action(); return true; });
        }

        /// <summary>
        /// Waits until the condition, read on the UI thread, holds.
        /// </summary>
        public static void WaitFor(Func<bool> condition, int seconds = 20)
        {
            var until = DateTime.UtcNow.AddSeconds(seconds);
            while (!Run(condition))
            {
                if (DateTime.UtcNow > until)
                {
                    throw new TimeoutException("waited in vain; the screen shows: " + Run(() => Describe(Page)));
                }
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Waits for the page of that type to be the one shown, and returns it.
        /// </summary>
        public static T WaitForPage<T>() where T : Page
        {
            WaitFor(() => Page is T);
            return (T)Run(() => Page);
        }

        /// <summary>
        /// The page the user sees.
        /// </summary>
        public static Page Page => HeadlessPlatform.CurrentPage;

        public static INavigation Navigation => ((NavigationPage)Application.Current.MainPage).Navigation;

        /// <summary>
        /// The texts the page shows.
        /// </summary>
        public static List<string> Texts(Element element = null)
        {
            return HeadlessPlatform.Texts(element ?? Page);
        }

        public static string Describe(Page page)
        {
            return page == null ? "(no page)" : page.GetType().Name + ": " + string.Join(" | ", Texts(page));
        }

        /// <summary>
        /// Every element below the root, the root first.
        /// </summary>
        public static IEnumerable<Element> All(Element root)
        {
            yield return root;
            IEnumerable<Element> children = ((IElementController)root).LogicalChildren;
            if (root is ListView list)
            {
                children = list.TemplatedItems.Select(c => c is ViewCell v ? (Element)v.View : c).Concat(children);
            }
            if (root is TableView table)
            {
                children = table.Root.SelectMany(s => s).Select(c => c is ViewCell v ? (Element)v.View : c).Concat(children);
            }
            foreach (var child in children.ToList())
            {
                foreach (var element in All(child))
                {
                    yield return element;
                }
            }
        }

        /// <summary>
        /// The view named so in the page's XAML.
        /// </summary>
        public static T Named<T>(string name, Element root = null) where T : Element
        {
            return All(root ?? Page).OfType<T>().FirstOrDefault(e => e.StyleId == name)
                ?? (root ?? Page).FindByName<T>(name)
                ?? throw new InvalidOperationException("no " + typeof(T).Name + " named " + name + " on " + Describe(Page));
        }

        /// <summary>
        /// The first visible element of that type that shows the text.
        /// </summary>
        public static T WithText<T>(string text, Element root = null) where T : Element
        {
            return All(root ?? Page).OfType<T>().FirstOrDefault(e => Texts(e).Contains(text))
                ?? throw new InvalidOperationException("no " + typeof(T).Name + " shows " + text + " on " + Describe(Page));
        }

        /// <summary>
        /// Taps the view: its first tap gesture, or the button itself.
        /// </summary>
        public static void Tap(View view)
        {
            Run(() =>
            {
                var tap = view.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault();
                if (tap != null)
                {
                    tap.SendTapped(view);
                }
                else
                {
                    ((Button)view).SendClicked();
                }
            });
        }

        public static void Type(Entry entry, string text)
        {
            Run(() => entry.Text = text);
        }

        /// <summary>
        /// Goes back to the root page, as the back button does, and waits until it shows.
        /// </summary>
        public static void Home()
        {
            Run(() => Application.Current.MainPage.Navigation.PopToRootAsync(false));
            WaitFor(() => Navigation.NavigationStack.Count == 1);
        }

        /// <summary>
        /// The newest alert, once shown.
        /// </summary>
        public static Alert WaitForAlert(int count)
        {
            WaitFor(() => HeadlessPlatform.Alerts.Count > count);
            lock (HeadlessPlatform.Alerts)
            {
                return HeadlessPlatform.Alerts.Last();
            }
        }
    }
}
