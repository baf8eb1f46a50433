/*
 * Local oil supplier record: a name, a postal address and contact fields on top of the farm base
 * model. The request and response converters copy each of these fields one-to-one to and from the
 * API types.
 */
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Data.Masterdata.OilSuppliers
{
    /// <summary>
    /// <para>OilSupplier Model.</para>
    /// <para>OilSuppliers property.</para>
    /// </summary>
    public class OilSupplier : BaseFarmModel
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

        public OilSupplier()
            : base()
        {
        }
    }
}
