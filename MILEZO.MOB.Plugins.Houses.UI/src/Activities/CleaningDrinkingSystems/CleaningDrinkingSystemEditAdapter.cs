/*
 * Adapts a ModelData of LocationCleaningDrinkingSystem to the shared property editing list,
 * showing only properties whose metadata is marked visible. List positions are therefore indexes
 * into that filtered sequence, not into Properties. A property marked dirty is also recorded on
 * the model data by its metadata id.
 */
using System;
using System.Linq;

using Android.App;
using Android.Views;
using Android.Widget;

using MILEZO.MOB.Core.Resources;

using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Locations.Activities.CleaningDrinkingSystems;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Permissions;

using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Property.UI;

namespace MILEZO.MOB.Plugins.Houses.UI.Activities.CleaningDrinkingSystems
{
    class CleaningDrinkingSystemEditAdapter : PropertyListEditAdapter
    {
        private ModelData<LocationCleaningDrinkingSystem> mDatas;
        /// <summary>
        /// The setter replaces null with an empty ModelData and refreshes the list only when the
        /// reference changes.
        /// </summary>
        public new ModelData<LocationCleaningDrinkingSystem> Datas
        {
            get
            {
                return mDatas;
            }
            set
            {
                if (value == null)
                {
                    value = new ModelData<LocationCleaningDrinkingSystem>();
                }

                if (mDatas != value)
                {
                    mDatas = value;
                    NotifyDataSetChanged();
                }
            }
        }

        /// <summary>
        /// The constructor stores the data as given, without the setter's null substitution or a
        /// refresh.
        /// </summary>
        public CleaningDrinkingSystemEditAdapter(ModelData<LocationCleaningDrinkingSystem> datas) : base()
        {
            mDatas = datas;
        }

		/// <summary>
		/// Filters again on every call, so for properties [A visible, B hidden, C visible],
		/// position 1 returns C.
		/// </summary>
		protected override IObjProperty GetItem(int position)
		{
			return Datas.Properties.Where(p => p.Metadata.Visible == true).ElementAt(position);
		}

		public override int ItemCount
		{
			get
			{
                if (Datas != null)
				{
					// Uses the same visibility filter as GetItem, so positions and count agree.
					return Datas.Properties.Where(p => p.Metadata.Visible == true).Count();
				}
				else
				{
					return 0;
				}
			}
		}

        protected override void SetPropertyDirty(IObjProperty property, bool isDirty)
        {
            // The model data records the change by metadata id before the base adapter handles the
            // dirty flag.
            Datas.SetDirty(property.Metadata.Id);
            base.SetPropertyDirty(property, isDirty);
        }

		protected override int GetItemViewType(int position, IObjProperty property)
		{
			// Without the write location activity permission, every row gets the fixed view type
			// 12 instead of the base adapter's choice.
			if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_LOCATION_ACTIVITY))
			{
				return base.GetItemViewType(position, property);
			}
			else
			{
				return 12;
			}
		}
    }
}
