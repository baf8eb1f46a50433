/*
 * Supplier master-data record with a name, a postal address and contact fields, all plain strings;
 * Id, FarmId and the created and modified times come from BaseFarmModel.
 */
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Data.Masterdata.Suppliers
{
    public class Supplier : BaseFarmModel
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
