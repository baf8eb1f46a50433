/*
 * Adapts a ModelData's visible properties into an editable property list. Row positions count only
 * properties whose metadata is visible, and GetItem, ItemCount and the index lookup each re-filter
 * the list on every call. Edits mark the property dirty on the model before the base adapter
 * handles them. Without the write-master-data permission, every row uses view type 12.
 */
using System.Collections.Generic;
using System.Linq;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.UI.Property;

namespace MILEZO.MOB.Plugins.MasterData.UI.Detail.Edit
{
    public class MasterDataDetailAdapter : PropertyListEditAdapter
    {
        ModelData mDatas;

        public ModelData Datas
        {
            get
            {
                return mDatas;
            }

            set
            {
                // A null model becomes an empty ModelData, so ItemCount and GetItem never
                // dereference null. Assigning the current model again skips the refresh.
                if (value == null) value = new ModelData();

                if (mDatas != value)
                {
                    mDatas = value;
                    NotifyDataSetChanged();
                }
            }
        }

        public MasterDataDetailAdapter(ModelData datas)
        {
            this.Datas = datas;
        }

        protected override IObjProperty GetItem(int position)
        {
            // The position indexes the visible subset only: with properties [A visible, B hidden,
            // C visible], position 1 returns C.
            return Datas.Properties.Where(p => p.Metadata.Visible).ElementAt(position);
        }

        public override int ItemCount
        {
            get { return Datas.Properties.Count(p => p.Metadata.Visible); }
        }

        protected override void SetPropertyDirty(IObjProperty property, bool isDirty)
        {
            // Records the change on the model by metadata id before the base adapter updates its
            // own dirty state.
            Datas.SetDirty(property.Metadata.Id);
            base.SetPropertyDirty(property, isDirty);
        }

        protected override int GetItemViewType(int position, IObjProperty property)
        {
            // View type 12 replaces the base type for every row when write permission is missing.
            return MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_MASTERDATA) ? base.GetItemViewType(position, property) : 12;
        }

        public override void NotifyPropertyChanged(List<string> propChangedList)
        {
            foreach (var propId in propChangedList)
            {
                // Ids that match no property are skipped, and each matched id refreshes only its
                // own row.
                var data = Datas.Properties.Find(p => p.Metadata.Id == propId);

                if (data != null)
                {
                    int position = GetAdaptorIndexFromData(data);
                    NotifyItemChanged(position);
                }
            }
        }

        protected int GetAdaptorIndexFromData(IObjProperty property)
        {
            // Matching by metadata id within the visible subset mirrors GetItem's positions, and
            // FindIndex returns -1 when the property is not visible.
            List<IObjProperty> mProperties = Datas.Properties.Where(p => p.Metadata.Visible).ToList();
            return mProperties.FindIndex(p => p.Metadata.Id == property.Metadata.Id);
        }
    }
}
