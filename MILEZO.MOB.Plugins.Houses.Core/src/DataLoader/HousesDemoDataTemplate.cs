/*
 * Deserialization shape for a combined houses demo data document, holding one optional activity
 * list per activity type.
 */
using System.Collections.Generic;

using MILEZO.MOB.Api.Location.Activities.Cleanings;
using MILEZO.MOB.Api.Location.Activities.CleaningDrinkingSystems;
using MILEZO.MOB.Api.Location.Activities.Disinfections;
using MILEZO.MOB.Api.Location.Activities.PestControls;

using System.Runtime.Serialization;

namespace MILEZO.MOB.Plugins.Houses.Core.DataLoader
{

    // Used to deserialize a demo data template
    public class HousesDemoDataTemplate
    {
        /// <summary>
        /// DataMember names are the keys expected in the document and must match it exactly as
        /// written. With IsRequired set to false, a missing key leaves that list null instead of
        /// failing deserialization.
        /// </summary>
        [DataMember(Name = "cleaningactivities", IsRequired = false)]
        public IEnumerable<LocationCleaningResponseData> CleaningActivities { get; set; }

        [DataMember(Name = "cleaningdrinkingsystemactivites", IsRequired = false)]
        public IEnumerable<LocationCleaningDrinkingSystemResponseData> CleaningDrinkingSystemActivites { get; set; }

        [DataMember(Name = "disinfectionactivities", IsRequired = false)]
        public IEnumerable<LocationDisinfectionResponseData> DisinfectionActivities { get; set; }
        
        [DataMember(Name = "pestcontrolactivities", IsRequired = false)]
        public IEnumerable<LocationPestControlResponseData> PestControlActivities { get; set; }

    }
}
