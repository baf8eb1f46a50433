/*
 * Request data for a pesticide, built on BaseSyncRequestData; Id and FarmId are nullable, so
 * either may be left unset.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Plugins.Main.Pesticide.V1;
using System;

namespace MILEZO.MOB.Api.Masterdata.Pesticides
{
    public class PesticideRequestData : BaseSyncRequestData, IPesticideRequestDto
    {
        public Guid? Id { get; set; }
        public Guid? FarmId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }
}
