using System;

namespace MILEZO.MOB.UI.Utility
{
    /// <summary>
    /// Names where the display string of an enum member comes from: with ValueSource.Resource the
    /// value is the key of the resource string.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class StringSourceAttribute : Attribute
    {
        public enum ValueSource
        {
            Resource
        }

        public ValueSource Source { get; private set; }

        public string Value { get; private set; }

        public StringSourceAttribute(ValueSource source, string value)
        {
            this.Source = source;
            this.Value = value;
        }
    }
}
