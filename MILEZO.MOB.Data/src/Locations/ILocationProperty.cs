using MILEZO.MOB.Data.Property;
using MILEZO.Shared.Core.Enums;
using System.Collections.Generic;

namespace MILEZO.MOB.Data.Locations
{
    /// <summary>
    /// Content providing the list of locations can implement this.
    /// </summary>
    public interface ILocationProperty : IObjProperty
    {
        /// <summary>
        /// Null leaves the list unfiltered by production type.
        /// </summary>
        ProductionType? ProdType { get; set; }
        /// <summary>
        /// IDs used to narrow the location list.
        /// </summary>
        List<string> FilterIds { get; set; }
    }
}
