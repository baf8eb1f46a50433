using System.Linq;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Plugins.SiloMngt.UI.Detail
{
    /// <summary>
    /// Adapter for displaying data of the Silo detail edit view.
    /// </summary>
    internal class SiloDetailAdapter : PropertyListEditAdapter
    {
        private ModelData mDatas;
        /// <summary>
        /// The datas which should be displayed.
        /// </summary>
        public ModelData Datas
        {
            get { return mDatas; }
            // Null is replaced by an empty ModelData so GetItem and ItemCount never dereference
            // null; the list only refreshes when a different instance is assigned.
            set
            {
                if (value == null)
                {
                    value = new ModelData();
                }
                
                if (mDatas != value)
                {
                    mDatas = value;
                    NotifyDataSetChanged();
                }
            }
        }

        public SiloDetailAdapter(ModelData datas)
        {
            Datas = datas;
        }

        /// <summary>
        /// Positions count only visible properties, so hidden ones are skipped and this must agree
        /// with ItemCount.
        /// </summary>
        protected override IObjProperty GetItem(int position)
        {
            return Datas.Properties.Where(p => p.Metadata.Visible).ElementAt(position);
        }

        public override int ItemCount 
        { 
            get { return Datas.Properties.Count(p => p.Metadata.Visible); } 
        }

        protected override void SetPropertyDirty(IObjProperty property, bool isDirty)
        {
            // Marks the property in the data as well as in the base adapter; the isDirty flag is
            // not passed to the data, so a property is never unmarked there.
            Datas.SetDirty(property.Metadata.Id);
            base.SetPropertyDirty(property, isDirty);
        }

        /// <summary>
        /// Without the silo write permission every row gets the ReadOnly view type regardless
        /// of the property.
        /// </summary>
        protected override int GetItemViewType(int position, IObjProperty property)
        {
            if (!MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_SILO))
            {
                return (int)ViewType.ReadOnly;
            }

            return base.GetItemViewType(position, property);
        }
    }
}
