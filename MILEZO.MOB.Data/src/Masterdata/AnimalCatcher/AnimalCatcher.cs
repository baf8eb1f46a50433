/*
 * Farm-scoped master-data record for an animal catcher, holding the name, postal address and
 * contact details as plain strings. The request and response extension classes convert it to and
 * from the API types.
 */
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Data.Masterdata.AnimalCatcher
{
    public class AnimalCatcher : BaseFarmModel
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
