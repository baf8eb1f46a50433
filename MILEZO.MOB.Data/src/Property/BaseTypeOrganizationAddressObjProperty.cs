/*
 * Address property whose referenced record is an Organization, with no separate contact person:
 * phone and email come from the organization itself, and the contact name is empty. These display
 * methods dereference Data directly, so Data must be set before they are called.
 */
using MILEZO.MOB.Data.Countries;
using MILEZO.MOB.Data.Organizations;
using MILEZO.MOB.Data.Organizations.Property;

namespace MILEZO.MOB.Data.Property
{
    public abstract class BaseTypeOrganizationAddressObjProperty<TObj, OrganizationManager> : BaseTypeAddressObjProperty<TObj, Organization>
    where TObj : class
    {
        /// <summary>
        /// False because GetContactNameDisplay always returns an empty string.
        /// </summary>
        public override bool HasContactName { get { return false; } }

        protected BaseTypeOrganizationAddressObjProperty(ITypeObjectPropModelManager<Organization> manager, CountryManager countryManager)
            : base(manager, countryManager)
        {
        }

        /// <summary>
        /// Organization name, or "-" when empty.
        /// </summary>
        public override string GetNameDisplay()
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

        public override string GetAddress1Display()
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

        /// <summary>
        /// Formats "{postcode} {city}, {country}" with the country text from a CountryProperty
        /// bound to the organization. An empty postcode or city leaves a blank in its place.
        /// </summary>
        public override string GetAddress2Display()
        {
            CountryProperty vCountryProperty = new CountryProperty(mCountryManager);
            vCountryProperty.Obj = Data;
            vCountryProperty.Initialize();

            return string.Format("{0} {1}, {2}", Data.PostalCode, Data.City, vCountryProperty.GetDisplay());
        }

        public override string GetContactNameDisplay()
        {
            return string.Empty;
        }

        /// <summary>
        /// Phone of the organization, or "-" when empty.
        /// </summary>
        public override string GetContactNumberDisplay()
        {
            if (!string.IsNullOrEmpty(Data.Phone))
            {
                return Data.Phone;
            }
            else
            {
                return "-";
            }
        }

        public override string GetContactEmailDisplay()
        {
            if (!string.IsNullOrEmpty(Data.Email))
            {
                return Data.Email;
            }
            else
            {
                return "-";
            }
        }
    }
}
