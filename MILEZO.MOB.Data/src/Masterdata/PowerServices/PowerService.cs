/*
 * Holds the local PowerService record: name, postal address and contact fields. Shared identity,
 * farm and timestamp fields come from BaseFarmModel; the API extension methods copy each of these
 * properties in both directions.
 */
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Data.Masterdata.PowerServices
{
    public class PowerService : BaseFarmModel
    {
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

        public PowerService()
        {
        }
    }
}
