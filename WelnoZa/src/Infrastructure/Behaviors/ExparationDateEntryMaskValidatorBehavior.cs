namespace WelnoZa.Infrastructure.Behaviors
{
    /// <summary>
    /// Writes the card's expiration date as "MM/YY".
    /// </summary>
    public class ExparationDateEntryMaskValidatorBehavior : EntryLengthValidatorBehavior
    {
        protected override string Format(string text)
        {
            var digits = Digits(text, 4);
            return digits.Length > 2 ? digits.Substring(0, 2) + "/" + digits.Substring(2) : digits;
        }
    }
}
