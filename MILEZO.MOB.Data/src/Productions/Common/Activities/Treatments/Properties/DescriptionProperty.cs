/*
 * Exposes a treatment's free-text description as a string property, keeping the text in
 * Description and bounding it from zero to the metadata's MaxLength.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;
using System;

namespace MILEZO.MOB.Data.Productions.Common.Activities.Treatments.Properties
{
    public static class DescriptionProperty
    {
        public static readonly string METADATA_ID = "description";
    }

    public class DescriptionProperty<TObj> : BaseTypeStringObjProperty<TObj>
        where TObj : class, ITreatment
    {
        protected override string InternalValue
        {
            // Reads and writes go straight to the treatment with no trimming, so null stays null.
            get { return Obj.Description; }
            set { Obj.Description = value; }
        }

        public DescriptionProperty(StringPropMetadata propMeta)
        {
            Metadata = new ObjMetadata
            {
                Id = DescriptionProperty.METADATA_ID,
                Name = DescriptionProperty.METADATA_ID,
                DisplayName = ProductionsPropertyStrings.TreatmentPropertyName_Description,
                ValueType = DataType.String,
                Required = propMeta.Required
            };

            // These are the same zero-to-MaxLength bounds as the other treatment text properties;
            // with a MaxLength of 200 the range is 0 to 200.
            Min = 0;
            Max = propMeta.MaxLength;
        }
    }
}
