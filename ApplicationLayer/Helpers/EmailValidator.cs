using System.Text.RegularExpressions;

namespace PrilaDex.JPK.ApplicationLayer.Helpers
{
    public static class EmailValidator
    {
        /// <summary>
        /// True for exactly one '@' with text before it and a dotted domain after it, e.g.
        /// "jan@firma.pl"; false for blank text.
        /// </summary>
        public static bool IsEmailValid(string email)
        {
            if (string.IsNullOrWhiteSpace(email))
            {
                return false;
            }

            return Regex.IsMatch(email, @"^[^@\s]+@[^@\s.]+(\.[^@\s.]+)+$");
        }
    }
}
