/*
 * Placeholder that satisfies IObjProperty for a divider entry: it holds metadata and a plain Value
 * but has no display text, raw value or validation error.
 */
using System;

namespace MILEZO.MOB.Data.Property
{
    public abstract class BaseTypeDividerProperty : IObjProperty
    {
        public ObjMetadata Metadata { get; protected set; }

        public string Value { get; set; }


        public void Initialize()
        {
        }

        public string GetDisplay()
        {
            return null;
        }

        public IComparable GetRawValue()
        {
            return null;
        }

        public bool IsRequiredFieldFillIn()
        {
            return false;
        }

        public bool IsEmptyValue()
        {
            return false;
        }

        /// <summary>
        /// Returns null directly, so the false from IsRequiredFieldFillIn never raises an error.
        /// </summary>
        public global::MOB.Common.Error.MobErrorInfo Validate()
        {
            return null;
        }
    }
}
