/*
 * Exposes AttachmentSource.Type as an editable enum property. The getter and setter pass the
 * nullable int straight through, and the constructor sets the metadata, the two labelled choices
 * and the allowed numeric range.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using System;
using System.Collections.Generic;

namespace MILEZO.MOB.Data.AttachmentSources
{
    public class TypeProperty : BaseTypeEnumObjProperty<AttachmentSource, AttachmentSourceType>
    {
        public static readonly string METADATA_ID = "type";

        /// <summary>
        /// No conversion happens here: a null Type stays null, and any stored integer is returned
        /// even if it has no label.
        /// </summary>
        protected override int? InternalValue
        {
            get { return Obj.Type; }
            set { Obj.Type = value; }
        }

        public TypeProperty()
        {
            Metadata = new ObjMetadata()
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = PropertyStrings.AttachmentSourcePropertyName_Type,
                ValueType = DataType.Enum,
            };

            // Maps each enum value's integer to a localized label; a stored code outside these two
            // keys has no label.
            this.Enums = new Dictionary<int, string>()
            {
                { (int)AttachmentSourceType.Camera, PropertyStrings.AttachmentSourcePropertyType_Camera },
                { (int)AttachmentSourceType.GalleryDirectory, PropertyStrings.AttachmentSourcePropertyType_Gallery},
            };

            // The range covers both listed sources, Camera and Gallery.
            this.Min = (int)AttachmentSourceType.Camera;
            this.Max = (int)AttachmentSourceType.GalleryDirectory;
        }
    }
}
