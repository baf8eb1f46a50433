/*
 * Exposes a campylobacter record's free-text description as a string property, mapping reads and
 * writes to the object's Description.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;

namespace MILEZO.MOB.Data.Productions.Common.Activities.Campylobacters.Properties
{
    public static class DescriptionProperty
    {
        public static readonly string METADATA_ID = "description";
    }

    public class DescriptionProperty<TObj> : BaseTypeStringObjProperty<TObj>
        where TObj : class, ICampylobacter
    {
        protected override string InternalValue
        {
            get { return Obj.Description; }
            set { Obj.Description = value; }
        }

        public DescriptionProperty(StringPropMetadata propMeta)
        {
            // Only requiredness comes from the supplied string metadata; the id, name, label and
            // value type are fixed here.
            Metadata = new ObjMetadata
            {
                Id = DescriptionProperty.METADATA_ID,
                Name = DescriptionProperty.METADATA_ID,
                DisplayName = ProductionsPropertyStrings.CampylobacterPropertyName_Description,
                ValueType = DataType.String,
                Required = propMeta.Required,
            };
            // The lower limit 0 and the upper limit propMeta.MaxLength are handed to the base
            // string property as its bounds.
            Min = 0;
            Max = propMeta.MaxLength;
        }
    }

}
