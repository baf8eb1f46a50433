/*
 * Exposes a nullable Guid field of the wrapped object as a property, with subclasses providing the
 * storage through InternalValue. GuidValue and the string Value both skip reads and writes while
 * Obj is null. Guid.Empty counts as no value for display and emptiness checks.
 */
using System;

namespace MILEZO.MOB.Data.Property
{
    public abstract class BaseTypeGuidObjProperty<TObj> : BaseObjProperty<TObj>, ITypeGuidObjProperty
        where TObj : class
    {
        #region Properties

        protected abstract Guid? InternalValue { get; set; }

        public Guid? GuidValue
        {
            get
            {
                if (Obj != null)
                    return InternalValue;
                return null;
            }
            set
            {
                if (Obj != null)
                    InternalValue = value;
            }
        }

        public sealed override string Value
        {
            get
            {
                if (Obj != null)
                {
                    if (InternalValue.HasValue)
                        return InternalValue.ToString();
                }
                return null;
            }
            set
            {
                if (Obj != null)
                {
                    if (string.IsNullOrEmpty(value))
                    {
                        InternalValue = null;
                        return;
                    }
                    Guid val = Guid.Empty;
                    // Unparseable text leaves the stored Guid as it was; only null or empty text
                    // clears it.
                    if (Guid.TryParse(value, out val))
                        InternalValue = val;
                }

            }
        }

        #endregion

        public override void Initialize()
        {
        }

        public override string GetDisplay()
        {
            // Guid.Empty displays as "-", the same as a missing value.
            if (this.GuidValue.HasValue && !IsEmptyValue())
                return GuidValue.ToString();
            return "-";
        }

        public override IComparable GetRawValue()
        {
            // Null when no Guid is stored or Obj is null.
            return GuidValue;
        }

        public override bool IsEmptyValue()
        {
            if (this.GuidValue.HasValue)
                return this.GuidValue.Value == Guid.Empty;
            return true;
        }
    }
}
