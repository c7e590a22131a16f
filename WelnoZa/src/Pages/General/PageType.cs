/*
 * Result page kinds, SUCCESS being 1 and ERROR 2, with no zero member.
 */
using WelnoZa.Core;
using Xamarin.Forms;

namespace WelnoZa.Pages.General
{
    public enum PageType
    {
        SUCCESS = 1,
        ERROR = 2
    }

 
}
