/*
 * Edits the Fax field of an animal catcher as a string property. Its label comes from the resource
 * strings, and its required flag and maximum length come from the Fax entry of
 * AnimalCatcherObjectInfo.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Plugins.Main.AnimalCatcher;
using System;

namespace MILEZO.MOB.Data.Masterdata.AnimalCatcher.Property
{
    public class FaxProperty : BaseTypeStringObjProperty<AnimalCatcher>
    {
        public static readonly string METADATA_ID = "fax";

        /// <summary>
        /// Goes straight to Obj.Fax, so the property must be bound to a catcher first.
        /// </summary>
        protected override string InternalValue
        {
            get { return Obj.Fax; }
            set { Obj.Fax = value; }
        }

        public FaxProperty()
        {
            var IAnimalCatcher = new AnimalCatcherObjectInfo();
            Metadata = new Data.Property.ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MasterDataPropertyStrings.AnimalCatcherPropertyName_Fax,
                ValueType = Data.Property.DataType.String,
                Required = IAnimalCatcher.Fax.Required
            };

            // The minimum of 0 leaves an empty fax number to the Required check.
            base.Min = 0;
            Max = IAnimalCatcher.Fax.MaxLength;
        }
    }
}
