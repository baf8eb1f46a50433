/*
 * Adapts an integer field of the wrapped object as an enum-typed property. Subclasses supply
 * InternalValue, the raw int store. EnumIntValue, EnumValue and the string Value all read and
 * write through it, and they return null or do nothing while Obj is null. EnumValue converts with
 * TryConvertToEnum, so a stored int that does not decompose into declared members reads as null.
 * GetDisplay maps the int to labels in Enums, splitting it into several labels when Combinable is
 * set, and Validate adds an enum-definition check after the base validation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MILEZO.MOB.Data.Error;
using MILEZO.MOB.Data.Property.Helper;
using MOB.Common.Error;
using MOB.Common.Util;

namespace MILEZO.MOB.Data.Property
{
    public abstract class BaseTypeEnumObjProperty<TObj, TEnum> : BaseObjProperty<TObj>, ITypeEnumObjProperty
        where TObj : class
        where TEnum : struct
    {
        #region Properties

        /// <summary>
        /// Raw integer store on the wrapped object; each public accessor here reaches it only after
        /// checking Obj.
        /// </summary>
        protected abstract int? InternalValue { get; set; }

        /// <summary>
        /// Labels keyed by enum integer value, used by GetDisplay; a value with no key here is
        /// simply left out of the text.
        /// </summary>
        public virtual Dictionary<int, string> Enums { get; protected set; }

        public int? EnumIntValue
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
        /// <summary>
        /// Falls back to the integer of default(TEnum), which is 0 for an enum, when there is no
        /// value or no Obj.
        /// </summary>
        public int SafeEnumIntValue
        {
            get => this.EnumIntValue ?? Convert.ToInt32(default(TEnum));
        }
        public TEnum? EnumValue
        {
            get
            {
                if (Obj != null)
                {
                    if (InternalValue.HasValue)
                    {
                        // Yields null, not the raw number, when the int does not decompose into
                        // declared members; see TryConvertToEnum.
                        if (InternalValue.Value.TryConvertToEnum<TEnum>(out TEnum result))
                            return result;
                    }
                        
                }
                return null;
            }
            set
            {
                if (Obj != null)
                {
                    if (value.HasValue)
                    {
                        try
                        {
                            // Conversion failures are logged and swallowed, so the stored value
                            // stays unchanged.
                            InternalValue = Convert.ToInt32(value);
                        }
                        catch (Exception e)
                        {
                            D.LogC("Value set is not defined: {0}, {1}", value, e);
                        }
                    }
                    else
                        InternalValue = null;
                }
            }
        }

        /// <summary>
        /// When true, GetDisplay treats the value as a sum of members and lists each matching
        /// label.
        /// </summary>
        public bool Combinable { get; set; }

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
                    int val = 0;
                    // Text that does not parse as an int is ignored and the previous value is
                    // kept; only null or empty text clears it.
                    if (int.TryParse(value, out val))
                        InternalValue = val;
                }
                    
            }
        }

        public int Min { get; set; }

        public int Max { get; set; }

        #endregion

        protected BaseTypeEnumObjProperty()
        {
            Combinable = false;
        }

        public override void Initialize()
        {
        }

        public override string GetDisplay()
        {
            StringBuilder sb = new StringBuilder();
            if (IsEmptyValue())
                return "-";
            // Example with members 1, 2 and 4 and a value of 6: 4 fits and leaves 2, 2 fits and
            // leaves 0, 1 does not fit, giving the labels for 2 and 4.
            if (Combinable)
            {
                var value = this.EnumIntValue;
                var locationInEnumArray = Enum.GetValues(typeof(TEnum));
                // Enum.GetValues returns members sorted by numeric value, so this walks from the
                // largest down, subtracting each one that still fits into the remainder.
                for (var index = locationInEnumArray.Length - 1; index >= 0; index--)
                {
                    var enumVal = (int)locationInEnumArray.GetValue(index);
                    if (enumVal <= value)
                    {
                        value = value - enumVal;
                        if (Enums.ContainsKey(enumVal))
                        {
                            // Labels are prepended, so the final text runs from the smaller
                            // members to the larger ones.
                            if (sb.Length == 0)
                                sb.Append(Enums[enumVal]);
                            else
                                sb.Insert(0, Enums[enumVal] + " ,");
                        }
                    }
                }
            }
            else
            {
                // A non-combinable value shows one label, or empty text if Enums has no entry for
                // it.
                if (Enums.ContainsKey(EnumIntValue.Value))
                    sb.Append(Enums[EnumIntValue.Value]);
            }
            return sb.ToString();
        }

        public override IComparable GetRawValue()
        {
            return EnumIntValue;
        }

        public TEnum GetValue(params int[] indeces)
        {
            // Picks by position in the value array sorted by Enum.GetValues, not by numeric value;
            // with a one-dimensional array, exactly one index is expected.
            return (TEnum)Enum.GetValues(typeof(TEnum)).GetValue(indeces);
        }

        public override MobErrorInfo Validate()
        {
            //call general validation first
            var generalResult = base.Validate();
            if (generalResult != null)
                return generalResult;

            // Hidden or read-only properties skip the enum check.
            if (Metadata.Visible && !Metadata.ReadOnly)
            {
                if (this.EnumValue.HasValue)
                {
                    // EnumValue has already passed TryConvertToEnum, so this rejects sums that are
                    // not themselves declared, such as 3 when only 1 and 2 are declared.
                    var isValid = Enum.IsDefined(typeof(TEnum), this.EnumValue.Value);
                    if (!isValid)
                    {
                        var error = new DataErrorHelper().GetMobErrorInfo(DataErrorCode.PropertyInvalid, MobErrorType.Validation);
                        error.Message = string.Format(Resources.DataStrings.Error_MessagePropertyInvalid, Metadata.DisplayName);
                        return error;
                    }
                }
            }

            return null;
        }
    }
}
