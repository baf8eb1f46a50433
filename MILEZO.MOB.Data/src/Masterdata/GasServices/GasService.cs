/*
 * Data model for a gas service that belongs to a farm through BaseFarmModel, holding its name,
 * postal address and contact details as plain strings, with no checks at this level.
 */
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Data.Masterdata.GasServices
{
    public class GasService : BaseFarmModel
    {
        #region Properties

        public string Name { get; set; }

        public string Street { get; set; }

        public string PostalCode { get; set; }

        public string City { get; set; }

        public string Region { get; set; }

        public string Country { get; set; }

        public string ContactPerson { get; set; }

        public string Phone { get; set; }

        public string Email { get; set; }

        public string Fax { get; set; }

        #endregion
    }
}
