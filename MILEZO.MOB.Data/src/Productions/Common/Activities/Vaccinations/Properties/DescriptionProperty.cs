/*
 * Maps a vaccination's free-text description to a string property, with the required flag and
 * maximum length taken from the settings metadata passed in.
 */
using System;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Settings;
using MILEZO.Shared.Core.Metadata;
using MILEZO.MOB.Data.Resources;
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.Data.Productions.Common.Activities.Vaccinations.Properties
{
    public static class DescriptionProperty
    {
        public static readonly string METADATA_ID = "description";
    }

    public class DescriptionProperty<TObj> : BaseTypeStringObjProperty<TObj>
        where TObj : class, IVaccination
    {
        protected override string InternalValue
        {
            get { return Obj.Description; }
            set { Obj.Description = value; }
        }

        public DescriptionProperty(StringPropMetadata propMeta)
        {
            // Id and Name share the "description" key, and the shown label is the localized
            // resource string.
            Metadata = new ObjMetadata
            {
                Id = DescriptionProperty.METADATA_ID,
                Name = DescriptionProperty.METADATA_ID,
                DisplayName = ProductionsPropertyStrings.VaccinationPropertyName_Description,
                ValueType = DataType.String,
                Required = propMeta.Required
            };

            // Max mirrors propMeta.MaxLength, so a configured 200 gives bounds of 0 to 200.
            Min = 0;
            Max = propMeta.MaxLength;
        }
    }
}
