/*
 * Feeds the properties of a user model to an editable property list, showing only those whose
 * metadata marks them visible and reporting edits back to the model by property id.
 */
using System;
using System.Linq;

using Android.Text;

using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Users;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.Plugins.Main.Core.Resources;

namespace MILEZO.MOB.Plugins.Main.UI.Users.ChangeName
{
    internal class ChangeNameAdapter : PropertyListEditAdapter
    {
        ModelData<User> mDatas;
        public ModelData<User> Datas
        {
            get
            {
                return mDatas;
            }
            set
            {
                // A null assignment becomes an empty model, so after any set the getter is not
                // null; assigning the model already held skips the refresh.
                value = value ?? new ModelData<User>();
                if (mDatas != value)
                {
                    mDatas = value;
                    NotifyDataSetChanged();
                }
            }
        }

        public ChangeNameAdapter(ModelData<User> datas)
        {
            mDatas = datas;
        }

        protected override IObjProperty GetItem(int position)
        {
            // Position counts only visible properties: with A visible, B hidden and C visible,
            // position 1 returns C. ElementAt rescans the filtered sequence on every lookup.
            return Datas.Properties.Where(p => p.Metadata.Visible).ElementAt(position);
        }

        public override int ItemCount
        {
            get
            {
                // A null model passed to the constructor bypasses the setter's replacement, so the
                // count falls back to 0.
                return Datas?.Properties.Count(p => p.Metadata.Visible) ?? 0;
            }
        }

        protected override void SetPropertyDirty(IObjProperty property, bool isDirty)
        {
            // The model receives only the property id; the isDirty value goes just to the base
            // call.
            Datas.SetDirty(property.Metadata.Id);
            base.SetPropertyDirty(property, isDirty);
        }
    }
}
