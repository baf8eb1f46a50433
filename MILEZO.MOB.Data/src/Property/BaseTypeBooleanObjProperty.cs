/*
 * Base for a nullable boolean property. BoolValue and the string Value both map onto the
 * subclass's InternalValue, and GetDisplay picks one of two labels that the subclass supplies.
 * Both accessors do nothing while Obj is null.
 */
using MILEZO.MOB.Data.Resources;
using MOB.Common.Error;
using System;

namespace MILEZO.MOB.Data.Property
{
    public abstract class BaseTypeBooleanObjProperty<TObj> : BaseObjProperty<TObj>, ITypeBooleanObjProperty
        where TObj : class
    {
        public bool? BoolValue
        {
            get
            {
                if (Obj != null)
                {
                    return InternalValue;
                }

                return null;
            }
            set
            {
                if (Obj != null)
                {
                    InternalValue = value;
                }
            }
        }

        public abstract string[] BoolDisplay { get; }

        public sealed override string Value
        {
            get
            {
                if (Obj != null)
                {
                    if (InternalValue != null)
                    {
                        return InternalValue.ToString();
                    }
                }

                return null;
            }
            set
            {
                if (Obj != null)
                {
                    // Null or empty text clears the value. Text that bool.TryParse rejects, such
                    // as "yes", leaves the stored value unchanged.
                    if (string.IsNullOrEmpty(value))
                    {
                        InternalValue = null;
                    }
                    else
                    {
                        bool vBoolValue = false;

                        if (bool.TryParse(value, out vBoolValue))
                        {
                            InternalValue = vBoolValue;
                        }
                    }
                }
            }
        }

        protected abstract bool? InternalValue { get; set; }

        public override void Initialize()
        {
        }

        public override string GetDisplay()
        {
            // BoolDisplay holds the false label at index 0 and the true label at index 1. With no
            // value, or without exactly two labels, the fixed No string is shown.
            if (BoolValue != null && BoolDisplay.Length == 2)
            {
                return BoolDisplay[BoolValue ?? false ? 1 : 0];
            }
            
            return DataStrings.BooleanPropertyValue_No;
        }

        /// <summary>
        /// Returns the nullable bool boxed, so an unset value yields null.
        /// </summary>
        public override IComparable GetRawValue()
        {
            return BoolValue;
        }
    }
}
