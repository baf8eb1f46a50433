/*
 * Edits the PostalCode field of an animal catcher as a plain string, with no format check beyond
 * length. The required flag and maximum length come from the PostalCode entry of
 * AnimalCatcherObjectInfo.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.AnimalCatcher;
using System;

namespace MILEZO.MOB.Data.Masterdata.AnimalCatcher.Property
{
    public class PostalCodeProperty : BaseTypeStringObjProperty<AnimalCatcher>
    {
        public static readonly string METADATA_ID = "postalcode";

        /// <summary>
        /// Obj must be bound before use, since the value lives in Obj.PostalCode.
        /// </summary>
        protected override string InternalValue
        {
            get { return Obj.PostalCode; }
            set { Obj.PostalCode = value; }
        }

        public PostalCodeProperty()
        {
            var IAnimalCatcher = new AnimalCatcherObjectInfo();
            Metadata = new Data.Property.ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MasterDataPropertyStrings.AnimalCatcherPropertyName_PostalCode,
                ValueType = Data.Property.DataType.String,
                Required = IAnimalCatcher.PostalCode.Required
            };

            // Lengths from 0 up to the shared maximum are allowed; emptiness is left to Required.
            base.Min = 0;
            Max = IAnimalCatcher.PostalCode.MaxLength;
        }
    }
}
