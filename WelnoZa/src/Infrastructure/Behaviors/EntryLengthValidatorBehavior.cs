using Xamarin.Forms;

namespace WelnoZa.Infrastructure.Behaviors
{
    /// <summary>
    /// Keeps the entry's text at most MaxLength characters long. The mask behaviours derive from it
    /// and rewrite the text through Format.
    /// </summary>
    public class EntryLengthValidatorBehavior : Behavior<Entry>
    {
        public int MaxLength { get; set; }

        protected override void OnAttachedTo(Entry entry)
        {
            entry.TextChanged += OnEntryTextChanged;
            base.OnAttachedTo(entry);
        }

        protected override void OnDetachingFrom(Entry entry)
        {
            entry.TextChanged -= OnEntryTextChanged;
            base.OnDetachingFrom(entry);
        }

        protected virtual string Format(string text)
        {
            return text;
        }

        private void OnEntryTextChanged(object sender, TextChangedEventArgs e)
        {
            var entry = (Entry)sender;
            if (e.NewTextValue == null)
            {
                return;
            }
            var text = Format(e.NewTextValue);
            if (text.Length > MaxLength)
            {
                text = text.Substring(0, MaxLength);
            }
            if (text != e.NewTextValue)
            {
                entry.Text = text;
            }
        }

        /// <summary>
        /// The digits of the text, at most count of them.
        /// </summary>
        protected static string Digits(string text, int count)
        {
            var digits = new System.Text.StringBuilder();
            foreach (var c in text)
            {
                if (char.IsDigit(c) && digits.Length < count)
                {
                    digits.Append(c);
                }
            }
            return digits.ToString();
        }
    }
}
