using System;

namespace PrilaDex.JPK.ApplicationLayer.Helpers
{
    /// <summary>
    /// The display label of an enum member, read by EnumHelper.GetStringValue.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class StringValueAttribute : Attribute
    {
        public StringValueAttribute(string value)
        {
            Value = value;
        }

        public string Value { get; }
    }
}
