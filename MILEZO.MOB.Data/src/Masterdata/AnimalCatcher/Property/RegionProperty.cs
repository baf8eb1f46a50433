/*
 * Edits the Region field of an animal catcher as a string property. Its required flag and maximum
 * length come from the Region entry of AnimalCatcherObjectInfo, so changes to that definition
 * apply here.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.AnimalCatcher;
using System;

namespace MILEZO.MOB.Data.Masterdata.AnimalCatcher.Property
{
    public class RegionProperty : BaseTypeStringObjProperty<AnimalCatcher>
    {
        public static readonly string METADATA_ID = "region";

        /// <summary>
        /// Goes directly to Obj.Region, so a catcher must be bound first.
        /// </summary>
        protected override string InternalValue
        {
            get { return Obj.Region; }
            set { Obj.Region = value; }
        }

        public RegionProperty()
        {
            var IAnimalCatcher = new AnimalCatcherObjectInfo();
            Metadata = new Data.Property.ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MasterDataPropertyStrings.AnimalCatcherPropertyName_Region,
                ValueType = Data.Property.DataType.String,
                Required = IAnimalCatcher.Region.Required
            };

            // The minimum length of 0 makes Required the only check against an empty region.
            base.Min = 0;
            Max = IAnimalCatcher.Region.MaxLength;
        }
    }
}
