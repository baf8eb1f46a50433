/*
 * Shows the visible properties of one user model in the shared property-editing list. When an edit
 * makes a property dirty, the adapter records that property's id in the model.
 */
using System.Linq;
using Android.Views;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Users;
using MILEZO.MOB.Data.Property;

namespace MILEZO.MOB.Plugins.Main.UI.Users.ChangeContact
{
	class ChangeContactAdapter : PropertyListEditAdapter
    {
        #region Event Handling

        #endregion  

        #region Members

		// Members
		ModelData<User> mDatas;
		#endregion

		#region Constructors
		public ChangeContactAdapter(ModelData<User> datas)
        {
			mDatas = datas;
        }
        #endregion

        #region Properties 

		/// <summary>
		/// Assigning null stores an empty model instead, so the getter never returns null after a
		/// set. Assigning the same reference again does not redraw the list.
		/// </summary>
		public ModelData<User> Datas
		{
			get { return mDatas; }
			set
			{
				if (value == null)
				{
                    value = new ModelData<User>();
				}

                if (mDatas != value)
                {
                    mDatas = value;
                    NotifyDataSetChanged();
                }
			}
		}

		#endregion

		/// <summary>
		/// Positions count only visible properties, matching ItemCount. For example, with A
		/// visible, B hidden and C visible, position 1 returns C.
		/// </summary>
		protected override IObjProperty GetItem(int position)
		{
			return (Datas.Properties.Where(p => p.Metadata.Visible).ElementAt(position));
		}

		public override int ItemCount
		{
			get
			{
				if (Datas != null)
				{
					return (Datas.Properties.Where(p => p.Metadata.Visible).Count());
				}

				return (0);
			}
		}

		/// <summary>
		/// The model is marked by property id whatever isDirty says, and the base class then gets
		/// the original flag.
		/// </summary>
		protected override void SetPropertyDirty(IObjProperty property, bool isDirty)
		{
            // Find the id of the property in the data
            Datas.SetDirty(property.Metadata.Id);
            base.SetPropertyDirty(property, isDirty);
		}
	}
}
