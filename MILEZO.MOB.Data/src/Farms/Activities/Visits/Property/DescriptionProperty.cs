/*
 * String property for a visit's description. It maps directly to the model field, and its required
 * flag and maximum length are read from the shared VisitObjectInfo definition, so those limits
 * stay in one place.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Farm;
using System;

namespace MILEZO.MOB.Data.Farms.Activities.Visits.Property
{
    public class DescriptionProperty : BaseTypeStringObjProperty<FarmVisit>
    {
        public static readonly string METADATA_ID = "description";

        protected override string InternalValue
        {
            get { return Obj.Description; }
            set { Obj.Description = value; }
        }

        public DescriptionProperty()
        {
            // A new definition instance is built here only so its Description settings can be
            // read.
            var info = new VisitObjectInfo();

            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = ActivityLogMngtPropertyStrings.VisitPropertyName_Description,
                ValueType = DataType.String,
                Required = info.Description.Required
            };

            // The lower bound is 0 and the upper bound is the definition's MaxLength.
            Min = 0;
            Max = info.Description.MaxLength;
        }
    }
}
