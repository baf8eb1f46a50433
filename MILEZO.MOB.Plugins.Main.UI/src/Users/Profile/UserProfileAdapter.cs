namespace MILEZO.MOB.Plugins.Main.UI.Users.Profile
{
    using System.Linq;
    using MILEZO.MOB.Data.Model;
    using MILEZO.MOB.Data.Property;
    using MILEZO.MOB.Data.Users;
    using MILEZO.MOB.Data.Users.Property;
    using MILEZO.MOB.Plugins.Main.Core.Users.Property;
    using MILEZO.MOB.UI.Property;

    /// <summary>
    /// This class is used as the adapter for user profile list.  It is used to sync the data with the view.
    /// </summary>
    internal class UserProfileAdapter : PropertyListEditAdapter
    {
        /// <summary>
        /// This member variable holds the user information.
        /// </summary>
        private ModelData<User> mDatas;

        /// <summary>
        /// Initializes a new instance of the <see cref="UserProfileAdapter"/> class.
        /// </summary>
        /// <param name="datas">User data.</param>
        public UserProfileAdapter(ModelData<User> datas)
        {
            // The constructor stores the data without notifying the list, unlike the Datas setter,
            // so the data is expected to be in place before the list binds.
            mDatas = datas;
        }

        /// <summary>
        /// Gets or sets the array of property data.
        /// </summary>
        public ModelData<User> Datas
        {
            set
            {
                // A null value is replaced by empty data, so the getter returns null only when
                // null was passed to the constructor.
                if (value == null)
                {
                    value = new ModelData<User>();
                }

                // This is a reference comparison: assigning the same instance again does not
                // refresh the list, even when its contents have changed.
                if (mDatas != value)
                {
                    mDatas = value;
                    this.NotifyDataSetChanged();
                }
            }

            get
            {
                return mDatas;
            }
        }

        #region Override methods

        /// <summary>
        /// This method provides the item for each position of the list.
        /// </summary>
        /// <param name="position">Item position.</param>
        /// <returns>The item at the position.</returns>
        protected override IObjProperty GetItem(int position)
        {
            // Positions count only visible properties; ItemCount uses the same filter, so the two
            // must stay in step or ElementAt throws for the last positions.
            var properties = Datas.Properties.Where(p => p.Metadata.Visible);
            return properties.ElementAt(position);
        }

        /// <summary>
        /// This method will get the icon resource using the item id.
        /// </summary>
        /// <param name="id">Item id.</param>
        /// <returns>Icon resource.</returns>
        protected override int GetIconResource(string id)
        {
            if(id == ChangeEmailProperty.METADATA_ID)
            {
                return Resource.Drawable.ico_account_email;
            }
            else if(id == ChangePasswordProperty.METADATA_ID)
            {
                return Resource.Drawable.ico_account_password;
            }
            else if(id == ChangeNameProperty.METADATA_ID)
            {
                return Resource.Drawable.ico_account_human;
            }
            else if(id == CultureProperty.METADATA_ID)
            {
                return Resource.Drawable.ico_account_language;
            }
            else if(id == UnitSystemProperty.METADATA_ID)
            {
                return Resource.Drawable.ico_account_unitsystem;
            }
            else if(id == GenderProperty.METADATA_ID)
            {
                return Resource.Drawable.ico_account_gender;
            }
            else if(id == IsSubscribeProperty.METADATA_ID)
            {
                return Resource.Drawable.ico_account_issubscribe;
            }
            else if(id == ChangeContactProperty.METADATA_ID)
            {
                return Resource.Drawable.ico_account_contact;
            }
            else
            {
                // Ids with no known icon give -1, and PropertyListEditAdapter must handle that
                // value.
                return -1;
            }
        }

        /// <summary>
        /// This property returns the array count of data.
        /// </summary>
        /// <value>The item count.</value>
        public override int ItemCount
        {
            get
            {
                if (Datas != null)
                {
                    // The visible properties are counted again on every call, so a change to
                    // Visible changes the count at once.
                    var properties = Datas.Properties.Where(p => p.Metadata.Visible);
                    return properties.Count();
                }

                return 0;
            }
        }

        /// <summary>
        /// This method will set the property dirty value.
        /// </summary>
        /// <param name="property">Property data.</param>
        /// <param name="isDirty">Flag to indicate whether the data is dirty.</param>
        protected override void SetPropertyDirty(IObjProperty property, bool isDirty)
        {
            // The id is added whatever isDirty is, so clearing the dirty flag never removes an id
            // from DirtyList.
            Datas.DirtyList.Add(property.Metadata.Id);
            base.SetPropertyDirty(property, isDirty);
        }

        /// <summary>
        /// This method is called to retrieve the current property by its position
        /// </summary>
        /// <param name="position">Item position.</param>
        /// <returns>The item at the position.</returns>
        public IObjProperty GetCurrentProperty(int position)
        {
            return this.GetItem(position);
        }
        #endregion
    }
}
