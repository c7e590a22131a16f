/*
 * Search bar with a Validate check: empty or null text raises OnValidationerror with null event
 * args and returns false, while any other text, whitespace included, returns true.
 */
using Xamarin.Forms;

namespace WelnoZa.CustomElements
{
    public class SGSearchBar : SearchBar
    {
        public event System.EventHandler OnValidationerror;
        public System.EventHandler CancelClicked;
        public System.EventHandler SearchClicked;
        public bool Validate()
        {
            if (string.IsNullOrEmpty(this.Text))
            {
                if (OnValidationerror != null)
                    OnValidationerror(this, null);
                return false;
            }
            return true;
        }
    }
}
