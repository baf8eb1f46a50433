/*
 * String property for a power failure's description. It maps straight onto the model field, and
 * its required flag and maximum length are taken from the shared PowerFailureObjectInfo
 * definition, so these limits live in one place.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Farm;
using System;

namespace MILEZO.MOB.Data.Farms.Activities.PowerFailures.Property
{
    public class DescriptionProperty : BaseTypeStringObjProperty<FarmPowerFailure>
    {
        public static readonly string METADATA_ID = "description";

        protected override string InternalValue
        {
            get { return Obj.Description; }
            set { Obj.Description = value; }
        }

        public DescriptionProperty()
        {
            // A new definition object is built on each construction only to read its Description
            // settings.
            var info = new PowerFailureObjectInfo();

            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = ActivityLogMngtPropertyStrings.PowerFailurePropertyName_Description,
                ValueType = DataType.String,
                Required = info.Description.Required
            };

            // Lower bound 0, paired with the definition's MaxLength as the upper bound.
            Min = 0;
            Max = info.Description.MaxLength;
        }
    }
}
