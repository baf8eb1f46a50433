/*
 * Adapter that shows the visible properties of a FillLevelData as an editable list. Positions
 * index the sequence filtered on Metadata.Visible, so GetItem and ItemCount always agree. When a
 * property turns dirty, its id is recorded in the data's DirtyIdList. Amount and fill percentage
 * are linked: editing either one refreshes the other's row and records the amount id. Without
 * write permission for silo activities, every row gets view type 12.
 */
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.SiloMngt.Core.FillLevels;
using MILEZO.MOB.UI.Property;
using System.Linq;
using Metadata = MILEZO.MOB.Data.Silos.Activities.FillLevels.Property;
using CorePlugins = MILEZO.MOB.Plugins.SiloMngt.Core.FillLevels.Property;

namespace MILEZO.MOB.Plugins.SiloMngt.UI.Activity.FillLevel
{
    class FillLevelEditAdapter : PropertyListEditAdapter
    {
        FillLevelData mDatas;
        public FillLevelData Datas
        {
            get
            {
                return this.mDatas;
            }

            set
            {
                // Assigning null stores an empty FillLevelData instead. The constructor, however,
                // stores its argument as given, which is why ItemCount still checks for null.
                if (value == null)
                {
                    value = new FillLevelData();
                }
               
                // This is a reference comparison. Assigning the same instance again does not
                // trigger NotifyDataSetChanged.
                if (this.mDatas != value)
                {
                    this.mDatas = value;
                    NotifyDataSetChanged();
                }
            }
        }

        public FillLevelEditAdapter(FillLevelData datas)
        {
            this.mDatas = datas;
        }

        protected override IObjProperty GetItem(int position)
        {
            // Position counts only visible properties. For example, if just the first and third
            // properties are visible, position 1 returns the third.
            return this.Datas.FillLevelProperties.Where(p => p.Metadata.Visible).ElementAt(position);
        }

        public override int ItemCount
        {
            get
            {
                if (this.Datas != null)
                {
                    return this.Datas.FillLevelProperties.Where(p => p.Metadata.Visible).Count();
                }
                return 0;
            }
            
        }

        protected override void SetPropertyDirty(IObjProperty property, bool isDirty)
        {
            // The filtered list mirrors adapter positions, so the FindIndex results below can be
            // used directly as item positions.
            var properties = this.Datas.FillLevelProperties.Where(t => t.Metadata.Visible).ToList();
            if (property.Metadata.Id == Metadata.AmountProperty.METADATA_ID)
            {
                int index = properties.FindIndex(p => p.Metadata.Id == CorePlugins.FillPercentageProperty.METADATA_ID);
                NotifyItemChanged(index);
                Datas.DirtyIdList.Add(Metadata.AmountProperty.METADATA_ID);
            }
            else if (property.Metadata.Id == CorePlugins.FillPercentageProperty.METADATA_ID)
            {
                int index = properties.FindIndex(p => p.Metadata.Id == Metadata.AmountProperty.METADATA_ID);
                NotifyItemChanged(index);
                // Both linked branches record the amount id rather than the percentage id.
                Datas.DirtyIdList.Add(Metadata.AmountProperty.METADATA_ID);
            }
            else
            {
                Datas.DirtyIdList.Add(property.Metadata.Id);
            }
            base.SetPropertyDirty(property, isDirty);
        }

        protected override int GetItemViewType(int position, IObjProperty property)
        {

            if (Data.Permissions.MilezoPermissionUtil.HasPermission(Data.Permissions.MilezoPermissionUtil.WRITE_SILO_ACTIVITY))
            {
                return base.GetItemViewType(position, property);
            }
            // Users without write permission get view type 12 for every row instead of the base
            // type.
            return 12;
        }

    }
}
