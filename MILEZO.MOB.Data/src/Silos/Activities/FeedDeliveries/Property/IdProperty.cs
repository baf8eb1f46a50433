/*
 * Exposes the feed delivery's string Id as a hidden GUID property.
 */
using System;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using ShareCoreObjInfo = MILEZO.Shared.Plugins.Main.Silo.SiloFeedDeliveryObjectInfo;
using MILEZO.Shared.Plugins.Main.Silo;

namespace MILEZO.MOB.Data.Silos.Activities.FeedDeliveries.Property
{
    /// <inheritdoc />
    public class IdProperty : BaseTypeGuidObjProperty<SiloFeedDelivery>
    {
        /// <summary>
        /// The metadata identifier
        /// </summary>
        public static readonly string METADATA_ID = "id";

        /// <inheritdoc />
        protected override Guid? InternalValue
        {
            // Reading parses the stored string with Guid.Parse, which throws when Obj.Id is null
            // or not in GUID form.
            get { return Guid.Parse(Obj.Id); }
            // A null write stores the text of Guid.Empty, so after any write the field holds a
            // parseable GUID string and never null.
            set { Obj.Id = (value ?? Guid.Empty).ToString(); }
        }

        /// <inheritdoc />
        public IdProperty()
        {
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = DataStrings.PropertyName_Id, //Translated text
                ValueType = DataType.Guid,
                Visible = false
            };
        }
    }
}
