/*
 * Descriptor linking a vaccine to its farm through the model's FarmId string. It keeps the
 * metadata the farm base builds and only sets the id, the name, hidden visibility and the required
 * flag.
 */
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Plugins.Main.Vaccine;
using static MILEZO.MOB.Data.Resources.PropertyStrings;

namespace MILEZO.MOB.Data.Masterdata.Vaccines.Property
{
    public class FarmIdProperty : BaseFarmProperty<Vaccine>
    {
        public static readonly string METADATA_ID = "farmid";

        protected override string InternalValue
        {
            get => Obj.FarmId;
            set => Obj.FarmId = value;
        }

        /// <summary>
        /// The base is expected to have created Metadata already, since these lines change it in
        /// place rather than replace it; the display name and value type set by the base are kept.
        /// </summary>
        public FarmIdProperty(ITypeObjectPropModelManager<Farm> manager) : base(manager)
        {
            var objInfo = new VaccineObjectInfo();
            Metadata.Id = METADATA_ID;
            Metadata.Name = METADATA_ID;
            // Hidden because the farm is normally filled from the selected farm context rather
            // than entered by the user.
            Metadata.Visible = false;
            Metadata.Required = objInfo.FarmId.Required;
        }
    }
}
