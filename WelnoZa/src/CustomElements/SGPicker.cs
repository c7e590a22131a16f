/*
 * Drop-down field drawn as a rounded frame, with a translated caption on the left, the current
 * choice on the right, an arrow image and a hidden Picker that holds the list. Tapping the frame
 * focuses the hidden Picker so the platform chooser opens. PickerSourceType chooses the list from
 * PickerItemsSource (1 order types, 2 contact reasons, 3 countries, 4 currencies), and any other
 * value leaves it empty. Each selection writes its text to the right label. When OnPickerSelect
 * has subscribers, the text is also looked up in the same source so its key can be sent back.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using WelnoZa.Core;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace WelnoZa.CustomElements
{
    public class SGPicker : SGFrame
    {
        /// <summary>
        /// Kept in the layout but invisible; it only supplies the native chooser and the selected
        /// index.
        /// </summary>
        Picker _picker { get; set; }
        public Dictionary<string, string> Items { get; set; }
        public Label rifghtLabel { get; set; }
        Label leftLabel { get; set; }
        public event System.EventHandler OnPickerSelect;

        /// <summary>
        /// Holds display strings only; keys are recovered later by matching these strings against
        /// the source dictionary.
        /// </summary>
        public ObservableCollection<string> PickerItems { get; set; }
        public SGPicker()
        {
            PickerItems = new ObservableCollection<string>();
            Items = new Dictionary<string, string>();
            _picker = new Picker();
            _picker.SelectedIndexChanged += OnSelectItem;
            _picker.IsVisible = false;

            StackLayout layout = new StackLayout()
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Padding = 0,
                Margin = 0,
            };

            // At construction LeftLabel still holds its empty default; real captions arrive
            // through LeftLabelChanged.
            leftLabel = new Label
            {
                Text = LeftLabel,
                HorizontalOptions = LayoutOptions.Start,
                HorizontalTextAlignment = TextAlignment.Start,
                TextColor = Color.White,
            };

            rifghtLabel = new Label
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                HorizontalTextAlignment = TextAlignment.End,
                TextColor = Color.White,
            };

            Image navig = new Image()
            {
                Source = ImageSource.FromFile("arrow"),
            };
            

            layout.Children.Add(leftLabel);
            layout.Children.Add(rifghtLabel);
            layout.Children.Add(navig);
            layout.Children.Add(_picker);

            base.HasShadow = false;
            base.Content = layout;
            base.Padding = 12;
            base.CornerRadius = 6;
            TopRounded = BotRounded = true;

            // The whole frame is the tap target, not only the arrow.
            TapGestureRecognizer tap_gesture = new TapGestureRecognizer(TapOnFrame);
            base.GestureRecognizers.Add(tap_gesture);
        }
        public static readonly BindableProperty LeftLabelProperty =
                BindableProperty.Create(
                    propertyName: "LeftLabel",
                    returnType: typeof(string),
                    declaringType: typeof(SGPicker),
                    defaultValue: string.Empty,
                    defaultBindingMode: BindingMode.OneWay,
                    validateValue: null,
                    propertyChanged: LeftLabelChanged);
        /// <summary>
        /// Holds a translation key, not display text; the label shows the value translated for the
        /// current language.
        /// </summary>
        public string LeftLabel
        {
            get { return (string)GetValue(LeftLabelProperty); }
            set { SetValue(LeftLabelProperty, value); }
        }
        private static void LeftLabelChanged(BindableObject bindable, object oldValue, object newValue)
        {
            SGPicker control = (SGPicker)bindable;
            control.leftLabel.Text = TranslationManager.CurrentLanguageData.hetValueByKey((string)newValue);
        }

        public static readonly BindableProperty PickerSourceTypeProperty =
        BindableProperty.Create(
            propertyName: "PickerSourceType",
            returnType: typeof(int),
            declaringType: typeof(SGPicker),
            defaultValue: -1,
            defaultBindingMode: BindingMode.OneWay,
            validateValue: null,
            propertyChanged: PickerSourceTypeChanged);
        /// <summary>
        /// For types 1 and 2, PickerItemsSource.Init must already have run, because those maps are
        /// null until then.
        /// </summary>
        public int PickerSourceType
        {
            get { return (int)GetValue(PickerSourceTypeProperty); }
            set { SetValue(PickerSourceTypeProperty, value); }
        }
        private static void PickerSourceTypeChanged(BindableObject bindable, object oldValue, object newValue)
        {
            SGPicker control = (SGPicker)bindable;
            // Cleared first, as in Refresh, so setting the type again does not append a second copy.
            control.PickerItems.Clear();
            // Writing the same value back raises no second change, because a bindable property
            // only notifies when its value differs.
            control.PickerSourceType = (int)newValue;
            // Type 1 lists every order type, the video type included; only Refresh can leave the
            // video type out.
            if (control.PickerSourceType == 1)
                foreach (string item in PickerItemsSource.OrderTypes.Values.ToList())
                    control.PickerItems.Add(item);
            else if (control.PickerSourceType == 2)
                foreach (string item in PickerItemsSource.ContactUsTypes.Values.ToList())
                    control.PickerItems.Add(item);
            else if (control.PickerSourceType == 3)
                foreach (string item in PickerItemsSource.Countries.Values.ToList())
                    control.PickerItems.Add(item);
            else if (control.PickerSourceType == 4)
                foreach (string item in PickerItemsSource.Currency.Values.ToList())
                    control.PickerItems.Add(item);
            control._picker.ItemsSource = control.PickerItems;
            control._picker.SelectedIndex = 0;
        }

        public static void HideVideoOrderType()
        {
        }

        public void Refresh(bool hideVideoOrder)
        {
            // Rebuilds the list in place; the Picker already observes PickerItems, so ItemsSource
            // is not assigned again.
            PickerItems.Clear();
            if (this.PickerSourceType == 1)
                foreach (KeyValuePair<object, string> item in PickerItemsSource.OrderTypes)
                {
                    // With hideVideoOrder true, every entry except the video type is kept, and
                    // with false every entry is kept, so the three order types give two rows or
                    // three.
                    if (hideVideoOrder && (int)item.Key != (int)Services.DTOs.eOrderType.VIDEO)
                    {
                        this.PickerItems.Add(item.Value);
                    }
                    else if (!hideVideoOrder)
                    {
                        this.PickerItems.Add(item.Value);
                    }
                }
            else if (this.PickerSourceType == 2)
                foreach (string item in PickerItemsSource.ContactUsTypes.Values.ToList())
                    this.PickerItems.Add(item);
            else if (this.PickerSourceType == 3)
                foreach (string item in PickerItemsSource.Countries.Values.ToList())
                    this.PickerItems.Add(item);
            else if (this.PickerSourceType == 4)
                foreach (string item in PickerItemsSource.Currency.Values.ToList())
                    this.PickerItems.Add(item);
            _picker.SelectedIndex = 0;
            // The direct call makes the right label and OnPickerSelect match the rebuilt list even
            // when the index was already 0 and no change event fires.
            OnSelectItem(_picker, null);
        }

        void OnSelectItem(object sender, System.EventArgs e)
        {
            var picker = sender as Picker;
            // Null when nothing is selected, which leaves the right label empty.
            var selectedItem = (string)picker.SelectedItem;

            rifghtLabel.Text = selectedItem;
            // Stays default, with a null key and a null value, when there are no subscribers or
            // when no entry matches the text.
            System.Collections.Generic.KeyValuePair<object, string> selected = new System.Collections.Generic.KeyValuePair<object, string>();
            if (OnPickerSelect != null)
            {
                // Matching by display text means the labels in a source must be distinct, because
                // SingleOrDefault throws when two entries match.
                if (this.PickerSourceType == 1)
                    selected = PickerItemsSource.OrderTypes.SingleOrDefault(v => v.Value == selectedItem);
                else if (this.PickerSourceType == 2)
                    selected = PickerItemsSource.ContactUsTypes.SingleOrDefault(v => v.Value == selectedItem);
                else if (this.PickerSourceType == 3)
                    selected = PickerItemsSource.Countries.SingleOrDefault(v => v.Value == selectedItem);
                else if (this.PickerSourceType == 4)
                    selected = PickerItemsSource.Currency.SingleOrDefault(v => v.Value == selectedItem);

                PickerSelect pickerEvent = new PickerSelect
                {
                    Selectedkey = selected.Key,
                    SelectedValue = selected.Value
                };
                OnPickerSelect(this, pickerEvent);
            }
            // On iOS, unfocusing closes the picker's input view after each choice.
            if (Device.RuntimePlatform == Device.iOS)
            {
                _picker.Unfocus();
            }

        }
        private void TapOnFrame(View arg1, object arg2)
        {
            if (_picker != null)
                _picker.Focus();
        }
    }
    /// <summary>
    /// Event data for OnPickerSelect: Selectedkey is the source dictionary key (a boxed int for
    /// types 1 and 2) and SelectedValue is the label shown.
    /// </summary>
    public class PickerSelect : System.EventArgs
    {
        public object SelectedValue { get; set; }
        public object Selectedkey { get; set; }
    }
}
