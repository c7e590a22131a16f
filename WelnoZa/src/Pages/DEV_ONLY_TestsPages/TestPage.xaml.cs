/*
 * A test page whose constructor just loads its XAML; its loader routine waits 20 seconds, then
 * makes 20 passes over 107 zero-padded frame names, pausing one second per frame.
 */
using WelnoZa.CustomElements;
using WelnoZa.Models;
using WelnoZa.Pages.General;
using WelnoZa.Services;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using CarouselView.FormsPlugin.Abstractions;
using Plugin.Media;

using static WelnoZa.Core.TranslationManager;
using DLToolkit.Forms.Controls;
using Xamarin.Essentials;
using Xamarin.Forms.Xaml;

namespace WelnoZa.Pages.DEV_ONLY_TestsPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TestPage : ContentPage
    {
        public TestPage()
        {
            InitializeComponent();
        }
        private void LoadGif()
        {
        }
        private async void ShowLoader()
        {
            // The loop starts only after this 20-second wait.
            await Task.Delay(20000);
            // 20 passes × 107 frames at one second each keeps this running for about 36 minutes
            // after the initial wait.
            for (int ind = 0; ind < 20; ind++)
            {
                for (int item = 0; item < 107; item++)
                {
                    string imageSource = "preloader0";
                    // Pads the index to four digits after the base name, e.g. 5 → "preloader0005",
                    // 42 → "preloader0042", 106 → "preloader0106".
                    if (item <= 9)
                    {
                        imageSource += "00" + item;
                    }
                    else if (item <= 99)
                    {
                        imageSource += "0" + item;
                    }
                    else
                    {
                        imageSource += item;
                    }
                    Device.BeginInvokeOnMainThread(() =>
                    {
                    });
                    await Task.Delay(1000);
                }
            }
        }

    }
}
