/*
 * Maps a vaccination's dose amount, a nullable decimal on the object, to a numeric property. The
 * value passes through both accessors without rounding. The display precision, bounds and required
 * flag are fixed at construction.
 */
using System;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Metadata;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.Data.Productions.Common.Activities.Vaccinations.Properties
{
    public static class DosageProperty
    {
        public static readonly string METADATA_ID = "dosage";
    }

    public class DosageProperty<TObj> : BaseTypeNumericObjProperty<TObj>
        where TObj : class, IVaccination
    {
        /// <summary>
        /// The value passes through without a cast, unlike the day-count properties that truncate
        /// to int?. A 0.125 set here is stored as 0.125, with no rounding to Precision in this
        /// accessor.
        /// </summary>
        protected override decimal? InternalValue
        {
            get { return Obj.Dosage; }
            set { Obj.Dosage = value; }
        }

        /// <summary>
        /// Precision 2 lets a fractional dose such as 0.5 be shown and entered. The range limits
        /// come from settings.
        /// </summary>
        public DosageProperty(NumericPropMetadata propMeta)
        {
            Metadata = new ObjMetadata
            {
                Id = DosageProperty.METADATA_ID,
                Name = DosageProperty.METADATA_ID,
                DisplayName = ProductionsPropertyStrings.VaccinationPropertyName_Dosage,
                ValueType = DataType.NumericV2,
                Required = propMeta.Required,
                Precision = 2
            };

            // Unlike the string properties, the lower bound can be configured too, so both ends
            // come from propMeta.
            Min = propMeta.Min;
            Max = propMeta.Max;
        }
    }
}
