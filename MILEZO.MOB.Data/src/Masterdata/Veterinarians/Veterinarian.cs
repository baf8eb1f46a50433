/*
 * Holds a veterinarian's address and contact details as plain strings. Id, FarmId and the
 * timestamps are inherited from BaseFarmModel, and the extension methods in this namespace copy
 * all of these to and from the API types.
 */
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Data.Masterdata.Veterinarians
{
    public class Veterinarian : BaseFarmModel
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
