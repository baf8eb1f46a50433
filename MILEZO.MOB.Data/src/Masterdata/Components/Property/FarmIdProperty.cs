/*
 * Hidden farm reference on a component, stored as the farm id string and built on the farm
 * property base with the farm model manager.
 */
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Core.Metadata;
using MILEZO.Shared.Plugins.Main.Component;

namespace MILEZO.MOB.Data.Masterdata.Components.Property
{
    public class FarmIdProperty : BaseFarmProperty<Component>
    {
        public static readonly string METADATA_ID = "farmid";

        #region Properties
        protected override string InternalValue
        {
            get
            {
                return Obj.FarmId;
            }

            set
            {
                Obj.FarmId = value;
            }
        }
        #endregion

        public FarmIdProperty(ITypeObjectPropModelManager<Farm> manager)
            : base(manager)
        {
            // Changes the Metadata the base constructor left instead of replacing it, so base
            // fields that are not set here keep their values.
            var objInfo = new ComponentObjectInfo();
            this.Metadata.Id = METADATA_ID;
            this.Metadata.Name = METADATA_ID;
            this.Metadata.Visible = false;
            this.Metadata.Required = objInfo.FarmId.Required;
        }

    }
}
