/*
 * Data model for an internet service tied to a farm through BaseFarmModel; its name, address and
 * contact fields are plain strings whose required flags and length limits are attached by the
 * matching property classes.
 */
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Data.Masterdata.InternetServices
{
    public class InternetService : BaseFarmModel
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
