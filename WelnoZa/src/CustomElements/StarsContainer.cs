/*
 * Holds up to two StarViewModel slots, left and right. Each Show flag is computed from whether its
 * slot is non-null, so setting a star to null turns that flag false. The class raises no change
 * notifications.
 */
using WelnoZa.ViewModels;

namespace WelnoZa.CustomElements
{
    public class StarsContainer
    {
        public bool ShowLeftStar {
            get {
                return LeftStar != null;
            }
        }

        public StarViewModel LeftStar { get; set; }

        public bool ShowRightStar
        {
            get
            {
                return RightStar != null;
            }
        }
        public StarViewModel RightStar { get; set; }

        public StarsContainer()
        {
        }
    }
}
