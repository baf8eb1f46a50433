/*
 * Feeds a user model's visible properties to the shared property edit list, and records edited
 * properties in the model's dirty list.
 */
using System.Linq;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Users;
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.Plugins.Main.UI.Users.TellMeMore
{
    internal class TellMeMoreAdapter : MILEZO.MOB.UI.Property.PropertyListEditAdapter
    {
        private ModelData<MILEZO.MOB.Data.Users.User> mDatas;

        public ModelData<MILEZO.MOB.Data.Users.User> Datas
        {
            get { return mDatas; }
            set
            {
                // A null value is replaced by an empty model, so the list shows no rows. The list
                // is only refreshed when a different instance is assigned.
                if (value == null)
                {
                    value = new ModelData<User>();
                }
                if (mDatas != value)
                {
                    mDatas = value;
                    this.NotifyDataSetChanged();
                }
            }
        }

        #region Constructor

        public TellMeMoreAdapter(ModelData<MILEZO.MOB.Data.Users.User> datas)
        {
            mDatas = datas;
        }

        #endregion

        #region Implementation

        protected override IObjProperty GetItem(int position)
        {
            // Positions count only visible properties, matching ItemCount. With A visible, B
            // hidden and C visible, position 1 returns C.
            return Datas.Properties.Where(p => p.Metadata.Visible).ElementAt(position);
        }

        public override int ItemCount
        {
            get { return Datas != null ? Datas.Properties.Count(p => p.Metadata.Visible) : 0; }
        }

        protected override void SetPropertyDirty(IObjProperty property, bool isDirty)
        {
            // Adds the metadata id on every call, whatever isDirty is, before the base handling
            // runs.
            Datas.DirtyList.Add(property.Metadata.Id);
            base.SetPropertyDirty(property, isDirty);
        }

		#endregion
	}
}
