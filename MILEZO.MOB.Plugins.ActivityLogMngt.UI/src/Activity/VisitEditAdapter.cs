/*
 * Feeds the properties of a farm visit's ModelData into the shared property-list editing adapter.
 * Row positions index only the properties whose metadata is visible. Each edit marks the matching
 * property dirty in the data before the base adapter handles it. Without write permission for farm
 * activities every row is shown read-only.
 */
using System.Linq;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using MILEZO.MOB.UI.Property;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.ActivityLogMngt.Core.Activities.Visits;
using MILEZO.MOB.Data.Farms.Activities.Visits;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Data.Farms;

namespace MILEZO.MOB.Plugins.ActivityLogMngt.UI.Activity
{
    class VisitEditAdapter : PropertyListEditAdapter
    {
        #region --- Properties ---

        ModelData<FarmVisit> mDatas;
        public ModelData<FarmVisit> Datas
        {
            get { return mDatas; }
            set
            {
                // Do not let anyone set null value
                if (value == null) { value = new ModelData<FarmVisit>(); }

                // Compares references, so assigning the same instance again does not refresh the
                // list, while any other instance triggers NotifyDataSetChanged.
                if (mDatas != value)
                {
                    mDatas = value;
                    NotifyDataSetChanged();
                }
            }
        }

        #endregion

        #region --- Contructors ---

        /// <summary>
        /// Writes the field directly, without the setter's null guard; if datas is null, ItemCount
        /// reports 0 until Datas is set.
        /// </summary>
        public VisitEditAdapter(ModelData<FarmVisit> datas)
        {
            mDatas = datas;
        }

        #endregion

        #region --- Overrides ---

        protected override IObjProperty GetItem(int position)
        {
            // Positions count only visible properties: with A visible, B hidden and C visible,
            // position 1 returns C. ItemCount uses the same filter so the two line up.
            return Datas.Properties.Where(p => p.Metadata.Visible).ElementAt(position);
        }

        public override int ItemCount
        {
            get
            {
                if (Datas != null)
                {
                    return Datas.Properties.Count(p => p.Metadata.Visible);
                }

                return 0;
            }
        }
        
        protected override void SetPropertyDirty(IObjProperty property, bool isDirty)
        {
            // Marks the property's metadata id dirty in the data whatever the isDirty argument is,
            // then lets the base adapter do its own handling.
            Datas.SetDirty(property.Metadata.Id);

            base.SetPropertyDirty(property, isDirty);
        }
        
        protected override int GetItemViewType(int position, IObjProperty property)
        {
            //Permission fix for view mode
            if (MILEZO.MOB.Data.Permissions.MilezoPermissionUtil.HasPermission(MILEZO.MOB.Data.Permissions.MilezoPermissionUtil.WRITE_FARM_ACTIVITY))
            {
                return base.GetItemViewType(position, property);
            }
            else
            {                
                // Without the permission the view type chosen by the base adapter is replaced, so
                // every row renders read-only.
                return (int)ViewType.ReadOnly;
            }            
        }

        #endregion
    }
}
