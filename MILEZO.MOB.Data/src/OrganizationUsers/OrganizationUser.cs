using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Model;
using SQLite;

namespace MILEZO.MOB.Data.OrganizationUsers
{
    /// <summary>
    /// Organization User data
    /// </summary>
    public class OrganizationUser : BaseOrgModel
    {
        /// <summary>
        /// User Id
        /// </summary>
        public string UserId { get; set; }

        /// <summary>
        /// Email
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// FirstName
        /// </summary>
        public string FirstName { get; set; }

        /// <summary>
        /// LastName
        /// </summary>
        public string LastName { get; set; }

        /// <summary>
        /// Phone
        /// </summary>
        public string Phone { get; set; }

        /// <summary>
        /// Fax
        /// </summary>
        public string Fax { get; set; }

        /// <summary>
        /// UserType
        /// </summary>
        public int? UserType { get; set; }

        /// <summary>
        /// Status
        /// </summary>
        public int? Status { get; set; }

        /// <summary>
        /// EmailDeliveryStatus
        /// </summary>
        public int? EmailDeliveryStatus { get; set; }
	}
}
