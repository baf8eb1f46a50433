/*
 * Holds one animal supplier record: name, address, contact details and a register id, all as
 * strings. It builds on the farm-scoped base model, and the mappers and property wrappers
 * elsewhere read and write these fields directly.
 */
using MILEZO.Shared.Plugins.Main;
using MILEZO.MOB.Data.Model;

namespace MILEZO.MOB.Data.Masterdata.AnimalSuppliers
{
    public class AnimalSupplier : BaseFarmModel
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
			public string RegisterId { get; set; }
	}
}
