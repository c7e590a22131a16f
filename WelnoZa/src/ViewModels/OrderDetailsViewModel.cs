/*
 * Carries the data for one order's details: two bindable bool flags, ShowPaymentButton and
 * ShowCancelButton, and plain read-write properties holding formatted text and raw values.
 * OrderViewModel.GetDetailsViewModel fills it in a single object initializer, so it is a snapshot
 * of the order taken at that moment.
 */
using WelnoZa.Services.DTOs;
using Xamarin.Forms;

namespace WelnoZa.ViewModels {
    /// <summary>
    /// Only the two Show flags go through SetValue. The other properties are stored in private
    /// auto-properties, so assigning them raises no PropertyChanged, and a bound view keeps the
    /// value it first read.
    /// </summary>
    public class OrderDetailsViewModel : BindableObject {

        /// <summary>
        /// Defaults to false; GetDetailsViewModel sets it true only when the order's status equals
        /// WAITING_PAYMENT_CONFIRMATION.
        /// </summary>
        public static BindableProperty ShowPaymentButtonProperty = BindableProperty.Create(propertyName: "ShowPaymentButton",
                                                                                           returnType: typeof(bool),
                                                                                           declaringType: typeof(OrderDetailsViewModel),
                                                                                           defaultValue: false,
                                                                                           defaultBindingMode: BindingMode.TwoWay,
                                                                                           validateValue: null,
                                                                                           propertyChanged: null,
                                                                                           propertyChanging: null,
                                                                                           coerceValue: null,
                                                                                           defaultValueCreator: null);
        /// <summary>
        /// Defaults to false and is set true only for WAITING_FOR_APPROVAL itself. Statuses that
        /// fall to the default waiting-for-approval label leave it false.
        /// </summary>
        public static BindableProperty ShowCancelButtonProperty = BindableProperty.Create(propertyName: "ShowCancelButton",
                                                                                          returnType: typeof(bool),
                                                                                          declaringType: typeof(OrderDetailsViewModel),
                                                                                          defaultValue: false,
                                                                                          defaultBindingMode: BindingMode.TwoWay,
                                                                                          validateValue: null,
                                                                                          propertyChanged: null,
                                                                                          propertyChanging: null,
                                                                                          coerceValue: null,
                                                                                          defaultValueCreator: null);

        public bool ShowPaymentButton {
            get { return (bool)GetValue(ShowPaymentButtonProperty); }
            set { SetValue(ShowPaymentButtonProperty, value); }
        }
        public bool ShowCancelButton {
            get { return (bool)GetValue(ShowCancelButtonProperty); }
            set { SetValue(ShowCancelButtonProperty, value); }
        }

        /// <summary>
        /// Each public property reads and writes a private auto-property of the same type, so the
        /// pair acts as one stored value with no checks or conversion.
        /// </summary>
        private int _id { get; set; }
        public int Id { get { return _id; } set { _id = value; } }

        private Color _color { get; set; }
        /// <summary>
        /// Receives the same colour that OrderViewModel gives its status span.
        /// </summary>
        public Color StatusColor { get { return _color; } set { _color = value; } }

        private string _starAssociatedName { get; set; }
        public string StarName { get { return _starAssociatedName; } set { _starAssociatedName = value; } }

        private bool _needRate { get; set; }
        /// <summary>
        /// Copied unchanged from OrderViewModel.RateRequired.
        /// </summary>
        public bool RateRequired { get { return _needRate; } set { _needRate = value; } }

        private string _orderType { get; set; }
        /// <summary>
        /// Text, not the eOrderType enum: it holds the translation looked up with "ORDER_TYPE_"
        /// plus the enum name.
        /// </summary>
        public string OrderType { get { return _orderType; } set { _orderType = value; } }

        private string _price { get; set; }
        public string Price { get { return _price; } set { _price = value; } }

        private string _orderedDate { get; set; }
        /// <summary>
        /// Already formatted by GetDetailsViewModel as day.month.year with no zero padding.
        /// </summary>
        public string OrderedDate { get { return _orderedDate; } set { _orderedDate = value; } }

        private string _status { get; set; }
        /// <summary>
        /// Translated status label text; StatusValue below keeps the raw status int for
        /// comparisons.
        /// </summary>
        public string Status { get { return _status; } set { _status = value; } }

        private int _statusValue { get; set; }
        public int StatusValue { get { return _statusValue; } set { _statusValue = value; } }

        private string _message { get; set; }
        public string Message { get { return _message; } set { _message = value; } }

        private string _videoURL { get; set; }
        /// <summary>
        /// VideoURL and VideoUrl are two separate stored values that share nothing;
        /// GetDetailsViewModel fills only VideoUrl.
        /// </summary>
        public string VideoURL { get { return _videoURL; } set { _videoURL = value; } }

        private string _videoUrl { get; set; }
        public string VideoUrl { get { return _videoUrl; } set { _videoUrl = value; } }

        private string _photoUrl { get; set; }
        public string PhotoUrl { get { return _photoUrl; } set { _photoUrl = value; } }
    }
}
