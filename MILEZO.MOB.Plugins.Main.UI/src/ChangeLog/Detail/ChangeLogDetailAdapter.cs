/*
 * Feeds the properties of one change-log record to the editable property list. Only properties
 * whose metadata is visible are counted and indexed, and each edit marks the record dirty before
 * the base adapter handles it.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Plugins.Main.Core.ChangeLogs;
using MILEZO.MOB.UI.Property;
using System;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;

namespace MILEZO.MOB.Plugins.Main.UI.ChangeLog.Detail
{
    class ChangeLogDetailAdapter : PropertyListEditAdapter
    {
        private ModelData<ChangeLogRecordData> mDatas;

        public ModelData<ChangeLogRecordData> Datas
        {
            get { return mDatas; }
            set
            {
                // A null assignment becomes an empty ModelData, so after any set the getter is
                // non-null. The constructor does not apply this rule.
                if (value == null)
                {
                    value = new ModelData<ChangeLogRecordData>();
                }

                // Reassigning the same instance triggers no refresh. Only a different object calls
                // NotifyDataSetChanged.
                if (mDatas != value)
                {
                    mDatas = value;
                    NotifyDataSetChanged();
                }
            }
        }

        public ChangeLogDetailAdapter(ModelData<ChangeLogRecordData> datas)
        {
            mDatas = datas;
        }

        protected override IObjProperty GetItem(int position)
        {
            // Position counts visible properties only. For example, with [A visible, B hidden, C
            // visible], position 1 returns C. The filter runs again on every call.
            return Datas.Properties.Where(p => p.Metadata.Visible).ElementAt(position);
        }

        public override int ItemCount
        {
            get
            {
                // Covers a null passed to the constructor, which the setter would otherwise have
                // replaced.
                if (Datas != null)
                {
                    return Datas.Properties.Where(p => p.Metadata.Visible).Count();
                }
                return 0;
            }
        }

        protected override void SetPropertyDirty(IObjProperty property, bool isDirty)
        {
            Datas.SetDirty(property.Metadata.Id); //mark this record dirty, so that change log will be able to log this change
            base.SetPropertyDirty(property, isDirty);
        }
    }
}
