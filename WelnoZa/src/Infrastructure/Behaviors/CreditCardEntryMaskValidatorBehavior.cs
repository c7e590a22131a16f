/*
 * Masks card-number entry text: the base behaviour passes each new text through Format, which
 * keeps at most 16 digits and groups them by four.
 */
namespace WelnoZa.Infrastructure.Behaviors
{
    /// <summary>
    /// Writes the card number as groups of four digits: "0000 0000 0000 0000".
    /// </summary>
    public class CreditCardEntryMaskValidatorBehavior : EntryLengthValidatorBehavior
    {
        protected override string Format(string text)
        {
            var digits = Digits(text, 16);
            var masked = new System.Text.StringBuilder();
            for (int i = 0; i < digits.Length; i++)
            {
                // A space goes before indices 4, 8 and 12, so the nine digits 123456789 become
                // "1234 5678 9".
                if (i > 0 && i % 4 == 0)
                {
                    masked.Append(' ');
                }
                masked.Append(digits[i]);
            }
            return masked.ToString();
        }
    }
}
