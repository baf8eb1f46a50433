/*
 * List adapter for editing a cleaning record's properties, showing only properties whose metadata
 * marks them visible and mapping row positions onto that filtered sequence. Editing a property
 * marks it dirty on the model by id before the base adapter handles it. Without the
 * write-location-activity permission, every row uses view type 12 instead of the base adapter's
 * choice.
 */
using System.Linq;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.UI.Common.Controls.RecycleView;
using MILEZO.MOB.UI.Property;

namespace MILEZO.MOB.Plugins.Houses.UI.Activities.Cleanings
{
    class CleaningEditAdapter : PropertyListEditAdapter
    {
        #region Private properties
        private Data.Model.ModelData<Data.Locations.Activities.Cleanings.LocationCleaning> mDatas;
        #endregion
        #region Public properties
        public Data.Model.ModelData<Data.Locations.Activities.Cleanings.LocationCleaning> Datas
        {
            get { return mDatas; }
            set
            {
                // Null is replaced by an empty model so GetItem and ItemCount never see null
                // through this setter; the constructor stores its argument as given, which is why
                // ItemCount still checks for null.
                if (value == null) value = new Data.Model.ModelData<Data.Locations.Activities.Cleanings.LocationCleaning>();
                if (mDatas != value)
                {
                    mDatas = value;
                    NotifyDataSetChanged();
                }
            }
        }
        #endregion
        #region Constructors
        public CleaningEditAdapter(Data.Model.ModelData<Data.Locations.Activities.Cleanings.LocationCleaning> datas) : base()
        {
            mDatas = datas;
        }
        #endregion
        #region Public functions
        protected override IObjProperty GetItem(int position)
        {
            // Position indexes the visible subset only: with properties A visible, B hidden and C
            // visible, position 1 returns C. The filter runs again on every call.
            return Datas.Properties.Where(p => p.Metadata.Visible).ElementAt(position);
        }

        public override int ItemCount
        {
            get
            {
                if (Datas != null)
                {
                    // Must use the same visibility filter as GetItem, or positions and the count
                    // would disagree.
                    return Datas.Properties.Count(p => p.Metadata.Visible);
                }
                return 0;
            }
        }

        protected override void SetPropertyDirty(IObjProperty property, bool isDirty)
        {
            // Marks the model's entry for this property id as dirty, then lets the base class
            // update its own state.
            Datas.SetDirty(property.Metadata.Id);
            base.SetPropertyDirty(property, isDirty);
        }
        protected override int GetItemViewType(int position, IObjProperty property)
        {
            if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_LOCATION_ACTIVITY))
            {
                return base.GetItemViewType(position, property);
            }
            else
            {
                // Without the permission, every row gets the fixed view type 12 regardless of the
                // property.
                return 12;
            }
        }
        #endregion
    }
}
