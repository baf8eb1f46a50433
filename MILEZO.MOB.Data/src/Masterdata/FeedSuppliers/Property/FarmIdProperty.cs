/*
 * Hidden reference property holding the farm a feed supplier belongs to, resolved through the farm
 * manager passed to the base class.
 */
using MOB.Common.DB.Attribute;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Farms.Property;
using MILEZO.MOB.Data.Error;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Masterdata.FeedSuppliers.Property
{
    public class FarmIdProperty : BaseFarmProperty<FeedSupplier>
    {
        public static readonly string METADATA_ID = "farmid";

        protected override string InternalValue
        {
            get { return Obj.FarmId; }
            set { Obj.FarmId = value; }
        }

        #region Constructor

        public FarmIdProperty(ITypeObjectPropModelManager<Farm> manager)
            : base(manager)
        {
            var objInfo = new FeedSupplierObjectInfoExtensions();

            // Overwrites parts of the base-built metadata: the field is hidden from display and
            // takes its required state from the supplier metadata.
            Metadata.Id = METADATA_ID;
            Metadata.Name = METADATA_ID;
            Metadata.Visible = false;
            Metadata.Required = objInfo.FarmId.Required;
        }

        #endregion
    }
}
