/*
 * Serves the edit screen's list with the visible properties of a SiloEditData, using the same
 * filtering as the add adapter plus connection-specific behaviour. UpdateConnectionProperty is
 * used after silo locations change: it marks the row dirty, turns on its error display and
 * revalidates it. SetPropertyDirty records each dirtied property id in the data's DirtyList and,
 * for the connections property, redraws that row. Without the WRITE_SILO permission every row gets
 * view type 12 instead of the base type.
 */
using System.Linq;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.Main.Core.Setup.Silos;
using MILEZO.MOB.UI.Property;

namespace MILEZO.MOB.Plugins.Main.UI.Setup.Silos.Edit
{
    internal class SiloEditAdapter : PropertyListEditAdapter
    {
        private SiloEditData mDatas;

        public SiloEditData Datas
        {
            get { return mDatas; }
            set
            {
                if (value == null)
                {
                    value = new SiloEditData();
                }

                if (mDatas != value)
                {
                    mDatas = value;
                    NotifyDataSetChanged();
                }
            }
        }

        public SiloEditAdapter(SiloEditData data)
        {
            Datas = data;
        }

        protected override IObjProperty GetItem(int position)
        {
            var item = Datas.SiloModelData.Properties.Where(p => p.Metadata.Visible).ElementAt(position);

            return item;
        }

        public override int ItemCount => Datas != null
            ? Datas.SiloModelData.Properties.Count(p => p.Metadata.Visible)
            : 0;

        /// <summary>
        /// Returns false only when GetItem yields null; a position outside the visible range makes
        /// ElementAt throw an ArgumentOutOfRangeException instead.
        /// </summary>
        public bool UpdateConnectionProperty(int position)
        {
            var property = GetItem(position);

            if (property != null)
            {
                SetPropertyDirty(property, true);
                SetPropertyShowErrorMessage(property, true);
                Validate(position);

                return true;
            }

            return false;
        }

        #region PropertyListEditAdapter

        protected override void SetPropertyDirty(IObjProperty property, bool isDirty)
        {
            // The id is recorded before the base call, so the data's DirtyList reflects every
            // property reported dirty through this adapter.
            Datas.SiloModelData.DirtyList.Add(property.Metadata.Id);

            if (property.Metadata.Id == SiloConnectionsProperty.METADATA_ID)
            {
                var locProperty = Datas.SiloModelData.Properties.Find(p => p.Metadata.Id == SiloConnectionsProperty.METADATA_ID);

                if (locProperty != null)
                {
                    // The index is computed among visible properties only, matching the positions
                    // that GetItem uses.
                    var indexOfProperty = GetAdaptorIndexFromData(locProperty);

                    NotifyItemChanged(indexOfProperty);
                }
            }

            base.SetPropertyDirty(property, isDirty);
        }

        protected override int GetItemViewType(int position, IObjProperty property)
        {
            if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_SILO))
            {
                return base.GetItemViewType(position, property);
            }
            else
            {
                return 12;
            }
        }

        #endregion PropertyListEditAdapter

        #region Private methods

        /// <summary>
        /// Returns -1 when the property is not among the visible ones, because FindIndex finds no
        /// match.
        /// </summary>
        private int GetAdaptorIndexFromData(IObjProperty property)
        {
            var data = Datas.SiloModelData.Properties.Where(p => p.Metadata.Visible).ToList();
            var index = data.FindIndex(p => p.Metadata.Id == property.Metadata.Id);

            return index;
        }

        #endregion Private methods
    }
}
