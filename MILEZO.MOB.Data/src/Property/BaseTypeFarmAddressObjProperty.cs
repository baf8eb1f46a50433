/*
 * Address property whose referenced record is a Farm, with an extra contact person looked up as an
 * OrganizationUser. UpdateData refreshes Data through the base and then sets ContactData from the
 * id the subclass returns from GetContactPersonId. Each display method falls back to "-" when its
 * record or field is missing, and GetAddress2Display builds the postal line with the country name
 * from a CountryProperty.
 */
using MILEZO.MOB.Data.Countries;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.OrganizationUsers;
using MILEZO.MOB.Data.Organizations;

namespace MILEZO.MOB.Data.Property
{
    public abstract class BaseTypeFarmAddressObjProperty<TObj, FarmManager, OrganizationUserManager> : BaseTypeAddressObjProperty<TObj, Farm>
        where TObj : class
    {
        /// <summary>
        /// Looks up the contact person by id, and its result is cast to OrganizationUser.
        /// </summary>
        protected readonly ITypeObjectPropModelManager<OrganizationUserManager> mOrganizationUserManager;

        public OrganizationUser ContactData { get; protected set; }

        public override bool HasContactName { get { return true; } }

        protected BaseTypeFarmAddressObjProperty(ITypeObjectPropModelManager<Farm> farmManager, ITypeObjectPropModelManager<OrganizationUserManager> organizationUserManager, CountryManager countryManager)
            : base(farmManager, countryManager)
        {
            mOrganizationUserManager = organizationUserManager;
        }

        protected abstract string GetContactPersonId();

        /// <summary>
        /// Data is refreshed first, then ContactData. A null or empty contact id clears
        /// ContactData, and a lookup result that is not an OrganizationUser also leaves it null
        /// because of the as cast.
        /// </summary>
        protected override void UpdateData()
        {
            base.UpdateData();

            var vContactPersonId = GetContactPersonId();

            if (string.IsNullOrEmpty(vContactPersonId))
            {
                ContactData = null;
            }
            else
            {
                ContactData = mOrganizationUserManager.GetData(vContactPersonId) as OrganizationUser;
            }

        }

        /// <summary>
        /// Returns the farm name, or "-" when there is no farm or the name is empty.
        /// </summary>
        public override string GetNameDisplay()
        {
            if (Data != null)
            {
                if (!string.IsNullOrEmpty(Data.Name))
                {
                    return Data.Name;
                }
                else
                {
                    return "-";
                }
            }
            else
            {
                return "-";
            }
        }

        /// <summary>
        /// Street line of the farm, or "-".
        /// </summary>
        public override string GetAddress1Display()
        {
            if (Data != null)
            {
                if (!string.IsNullOrEmpty(Data.Street))
                {
                    return Data.Street;
                }
                else
                {
                    return "-";
                }
            }
            else
            {
                return "-";
            }
        }

        /// <summary>
        /// Shows "-" when there is no farm; empty
        /// postcode or city leave blanks in "{postcode} {city}, {country}".
        /// </summary>
        public override string GetAddress2Display()
        {
            if (Data == null)
            {
                return "-";
            }

            // A new CountryProperty is bound to the farm on each call and initialized before its
            // GetDisplay supplies the country text.
            Farms.Property.CountryProperty vCountryProperty = new Farms.Property.CountryProperty(mCountryManager);
            vCountryProperty.Obj = Data;
            vCountryProperty.Initialize();

            return string.Format("{0} {1}, {2}", Data.PostalCode, Data.City, vCountryProperty.GetDisplay());
        }

        /// <summary>
        /// A non-empty first name gives "first last", even when the last name is empty. A last name
        /// alone is returned by itself; otherwise the result is "-".
        /// </summary>
        public override string GetContactNameDisplay()
        {
            if (ContactData != null)
            {
                if (!string.IsNullOrEmpty(ContactData.FirstName))
                {
                    return string.Format("{0} {1}", ContactData.FirstName, ContactData.LastName);
                }
                else if (!string.IsNullOrEmpty(ContactData.LastName))
                {
                    return ContactData.LastName;
                }
                else
                {
                    return "-";
                }
            }
            else
            {
                return "-";
            }
        }

        /// <summary>
        /// Phone of the contact person, not of the farm, and "-" when either one is missing.
        /// </summary>
        public override string GetContactNumberDisplay()
        {
            if (ContactData != null)
            {
                if (!string.IsNullOrEmpty(ContactData.Phone))
                {
                    return ContactData.Phone;
                }
                else
                {
                    return "-";
                }
            }
            else
            {
                return "-";
            }
        }

        /// <summary>
        /// Email of the contact person, with the same "-" fallback.
        /// </summary>
        public override string GetContactEmailDisplay()
        {
            if (ContactData != null)
            {
                if (!string.IsNullOrEmpty(ContactData.Email))
                {
                    return ContactData.Email;
                }
                else
                {
                    return "-";
                }
            }
            else
            {
                return "-";
            }
        }
    }
}
