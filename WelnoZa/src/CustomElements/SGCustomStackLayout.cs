/*
 * A StackLayout that declares a Clicked event and adds no layout behaviour of its own.
 */
using System;
using Xamarin.Forms;

namespace WelnoZa.CustomElements
{
    public class SGCustomStackLayout : StackLayout
    {

        public event EventHandler Clicked;

        public SGCustomStackLayout()
        {
        }

       

    }
}
