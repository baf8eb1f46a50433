/*
 * Backs the add-fill-level form with the properties of one FillLevelData, and only properties
 * whose metadata is visible become rows. Both GetItem and ItemCount filter the same way, so a
 * position is always an index into the visible subset. When a property is marked dirty, the rows
 * it affects are redrawn before the base class records the change.
 */
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.Data.Silos.Activities.FillLevels.Property;
using System.Linq;
using MILEZO.MOB.Plugins.SiloMngt.Core.FillLevels;
using MILEZO.MOB.Data.Property;
using System;
using MILEZO.MOB.Common;

namespace MILEZO.MOB.Plugins.SiloMngt.UI.Activity.FillLevel
{
    class FillLevelNewAdapter : PropertyListAddAdapter
    {
        FillLevelData mDatas;
        public FillLevelData Datas {
            get {
                return mDatas;
            }
            set {
                // A null value is replaced by an empty record, so GetItem and ItemCount never see
                // null.
                if (value == null) {
                    value = new FillLevelData();
                }
                if (mDatas != value) {
                    mDatas = value;
                    NotifyDataSetChanged();
                }
            }
        }

        public FillLevelNewAdapter(FillLevelData data)
        {
            Datas = data;
        }

        protected override IObjProperty GetItem(int position)
        {
            // Positions count only visible properties. For example, with properties A visible, B
            // hidden and C visible, position 1 returns C.
            return Datas.FillLevelProperties.Where(p => p.Metadata.Visible).ElementAt(position);
        }

        public override int ItemCount {
            get {
                return Datas.FillLevelProperties.Count(p => p.Metadata.Visible);
            }
        }

        protected override void SetPropertyDirty (IObjProperty property, bool isDirty)
        {
            // Indexes are searched in the visible list so they match adapter positions.
            var properties = Datas.FillLevelProperties.Where(
                t => t.Metadata.Visible
            ).ToList();
            // Amount and fill percentage are linked values, so a change to either redraws the
            // other's row.
            if (property.Metadata.Id == AmountProperty.METADATA_ID) {
                var idx = properties.FindIndex(p => {
                    return p.Metadata.Id == Plugins.SiloMngt.Core.FillLevels.Property.FillPercentageProperty.METADATA_ID;
                });
                NotifyItemChanged(idx);
            } else if (property.Metadata.Id == Plugins.SiloMngt.Core.FillLevels.Property.FillPercentageProperty.METADATA_ID) {
                var idx = properties.FindIndex(p => {
                    return p.Metadata.Id == AmountProperty.METADATA_ID;
                });
                NotifyItemChanged(idx);
            } else if (property.Metadata.Id == SiloIdProperty.METADATA_ID) {
                // Selecting a silo copies its id into the activity and clears the amount. It also
                // takes that silo's capacity from CapacityList, keyed by the selected value, then
                // redraws both the percentage and amount rows.
                Datas.FillLevelActivity.SiloId = property.Value;
                Datas.FillLevelActivity.Amount = null;
                Datas.SiloCapacity = Datas.CapacityList[property.Value];
                var idx1 = properties.FindIndex(p => {
                    return p.Metadata.Id == Plugins.SiloMngt.Core.FillLevels.Property.FillPercentageProperty.METADATA_ID;
                });
                var idx2 = properties.FindIndex(p => {
                    return p.Metadata.Id == AmountProperty.METADATA_ID;
                });
                NotifyItemChanged(idx1);
                NotifyItemChanged(idx2);
            }
            // The base handling runs after the linked rows have been updated, for every property.
            base.SetPropertyDirty(property, isDirty);
        }
    }
}
