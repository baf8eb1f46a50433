/*
 * Edits the Name field of an animal catcher, the same field BaseAnimalCatcherProperty shows for a
 * referenced catcher. The required flag and maximum length come from the Name entry of
 * AnimalCatcherObjectInfo.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Plugins.Main.AnimalCatcher;
using MOB.Common.Helper;
using System;

namespace MILEZO.MOB.Data.Masterdata.AnimalCatcher.Property
{
    public class NameProperty : BaseTypeStringObjProperty<AnimalCatcher>
    {
        public static readonly string METADATA_ID = "name";

        /// <summary>
        /// Reading or writing this requires Obj to be bound, since it goes straight to Obj.Name.
        /// </summary>
        protected override string InternalValue
        {
            get { return Obj.Name; }
            set { Obj.Name = value; }
        }

        public NameProperty()
        {
            var IAnimalCatcher = new AnimalCatcherObjectInfo();
            Metadata = new Data.Property.ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MasterDataPropertyStrings.AnimalCatcherPropertyName_Name,
                ValueType = Data.Property.DataType.String,
                Required = IAnimalCatcher.Name.Required
            };

            // The length range is 0 to the shared maximum, so an empty name is rejected only if
            // Required is set.
            base.Min = 0;
            Max = IAnimalCatcher.Name.MaxLength;
        }
    }
}
