using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;
using MILEZO.Shared.Plugins.Main.Pesticide;

namespace MILEZO.MOB.Data.Masterdata.Pesticides.Property
{
    /// <summary>
    /// <para>Property for the farm id of the farm that owns the pesticide [Pesticide.FarmId].</para>
    /// <para>Model.FarmId is only needed for API saves and is therefore NOT considered part of the model.</para>
    /// </summary>
    public class FarmIdProperty : BaseFarmProperty<Pesticide>
    {
        /// <summary>
        /// The id is used as both Id and Name of the metadata; keep it unique among the pesticide
        /// properties.
        /// </summary>
        public static readonly string METADATA_ID = "farmid";

        #region ObjProperty
        protected override string InternalValue
        {
            get { return Obj.FarmId; }
            set { Obj.FarmId = value; }
        }
        #endregion

        /// <summary>
        /// The base class already creates Metadata, so only selected fields are overridden here
        /// instead of replacing the whole object.
        /// </summary>
        public FarmIdProperty(ITypeObjectPropModelManager<Farm> manager) : base(manager)
        {
            PesticideObjectInfo objInfo = new PesticideObjectInfo();

            Metadata.Id = METADATA_ID;
            Metadata.Name = METADATA_ID;
            // The field is hidden because the farm comes from the selected-farm context and is not
            // chosen by the user.
            Metadata.Visible = false;
            Metadata.Required = objInfo.FarmId.Required;
        }
    }
}
