/*
 * Shows the visible properties of one treatment's model data as rows in a list and keeps the rows
 * in step with that data. Row positions count only properties whose metadata is visible, so
 * GetItem, ItemCount and NotifyPropertyChanged all filter the same way before indexing. Edits mark
 * the property dirty in the model before base handling, and rows are read-only unless the user
 * holds the broiler-activity write permission.
 */
using System.Collections.Generic;
using System.Linq;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.Treatments.Edit
{
    using MILEZO.MOB.Data.Model;
    using MILEZO.MOB.Data.Permissions;
    using MILEZO.MOB.Data.Productions.Common.Activities.Treatments;
    using MILEZO.MOB.UI.Property;
    using MILEZO.MOB.Data.Property;

    internal class BaseTreatmentEditAdapter<TData> : PropertyListEditAdapter
        where TData : class, ITreatment, new()
    {
        private ModelData<TData> mDatas;
        public ModelData<TData> Datas
        {
            get { return mDatas; }
            // A null value becomes an empty ModelData, and the list refreshes only when a
            // different instance is assigned.
            set
            {
                if (value == null)
                {
                    value = new ModelData<TData>();
                }

                if (mDatas != value)
                {
                    mDatas = value;
                    NotifyDataSetChanged();
                }
            }
        }

        public BaseTreatmentEditAdapter(ModelData<TData> datas)
        {
            Datas = datas;
        }

        protected override IObjProperty GetItem(int position)
        {
            // Position is an index among visible properties only; with properties a, b (hidden),
            // c, position 1 returns c.
            return Datas.Properties.Where(p => p.Metadata.Visible).ElementAt(position);
        }

        public override int ItemCount
        {
            get
            {
                if (Datas == null)
                {
                    return 0;
                }
                else
                {
                    return Datas.Properties.Count(p => p.Metadata.Visible);
                }
            }
        }

        protected override void SetPropertyDirty(IObjProperty property, bool isDirty)
        {
            // The model is marked dirty for this property id whatever isDirty is, before the base
            // class handles the flag.
            Datas.SetDirty(property.Metadata.Id);

            base.SetPropertyDirty(property, isDirty);
        }

        protected override int GetItemViewType(int position, IObjProperty property)
        {
            if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_BROILER_ACTIVITY))
            {
                return base.GetItemViewType(position, property);
            }

            // Without write permission every row is read-only, whatever the base class would
            // choose.
            return (int)ViewType.ReadOnly;
        }

        public override void NotifyPropertyChanged(List<string> propChangedList)
        {
            foreach (var propId in propChangedList)
            {
                // Maps each property id to its row among visible properties; with a, b (hidden),
                // c, id "c" refreshes row 1, and hidden or unknown ids are skipped.
                var index = Datas.Properties.Where(p => p.Metadata.Visible).ToList().FindIndex(p => p.Metadata.Id == propId);
                if (index >= 0)
                {
                    NotifyItemChanged(index);
                }
            }
        }
    }
}
