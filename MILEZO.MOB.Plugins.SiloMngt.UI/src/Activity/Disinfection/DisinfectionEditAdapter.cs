/*
 * Feeds the visible properties of a silo disinfection record to a property editing list. Hidden
 * properties are skipped, so row positions count visible properties only. Edits mark the property
 * dirty in the record by id, and every row turns read-only when the user lacks the silo activity
 * write permission.
 */
using System;
using System.Linq;
using Android.Runtime;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Silos.Activities.Disinfections;
using MILEZO.MOB.UI.Property;

namespace MILEZO.MOB.Plugins.SiloMngt.UI.Activity.Disinfection
{
    internal class DisinfectionEditAdapter : PropertyListEditAdapter
    {
        private ModelData<SiloDisinfection> mDatas;

        public ModelData<SiloDisinfection> Datas
        {
            get => mDatas;
            set
            {
                // A null assignment becomes an empty record, so later reads through Datas get an
                // object and not null.
                if (value == null)
                {
                    value = new ModelData<SiloDisinfection>();
                }

                // The list is refreshed only when a different instance is assigned; changes inside
                // the same instance do not trigger a refresh here.
                if (mDatas != value)
                {
                    mDatas = value;
                    NotifyDataSetChanged();
                }
            }
        }

        public DisinfectionEditAdapter(ModelData<SiloDisinfection> datas)
        {
            mDatas = datas;
        }

        /// <summary>
        /// Position is an index among visible properties only, e.g. with properties A (visible), B
        /// (hidden), C (visible), position 1 returns C.
        /// </summary>
        protected override IObjProperty GetItem(int position)
        {
            return Datas.Properties.Where(p => p.Metadata.Visible).ElementAt(position);
        }

        /// <summary>
        /// The constructor stores its argument without the null check, so a null record counts as
        /// zero rows.
        /// </summary>
        public override int ItemCount =>
            Datas?.Properties.Count(p => p.Metadata.Visible) ?? 0;
        
        protected override void SetPropertyDirty(IObjProperty property, bool isDirty)
        {
            // Records the property's metadata id as dirty in the record before the base adapter
            // updates its own state.
            Datas.SetDirty(property.Metadata.Id);
            base.SetPropertyDirty(property, isDirty);
        }

        protected override int GetItemViewType(int position, IObjProperty property)
        {
            // Without write permission, every row gets the read-only view type, whatever the base
            // adapter would choose.
            if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_SILO_ACTIVITY))
            {
                return base.GetItemViewType(position, property);
            }

            return (int) ViewType.ReadOnly;
        }
    }
}
