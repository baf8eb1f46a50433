/*
 * Adapter that lists the visible properties of an emergency power supply test record for editing.
 * Positions count visible properties only: with properties visible, hidden, visible, position 1
 * maps to the third property.
 */
using System;
using System.Linq;
using MILEZO.MOB.Core;
using MILEZO.MOB.Data.Locations.Activities.EmergencyPowerSupplyTests;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.UI.Property;

namespace MILEZO.MOB.Plugins.Houses.UI.Activities.EmergencyPowerSupplyTests
{
    internal class EmergencyPowerSupplyTestEditAdapter : PropertyListEditAdapter
    {
        private ModelData<LocationEmergencyPowerSupplyTest> mDatas;
        public ModelData<LocationEmergencyPowerSupplyTest> Datas
        {
            get { return mDatas; }
            set
            {
                // Null is replaced by empty data so ItemCount and GetItem keep working; the list
                // is refreshed only when the value changes.
                if (value == null)
                    value = new ModelData<LocationEmergencyPowerSupplyTest>();
                if (mDatas != value)
                {
                    mDatas = value;
                    NotifyDataSetChanged();
                }
            }
        }

        public EmergencyPowerSupplyTestEditAdapter(ModelData<LocationEmergencyPowerSupplyTest> datas)
        {
            mDatas = datas;
        }
        
        protected override IObjProperty GetItem(int position)
        {
            return Datas.Properties.Where(p => p.Metadata.Visible).ElementAt(position);
        }

        public override int ItemCount => Datas?.Properties.Count(p => p.Metadata.Visible) ?? 0;

        protected override void SetPropertyDirty(IObjProperty property, bool isDirty)
        {
            // The property's id is marked dirty on the data, whatever isDirty is, before the base
            // handling runs.
            Datas.SetDirty(property.Metadata.Id);
            base.SetPropertyDirty(property, isDirty);
        }

        /// <summary>
        /// Without the WRITE_LOCATION_ACTIVITY permission, every row uses view type 12 instead of
        /// the base type.
        /// </summary>
        protected override int GetItemViewType(int position, IObjProperty property) => MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_LOCATION_ACTIVITY) ? base.GetItemViewType(position, property) : 12;
    }
}
