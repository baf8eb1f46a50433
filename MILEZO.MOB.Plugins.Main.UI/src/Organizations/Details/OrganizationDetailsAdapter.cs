using System.Linq;
using Android.Content;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Permissions;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.Data.Organizations;

namespace MILEZO.MOB.Plugins.Main.UI.Organizations.Details
{
	/// <summary>
	/// Organization details adapter.
	/// </summary>
	internal class OrganizationDetailsAdapter : PropertyListEditAdapter
    {
		#region Variables
		private ModelData<Organization> mDatas;
        #endregion

        #region Properties
        /// <summary>
        /// Null is replaced by an empty model, so Datas is never null after the constructor, and
        /// the list refreshes only when the reference changes.
        /// </summary>
        public ModelData<Organization> Datas
		{
			get { return mDatas; }
			set
			{
				// Use an empty model if Datas is null
				if (value == null)
                    value = new ModelData<Organization>();

                if (mDatas != value)
				{
					mDatas = value;
					NotifyDataSetChanged();
				}
			}
		}
		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="OrganizationDetailsAdapter"/> class.
		/// </summary>
		/// <param name="data">Data.</param>
		public OrganizationDetailsAdapter(ModelData<Organization> data)
		{
			Datas = data;
		}

		/// <summary>
		/// Gets the item count.
		/// </summary>
		/// <value>The item count.</value>
		public override int ItemCount
		{
			get
			{
				if (Datas != null)
					return Datas.Properties.Count(p => p.Metadata.Visible);
				return 0;
			}
		}

		#region PropertyListEditAdapter

		/// <summary>
		/// Walks the filtered list each time, so each lookup costs time in proportion to the
		/// position.
		/// </summary>
		protected override IObjProperty GetItem(int position) { return Datas.Properties.Where(p=>p.Metadata.Visible).ElementAt(position); }

		/// <summary>
		/// Sets the property dirty.
		/// </summary>
		/// <param name="property">Property.</param>
		/// <param name="isDirty">If set to <c>true</c> is dirty.</param>
		protected override void SetPropertyDirty(IObjProperty property, bool isDirty)
		{
			// Marks the property as changed in the model, whatever the isDirty argument is, and
			// then lets the base adapter handle it.
			Datas.SetDirty(property.Metadata.Id);

			base.SetPropertyDirty(property, isDirty);
		}

		protected override int GetItemViewType(int position, IObjProperty property)
		{
			// Without the WRITE_ORG permission every row is a read-only text view, so nothing can
			// be edited.
			if (MilezoPermissionUtil.HasPermission(MilezoPermissionUtil.WRITE_ORG))
                return base.GetItemViewType(position, property);

            return (int)ViewType.ReadOnly;
		}
		#endregion
	}
}
