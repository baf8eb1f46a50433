using MILEZO.MOB.Data.Model;
using SQLite;
using MOB.Common.DB;

namespace MILEZO.MOB.Data.Organizations
{
    /// <summary>
    /// Organization data
    /// </summary>
    public class Organization : BaseModel
    {
		/// <summary>
		/// Name
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		/// Street
		/// </summary>
		public string Street { get; set; }

		/// <summary>
		/// PostalCode
		/// </summary>
		public string PostalCode { get; set; }

		/// <summary>
		/// City
		/// </summary>
		public string City { get; set; }

		/// <summary>
		/// Region
		/// </summary>
		public string Region { get; set; }

		/// <summary>
		/// Country
		/// </summary>
		public string Country { get; set; }

		/// <summary>
		/// Phone
		/// </summary>
		public string Phone { get; set; }

		/// <summary>
		/// Email
		/// </summary>
		public string Email { get; set; }

		/// <summary>
		/// Fax
		/// </summary>
		public string Fax { get; set; }

		/// <summary>
		/// RegisterId
		/// </summary>
		public string RegisterId { get; set; }

		/// <summary>
		/// CurrencySymbol
		/// </summary>
		public string CurrencySymbol { get; set; }
	}
}
