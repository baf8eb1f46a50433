/*
 * Holds a silo demo data set as one object with seven collections of response records: silos, silo
 * locations and five kinds of silo activity (cleanings, disinfections, feed deliveries, fill
 * levels and maintenances). Each DataMember attribute names the key under which its collection is
 * stored.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

using MILEZO.MOB.Api.Silo.Activities.Cleanings;
using MILEZO.MOB.Api.Silo.Activities.Disinfections;
using MILEZO.MOB.Api.Silo.Activities.FeedDeliveries;
using MILEZO.MOB.Api.Silo.Activities.FillLevels;
using MILEZO.MOB.Api.Silo.Activities.Maintenances;
using MILEZO.MOB.Api.Silo.Silos;
using MILEZO.MOB.Api.Silo.SiloLocations;

namespace MILEZO.MOB.Plugins.SiloMngt.Core.DataLoader
{
    /// <summary>
    /// This is a class to convert json to Model for Silos
    /// </summary>
    public class SiloDemoDataTemplate
    {
        /// <summary>
        /// Keys are the property names in lower case without separators. For example,
        /// SiloFeedDeliveries is stored under silofeeddeliveries, so renaming a property leaves its
        /// key unchanged.
        /// </summary>
        [DataMember(Name = "silos")]
        public IEnumerable<SiloResponseData> Silos { get; set; }

        [DataMember(Name = "silocleanings")]
        public IEnumerable<SiloCleaningResponseData> SiloCleanings { get; set; }

        [DataMember(Name = "silodisinfections")]
        public IEnumerable<SiloDisinfectionResponseData> SiloDisinfections { get; set; }
        
        [DataMember(Name = "silofeeddeliveries")]
        public IEnumerable<SiloFeedDeliveryResponseData> SiloFeedDeliveries { get; set; }
        
        [DataMember(Name = "silofilllevels")]
        public IEnumerable<SiloFillLevelResponseData> SiloFillLevels { get; set; }
        
        [DataMember(Name = "silomaintenances")]
        public IEnumerable<SiloMaintenanceResponseData> SiloMaintenances { get; set; }
        
        [DataMember(Name = "silolocations")]
        public IEnumerable<SiloLocationResponseData> SiloLocations { get; set; }
    }
}
