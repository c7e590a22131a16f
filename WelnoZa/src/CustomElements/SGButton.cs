/*
 * A Button whose gradient colours are chosen by its Type. ACTIVE, and any type not listed, use
 * fixed ColorsHelper blues, CANCEL uses Color.Accent for both ends, and only GENERIC returns the
 * colours stored through the setters. Setting Type raises a property-changed notification named
 * "Type"; setting the colours raises none.
 */
using WelnoZa.Infrastructure.Helpers;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace WelnoZa.CustomElements
{
    public class SGButton : Button, INotifyPropertyChanged
    {
        private Color _startColor;
        private Color _endColor;

        public bool IsActiveButton { get; set; }
        /// <summary>
        /// The setter always stores into _startColor, but the getter returns that value only while
        /// Type is GENERIC. For example, after setting StartColor and then Type = ACTIVE,
        /// StartColor still reads back Blue59.
        /// </summary>
        public new Color StartColor {
            get {
                
                switch (this.Type)
                {
                    case ButtonType.ACTIVE:
                        return ColorsHelper.Blue59;
                    case ButtonType.CANCEL:
                        return Color.Accent;
                    case ButtonType.GENERIC:
                        return _startColor;
                    default:
                        return ColorsHelper.Blue59;
                }
              
            }
            set => _startColor = value;
        }

        public new Color EndColor
        {
            get {
                switch (this.Type)
                {
                    case ButtonType.ACTIVE:
                        return ColorsHelper.Blue5C;
                    case ButtonType.CANCEL:
                        return Color.Accent;
                    case ButtonType.GENERIC:
                        return _endColor;
                    default:
                        return ColorsHelper.Blue5C;
                }

            }
            set => _endColor = value;
        }

        private ButtonType _type { get; set; }
        public  ButtonType Type { 
            get => _type; 
            set {
                _type = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so the Type setter reports "Type"
        /// to listeners.
        /// </summary>
        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

        
        }



    }
}
