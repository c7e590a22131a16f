/*
 * Code-behind for a modally shown result page, which it closes on request.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace WelnoZa.Pages.ContactUs
{
    public partial class ContactUsResultPage : ContentPage
    {
        public ContactUsResultPage()
        {
            InitializeComponent();
        }

        void ClosePage(object sender, System.EventArgs e)
        {
            // Removes the topmost modal page, so this closes this page only when it was pushed
            // modally.
            Navigation.PopModalAsync();
        }
    }
}
