/*
 * Sync payload for an oil, implementing IOilRequestDto; Id and FarmId are nullable so a request
 * can leave them unset.
 */
using System;
using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Plugins.Main.Oil.V1;

namespace MILEZO.MOB.Api.Masterdata.Oils
{
    public class OilRequestData : BaseSyncRequestData, IOilRequestDto
    {
        public Guid? Id { get; set; }
        public Guid? FarmId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }
}
