/*
 * Request body that marks a location as emptied at a tick, linked to the move-in it ends. Every
 * field is optional.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Plugins.LayerCommercialMgmt.Web.V1.HouseEmpty;
using System;
using MILEZO.Shared.Production.HouseEmpty;

namespace MILEZO.MOB.Api.Productions.LayerCommercial.Activities.HousesEmpty
{
    public class LayerCommercialHouseEmptyRequestData : BaseSyncRequestData, IHouseEmptyRequestDto
    {
        public Guid? Id { get; set; }
        public Guid? LocationId { get; set; }
        public long? ActivityTick { get; set; }
        /// <summary>
        /// MoveInId ties this entry to a specific move-in record. A null value leaves that link
        /// unset in the request.
        /// </summary>
        public Guid? MoveInId { get; set; }
    }
}
