/*
 * Exposes a string field of the wrapped object as a text property, with the subclass providing
 * storage through InternalValue. Reads return null and writes are ignored while Obj is null. Null
 * or empty text displays as "-", and Validate adds a maximum-length check after the base
 * validation.
 */
using MILEZO.MOB.Data.Error;
using MILEZO.MOB.Data.Resources;
using MOB.Common.Error;
using System;
using System.Linq;

namespace MILEZO.MOB.Data.Property
{
    public abstract class BaseTypeStringObjProperty<TObj> : BaseObjProperty<TObj>, ITypeStringObjProperty
        where TObj : class
    {
        #region Properties

        protected abstract string InternalValue { get; set; }

        public int Min { get; set; }

        /// <summary>
        /// Maximum number of characters that Validate accepts.
        /// </summary>
        public int Max { get; set; }

        public sealed override string Value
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
                {
                    InternalValue = value;
                }
            }
        }

        #endregion

        #region Methods

        public override void Initialize()
        {
            //nothing to do
        }

        #region Display methods

        public override string GetDisplay()
        {
            if (!string.IsNullOrEmpty(this.Value))
                return this.Value;
            return "-";
        }

        public override IComparable GetRawValue()
        {
            // The raw string, possibly null.
            return this.Value;
        }

        #endregion

        #endregion

        #region Validation methods

        public override MobErrorInfo Validate()
        {
            //call general validation first
            var generalResult = base.Validate();
            if (generalResult != null)
                return generalResult;

            // Only visible, editable properties are length-checked, and empty text always passes.
            if (this.Metadata.Visible && !this.Metadata.ReadOnly)
            {
                if (!string.IsNullOrEmpty(this.Value))
                {
                    // Compares the character count: with Max 5, "abcdef" (6) fails and "abcde"
                    // passes.
                    if (this.Value.Length > this.Max)
                    {
                        var error = new DataErrorHelper().GetMobErrorInfo(DataErrorCode.PropertyExceedMaxLength, MobErrorType.Validation);
                        error.Message = string.Format(DataStrings.Error_MessagePropertyExceedMaxLength, this.Metadata.DisplayName, this.Max);
                        return error;
                    }
                }
            }

            return null;
        }

        #endregion
    }
}
