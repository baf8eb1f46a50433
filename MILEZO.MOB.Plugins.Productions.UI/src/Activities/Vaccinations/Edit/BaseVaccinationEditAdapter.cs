/*
 * Adapter that shows only the visible properties of a ModelData as list rows. Row positions are
 * indexes into that visible-only sequence, so GetItem, ItemCount and NotifyPropertyChanged all
 * filter on Metadata.Visible in the same order. Edits mark the property dirty on the model before
 * the base handling runs. Without the write permission, every row is given view type 12 instead of
 * the base's choice.
 */
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Productions.Common.Activities.Vaccinations;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.UI.Property;
using MOB.Common.Util;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.Vaccinations.Edit
{
    internal class BaseVaccinationEditAdapter<TData> : PropertyListEditAdapter where TData : class, IVaccination, new()
    {
        #region Properties
        private ModelData<TData> mDatas;
        public ModelData<TData> Datas
        {
            get
            {
                return mDatas;
            }
            set
            {
                // Null is replaced with an empty ModelData, so Datas is not null once the
                // constructor has run.
                if (value == null)
                {
                    value = new ModelData<TData>();
                }
                // Reference comparison, so assigning the same instance again does not refresh the
                // list.
                if (mDatas != value)
                {
                    mDatas = value;
                    NotifyDataSetChanged();
                }
            }
        }
        #endregion

        #region Constructors
        public BaseVaccinationEditAdapter(ModelData<TData> datas)
        {
            Datas = datas;
        }
        #endregion

        #region Overriden protected methods
        protected override IObjProperty GetItem(int position)
        {
            // The visible properties are enumerated up to the position on each call; with A
            // visible, B hidden and C visible, position 1 returns C.
            return Datas.Properties.Where(p => p.Metadata.Visible).ElementAt(position);
        }

        public override int ItemCount
        {
            get
            {
                if (Datas == null)
                    return 0;
                return Datas.Properties.Count(p => p.Metadata.Visible);
            }
        }

        protected override void SetPropertyDirty(IObjProperty property, bool isDirty)
        {
            // Records the property id as dirty on the model before the base adapter handles the
            // change.
            Datas.SetDirty(property.Metadata.Id);
            base.SetPropertyDirty(property, isDirty);
        }

        protected override int GetItemViewType(int position, IObjProperty property)
        {
            if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_BROILER_ACTIVITY))
            {
                return base.GetItemViewType(position, property);
            }
            else
            {
                // Returned whenever the permission check fails, whatever the property.
                return 12;
            }
        }

        public override void NotifyPropertyChanged(List<string> propChangedList)
        {
            foreach (var propId in propChangedList)
            {
                // notity if the property is marked visible
                // get the list of visible properties, then find the index
                int index = Datas.Properties
                    .Where(p => p.Metadata.Visible)
                    .ToList()
                    .FindIndex(p => p.Metadata.Id == propId);
                // Hidden or unknown ids give -1 and are skipped.
                if (index >= 0)
                {
                    NotifyItemChanged(index);
                }
            }
        }
        #endregion
    }
}
