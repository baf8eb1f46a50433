/*
 * Exposes a treatment's charge number as a string property with a Min of zero and a Max taken from
 * the string metadata's MaxLength.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;
using System;

namespace MILEZO.MOB.Data.Productions.Common.Activities.Treatments.Properties
{
    public static class ChargeNumberProperty
    {
        public static readonly string METADATA_ID = "chargenumber";
    }

    public class ChargeNumberProperty<TObj> : BaseTypeStringObjProperty<TObj>
        where TObj : class, ITreatment
    {
        protected override string InternalValue
        {
            // The value passes through unchanged, so null or empty strings reach ChargeNumber as
            // given.
            get { return Obj.ChargeNumber; }
            set { Obj.ChargeNumber = value; }
        }

        public ChargeNumberProperty(StringPropMetadata propMeta)
        {
            Metadata = new ObjMetadata()
            {
                Id = ChargeNumberProperty.METADATA_ID,
                Name = ChargeNumberProperty.METADATA_ID,
                DisplayName = ProductionsPropertyStrings.TreatmentPropertyName_ChargeNumber,
                ValueType = DataType.String,
                Required = propMeta.Required
            };

            // Min 0 and MaxLength form the bounds, so a MaxLength of 20 gives the range 0 to 20.
            Min = 0;
            Max = propMeta.MaxLength;
        }
    }
}
