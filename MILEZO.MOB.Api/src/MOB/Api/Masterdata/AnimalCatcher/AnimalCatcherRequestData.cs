/*
 * Holds the animal catcher values a client sends in a request, adding identity, farm, address and
 * contact fields to those inherited from BaseSyncRequestData.
 */
using System;
using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Plugins.Main.AnimalCatcher.V1;

namespace MILEZO.MOB.Api.Masterdata.AnimalCatcher
{
    public class AnimalCatcherRequestData : BaseSyncRequestData, IAnimalCatcherRequestData
    {
        /// <summary>
        /// Both identifiers are nullable, so a request may leave either of them unset.
        /// </summary>
        public Guid? Id { get; set; }
        public Guid? FarmId { get; set; }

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
