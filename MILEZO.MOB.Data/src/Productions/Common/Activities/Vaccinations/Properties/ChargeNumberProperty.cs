/*
 * Maps a vaccination's charge number, a free-text string field, to a string property whose
 * required flag and maximum length come from the supplied settings metadata.
 */
using System;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Metadata;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.Data.Productions.Common.Activities.Vaccinations.Properties
{
    public static class ChargeNumberProperty
    {
        public static readonly string METADATA_ID = "chargenumber";
    }

    public class ChargeNumberProperty<TObj> : BaseTypeStringObjProperty<TObj>
        where TObj : class, IVaccination
    {
        protected override string InternalValue
        {
            get { return Obj.ChargeNumber; }
            set { Obj.ChargeNumber = value; }
        }

        public ChargeNumberProperty(StringPropMetadata propMeta)
        {
            // Metadata is replaced whole, so nothing the base constructor put on it survives; only
            // Required varies with settings.
            Metadata = new ObjMetadata
            {
                Id = ChargeNumberProperty.METADATA_ID,
                Name = ChargeNumberProperty.METADATA_ID,
                DisplayName = ProductionsPropertyStrings.VaccinationPropertyName_ChargeNumber,
                ValueType = DataType.String,
                Required = propMeta.Required
            };

            // Min is fixed at 0 and Max copies propMeta.MaxLength, so a configured MaxLength of 30
            // gives bounds of 0 and 30.
            Min = 0;
            Max = propMeta.MaxLength;
        }
    }
}
