/*
 * Shows a silo's location connections as a node property whose SubTitle and Value are both
 * computed, while assignments to either are ignored. The text lists the names of locations linked
 * to the silo being edited, read from the SiloEditData held in Obj.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Resources;

namespace MILEZO.MOB.Plugins.Main.Core.Setup.Silos
{
    public class SiloConnectionsProperty : BaseTypeNodeObjProperty<SiloEditData>
    {
        /// <summary>
        /// SiloAddController matches this id to leave the property out of the saved silo
        /// properties.
        /// </summary>
        public static readonly string METADATA_ID = "connections";

        public override string SubTitle
        {
            get => GetConnectionCountDisplay();
            set
            {
            }
        }

        public override string Value
        {
            get => SubTitle;
            set
            {
            }
        }

        public SiloConnectionsProperty()
        {
            Metadata = new ObjMetadata
            {
                Id = METADATA_ID,
                Name = METADATA_ID,
                DisplayName = MainPropertyStrings.SilosPropertyName_Connections,
                ValueType = DataType.Node,
            };
        }

        /// <summary>
        /// Builds the text from the links whose SiloId equals the edited silo's id, then takes
        /// those locations' names in the order of Obj.Locations. Links to ids A and B named North
        /// and South give "North, South". A null Obj, null links or no matching names give "-".
        /// </summary>
        private string GetConnectionCountDisplay()
        {
            if (Obj != null && Obj.SiloLocations.Objects != null)
            {
                IEnumerable<string> locationIds = Obj.SiloLocations.Objects
                    .Where(o => o.SiloId == Obj.SiloModelData.Model.Id).Select(o => o.LocationId);
                IEnumerable<string> locationNames = Obj.Locations.Where(o => locationIds.Contains(o.Id))
                    .Select(o => o.Name);
                if (locationNames != null && locationNames.Any())
                {
                    return string.Join(", ", locationNames.ToArray());
                }
            }

            return "-";
        }
    }
}
