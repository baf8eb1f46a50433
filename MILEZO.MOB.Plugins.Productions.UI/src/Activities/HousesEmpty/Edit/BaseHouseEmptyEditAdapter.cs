/*
 * Shows a model's properties as rows of a recycler list, keeping only those whose metadata is
 * marked visible. A row position is an index into that filtered sequence, so the item lookup, the
 * item count and the change notification all apply the same visible filter. Replacing the data
 * refreshes the whole list. Marking a property dirty is recorded on the model data by property id
 * before the base adapter handles it. Every row is shown read-only when the user lacks
 * broiler-activity write permission.
 */
using System.Linq;
using System.Collections.Generic;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Permissions;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.HousesEmpty.Edit
{
    internal class BaseHouseEmptyEditAdapter<TData> :
        PropertyListEditAdapter
        where TData : class, IFarmModel, new()
    {
        ModelData<TData> mDatas;

        /// <summary>
        /// The setter turns null into an empty ModelData, so the property code can read
        /// Datas.Properties without a null check. Assigning the instance already held does not
        /// refresh the list.
        /// </summary>
        public ModelData<TData> Datas
        {
            get
            {
                return mDatas;
            }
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

        public BaseHouseEmptyEditAdapter(ModelData<TData> datas)
        {
            Datas = datas;
        }

        protected override IObjProperty
            GetItem(int position)
        {
            // Position counts visible properties only; with properties A (visible), B (hidden) and
            // C (visible), position 1 returns C. ElementAt throws if position is past the visible
            // count.
            return
                Datas.Properties
                    .Where(
                        p => p.Metadata.Visible
                    )
                    .ElementAt(position);
        }

        public override int ItemCount
        {
            get
            {
                // The setter never stores null, so Datas can only be null before the constructor's
                // assignment has run.
                if (Datas == null)
                {
                    return 0;
                }
                else
                {
                    return
                        Datas.Properties
                            .Count(
                                p => p.Metadata.Visible
                            );
                }
            }
        }

        protected override void SetPropertyDirty(
            IObjProperty property,
            bool isDirty
        )
        {
            // The id is marked dirty on the model data whatever the value of isDirty, and only
            // then does the base implementation run.
            Datas.SetDirty(property.Metadata.Id);

            base.SetPropertyDirty(property, isDirty);
        }

        protected override
            int GetItemViewType(
                int position,
                IObjProperty property
            )
        {
            // Permission is checked for every row, so each row's view type follows the permission
            // at the time it is bound.
            if (
                MilezoPermissionUtil.HasPermission(
                    MilezoPermissionUtil.WRITE_BROILER_ACTIVITY
                )
            )
            {
                return
                    base.GetItemViewType(
                        position,
                        property
                    );
            }

            return (int)ViewType.ReadOnly;
        }

        public override void
            NotifyPropertyChanged(
                List<string> propChangedList
            )
        {
            foreach (string propId in propChangedList)
            {
                // This maps a changed property id to its row using the same visible filter as
                // GetItem. An id that is hidden or not found gives -1, and no row is refreshed for
                // it.
                int
                pos =
                    Datas.Properties
                        .Where(
                            p => p.Metadata.Visible
                        )
                        .ToList()
                        .FindIndex(
                            p => p.Metadata.Id ==
                            propId
                        );

                if (pos >= 0)
                {
                    NotifyItemChanged(
                        pos
                    );
                }
            }
        }
    }
}
