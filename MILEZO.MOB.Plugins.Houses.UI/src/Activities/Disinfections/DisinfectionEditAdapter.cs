/*
 * Feeds a property editing list with the visible properties of one disinfection record. Hidden
 * properties are left out of both the count and the positions. Dirty flags are mirrored into the
 * bound model data. Without write permission for location activities, every row gets a fixed view
 * type instead of the base class choice.
 */
using System.Linq;
using MILEZO.MOB.Data.Locations.Activities.Disinfections;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Property;

namespace MILEZO.MOB.Plugins.Houses.UI.Activities.Disinfections
{
    internal class DisinfectionEditAdapter : PropertyListEditAdapter
    {
        #region Binded Properties

        private ModelData<LocationDisinfection> mDatas;

        public ModelData<LocationDisinfection> Datas {
            get { return mDatas; }
            set {
                // A null assignment becomes an empty model, so later Properties lookups have an
                // object to work on.
                if (value == null)
                    value = new ModelData<LocationDisinfection>();

                if (mDatas != value) {
                    mDatas = value;

                    // Refreshes only when a different instance is assigned; setting the same
                    // object again does not redraw.
                    NotifyDataSetChanged();
                }
            }
        }

        #endregion

        #region Constructors

        public DisinfectionEditAdapter(
            ModelData<LocationDisinfection> datas
        ) {
            mDatas = datas;
        }

        #endregion

        #region HouseLogEditAdapter Overrides

        /// <summary>
        /// Position indexes the visible-only sequence: with properties A (visible), B (hidden), C
        /// (visible), position 1 returns C.
        /// </summary>
        protected override IObjProperty GetItem(int position)
        { return Datas.Properties.Where(p => p.Metadata.Visible).ElementAt(position); }

        /// <summary>
        /// Null Datas yields 0 rows, so an empty list shows instead of failing.
        /// </summary>
        public override int ItemCount
        { get { return Datas?.Properties.Count(p => p.Metadata.Visible) ?? 0; } }

        protected override void SetPropertyDirty(
            IObjProperty property,
            bool isDirty
        ) {
            // Marks the model entry by property id before the base class updates its own editing
            // state.
            Datas.SetDirty(property.Metadata.Id);

            base.SetPropertyDirty(property, isDirty);
        }

        protected override int GetItemViewType(int position, IObjProperty property)
        {
            // Permission is checked for each row whenever a view type is requested, not cached
            // once per adapter.
            if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_LOCATION_ACTIVITY)) {
                return base.GetItemViewType(position, property);
            }
            else {
                return 12;
            }
        }

        #endregion
    }
}
