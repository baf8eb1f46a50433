/*
 * Holds a water service's name, postal address and contact details as plain settable strings. Its
 * Id, FarmId, CreatedTime and ModifiedTime come from BaseFarmModel, where the mapping extensions
 * read them.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Data.Masterdata.WaterServices
{
    public class WaterService : BaseFarmModel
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
    }
}
