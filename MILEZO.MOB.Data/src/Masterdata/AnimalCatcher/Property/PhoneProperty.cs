/*
 * Edits the Phone field of an animal catcher as a string property. Its required flag and maximum
 * length are taken from the Phone entry of AnimalCatcherObjectInfo rather than fixed here.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Plugins.Main.AnimalCatcher;
using System;

namespace MILEZO.MOB.Data.Masterdata.AnimalCatcher.Property
{
    public class PhoneProperty : BaseTypeStringObjProperty<AnimalCatcher>
    {
        public static readonly string METADATA_ID = "phone";

        /// <summary>
        /// Value is stored directly in Obj.Phone, which therefore must be bound first.
        /// </summary>
        protected override string InternalValue
        {
            get { return Obj.Phone; }
            set { Obj.Phone = value; }
        }

        public PhoneProperty()
        {
            var IAnimalCatcher = new AnimalCatcherObjectInfo();
            Metadata = new Data.Property.ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = Resources.MasterDataPropertyStrings.AnimalCatcherPropertyName_Phone,
                ValueType = Data.Property.DataType.String,
                Required = IAnimalCatcher.Phone.Required
            };

            // The minimum of 0 means an empty phone number depends only on Required.
            base.Min = 0;
            Max = IAnimalCatcher.Phone.MaxLength;
        }
    }
}
