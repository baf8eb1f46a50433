/*
 * Links an internet service to its farm through the farm-reference base property, storing the farm
 * id string and keeping the field hidden.
 */
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Plugins.Main.InternetService;

namespace MILEZO.MOB.Data.Masterdata.InternetServices.Property
{
    public class FarmIdProperty : BaseFarmProperty<InternetService>
    {
        public static readonly string METADATA_ID = "farmid";

        #region Property overrides
        protected override string InternalValue
        {
            get => Obj.FarmId;
            set => Obj.FarmId = value;
        }
        #endregion Property overrides

        public FarmIdProperty(ITypeObjectPropModelManager<Farm> manager) : base(manager)
        {
            var internetServiceObjInfo = new InternetServiceObjectInfo();
            // Adjusts the Metadata the base constructor created instead of replacing it, so the
            // fields the base set stay in place.
            Metadata.Id = METADATA_ID;
            Metadata.Name = METADATA_ID;
            // The field is hidden, while its required flag still follows the object info.
            Metadata.Visible = false;
            Metadata.Required = internetServiceObjInfo.FarmId.Required;
        }

    }
}
