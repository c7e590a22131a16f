/*
 * Supplies the welcome carousel with its three pages as one bindable collection, built in display
 * order. It raises a property-change notification when that collection is replaced, so bound
 * controls can pick up the new one.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using Xamarin.Forms;
namespace WelnoZa.Pages.WelcomeCarousel
{
    public class WelcomeCarouselViewModel : INotifyPropertyChanged
    {
        private ObservableCollection<ContentView> _myItemsSource;

        public WelcomeCarouselViewModel()
        {
            // The carousel shows the pages in this order: first, second, third.
            MyItemsSource = new ObservableCollection<ContentView>
            {
                new FirstCarouselView(),
                new SecondCarouselView(),
                new ThirdCarouselView()
            };
            
            MyCommand = new Command(() =>
            {
            });
        }

        public ObservableCollection<ContentView> MyItemsSource
        {
            get { return _myItemsSource; }
            set
            {
                _myItemsSource = value;
                // This fires only when the whole collection is replaced; adding or removing pages
                // is reported through the ObservableCollection's own events instead.
                OnPropertyChanged(nameof(MyItemsSource));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public Command MyCommand { get; protected set; }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
