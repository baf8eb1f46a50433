/*
 * Exposes a feed delivery's SupplyNo as a string property. Its label comes from the silo
 * management strings, and its required flag comes from the shared feed delivery object info.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using ShareCoreObjInfo = MILEZO.Shared.Plugins.Main.Silo.SiloFeedDeliveryObjectInfo;
using MILEZO.Shared.Plugins.Main.Silo;

namespace MILEZO.MOB.Data.Silos.Activities.FeedDeliveries.Property
{
    /// <inheritdoc />
    public class SupplyNoProperty : BaseTypeStringObjProperty<SiloFeedDelivery>
    {
        /// <summary>The metadata identifier</summary>
        public static readonly string METADATA_ID = "supplyno";

        /// <inheritdoc />
        protected override string InternalValue
        {
            get { return Obj.SupplyNo; }
            set { Obj.SupplyNo = value; }
        }

        /// <inheritdoc />
        public SupplyNoProperty()
        {
            var metadataInfo = new ShareCoreObjInfo();
            
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = SiloMngtPropertyStrings.FeedDeliveryPropertyName_SupplyNo, //Translated text
                ValueType = DataType.String,
                Required = metadataInfo.SupplyNo.Required
            };

            // With Min at 0 no minimum is imposed, so an empty supply number passes this bound.
            Min = 0;
            // Max is the shared info's MaxLength, which bounds the text.
            Max = metadataInfo.SupplyNo.MaxLength;
        }
    }
}
