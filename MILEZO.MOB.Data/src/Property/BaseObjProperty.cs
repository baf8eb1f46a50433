/*
 * Base for a property bound to an object of type TObj. Subclasses supply the string Value, the
 * display text and a comparable raw value, while this class reads the shared ObjMetadata for the
 * display name and the required-field check. Validate calls IsRequiredFieldFillIn, which calls
 * IsEmptyValue, so overriding either one changes validation.
 */
using MILEZO.MOB.Data.Error;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Units;
using MOB.Common.Error;
using System;

namespace MILEZO.MOB.Data.Property
{
    public abstract class BaseObjProperty<TObj> : IObjProperty
        where TObj : class
    {
        public virtual TObj Obj { get; set; }

        public abstract string Value { get; set; }

        public virtual ObjMetadata Metadata { get; protected set; }


        public abstract void Initialize();

        public virtual string GetDisplayName()
        {
            return Metadata.DisplayName;
        }

        public abstract string GetDisplay();

        public virtual bool IsRequiredFieldFillIn()
        {
            // Passes when the field is hidden, optional or non-empty. For example, a visible,
            // required field whose Value is "" gives false, and Validate then returns a
            // RequiredField error naming Metadata.DisplayName.
            return !Metadata.Visible || !Metadata.Required || !IsEmptyValue();
        }

        public virtual bool IsEmptyValue()
        {
            return string.IsNullOrEmpty(Value);
        }

        public abstract IComparable GetRawValue();

        public virtual MobErrorInfo Validate()
        {
            DataErrorHelper vDataErrorHelper = new DataErrorHelper();

            if (!IsRequiredFieldFillIn())
            {
                MobErrorInfo vInfo = vDataErrorHelper.GetMobErrorInfo(DataErrorCode.RequiredField, MobErrorType.Error);

                vInfo.Message = string.Format(DataStrings.Error_MessagePropertyRequired, Metadata.DisplayName);

                return vInfo;
            }

            return null;
        }
    }
}
