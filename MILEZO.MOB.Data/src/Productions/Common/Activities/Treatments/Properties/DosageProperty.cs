/*
 * Exposes a treatment's dosage as a decimal numeric property with two decimals, taking its
 * required flag and bounds from the numeric metadata.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;
using System;

namespace MILEZO.MOB.Data.Productions.Common.Activities.Treatments.Properties
{
    public static class DosageProperty
    {
        public static readonly string METADATA_ID = "dosage";
    }

    public class DosageProperty<TObj> : BaseTypeNumericObjProperty<TObj>
        where TObj : class, ITreatment
    {
        protected override decimal? InternalValue
        {
            // Unlike the day counts, the decimal is stored as it is with no cast, so a dose of 2.5
            // keeps its fraction.
            get { return Obj.Dosage; }
            set { Obj.Dosage = value; }
        }

        public DosageProperty(NumericPropMetadata propMeta)
        {
            // Precision 2 shows and takes a fractional dose such as 2.5.
            Metadata = new ObjMetadata()
            {
                Id = DosageProperty.METADATA_ID,
                Name = DosageProperty.METADATA_ID,
                DisplayName = ProductionsPropertyStrings.TreatmentPropertyName_Dosage,
                ValueType = DataType.NumericV2,
                Required = propMeta.Required,
                Precision = 2
            };

            // The bounds come straight from propMeta and are not adjusted here.
            Min = propMeta.Min;
            Max = propMeta.Max;
        }
    }
}
