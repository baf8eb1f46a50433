/*
 * Bundles a new farm's model and property list with lists of locations, silos and silo locations;
 * FarmWizardFarmController.GetData returns one with only FarmData set.
 */
using System.Collections.Generic;

using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Silos;
using MILEZO.MOB.Data.Silos.SiloLocations;

namespace MILEZO.MOB.Plugins.Main.Core.Setup.Wizard {

    public class FarmWizardData
    {

        public ModelData<Farm> FarmData { get; set; }

        public List<Location> Locations { get; set; }

        public List<Data.Silos.Silo> Silos { get; set; }

        public List<SiloLocation> SiloLocations { get; set; }

        /// <summary>
        /// All three lists start empty, so callers can add to them without null checks; FarmData
        /// stays null until it is assigned.
        /// </summary>
        public FarmWizardData()
        {

            Locations = new List<Location>();
            Silos = new List<Data.Silos.Silo>();
            SiloLocations = new List<SiloLocation>();
        }
    }
}
