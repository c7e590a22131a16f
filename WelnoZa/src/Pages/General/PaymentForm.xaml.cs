using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using WelnoZa.CustomElements;
using WelnoZa.ViewModels;

namespace WelnoZa.Pages.General
{
    /// <summary>
    /// Внутренняя Форма окна оплаты
    /// </summary>
    [XamlCompilation( XamlCompilationOptions.Compile )]
    public partial class PaymentForm : ContentPage
    {
        private PaymentViewModel viewModel { get; set; }

        /// <summary>
        /// Конструктор класса Форма окна оплаты
        /// </summary>
        /// <param name="priceValue">Цена</param>
        /// <param name="symbol">Символ валюты</param>
        public PaymentForm( int priceValue, string symbol )
        {
            // InitializeComponent must run first: the named XAML elements such as price are only
            // created here, so touching them earlier would throw.
            InitializeComponent();

            // setting navigation bar page
            NavigationPage.SetBackButtonTitle( this, string.Empty );
            // The default back arrow is hidden because the title view supplies its own back image
            // wired to Back.
            NavigationPage.SetHasBackButton( this, false );
            NavigationPage.SetHasNavigationBar( this, true );

            Infrastructure.Behaviors.PageBehaviorManager.SetNavigationStyle(
                Color.FromHex( "22222D" ),
                Color.White );

            viewModel = new PaymentViewModel();
            // The view model is set as binding context before PayButton is set, so the pay
            // button's IsEnabled binding picks up the change.
            BindingContext = viewModel;

            // Symbol goes before the number with no separator, e.g. "$" and 150 show "$150".
            price.Text = $"{symbol}{priceValue}";
            viewModel.PayButton = true;
        }

        /// <summary>
        /// Клик по кнопке
        /// </summary>
        /// <param name="sender">Отправитель</param>
        /// <param name="e">e</param>
        private void SGButton_Clicked( object sender, EventArgs e )
        {
        }

        /// <summary>
        /// Назад
        /// </summary>
        /// <param name="sender">Отправитель</param>
        /// <param name="e">e</param>
        private void Back( object sender, EventArgs e )
        {
            // The pop is not awaited, so the handler returns before the animation ends.
            this.Navigation.PopAsync( true );
        }

        /// <summary>
        /// Показать условия использования
        /// </summary>
        /// <param name="sender">Отправитель</param>
        /// <param name="e">e</param>
        private void ShowTermsOfUse( object sender, EventArgs e )
        {
            var termsOfUsePage = new TermsOfUsePage();
            Navigation.PushAsync( termsOfUsePage );
        }
    }
}
