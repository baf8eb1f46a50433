/*
 * Holds one campylobacter record sent to the server, built on BaseSyncRequestData; all fields are
 * nullable, so any not set stay null.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Plugins.BroilerMgmt.Web.V1.Campylobacter;
using System;

namespace MILEZO.MOB.Api.Productions.ChickenBroiler.Activities.Campylobacters
{
    public class ChickenBroilerCampylobacterRequestData :
        BaseSyncRequestData, IBroilerCampylobacterRequestDto
    {
        public Guid? Id { get; set; }
        public Guid? LocationId { get; set; }
        public long? ActivityTick { get; set; }
        /// <summary>
        /// VeterinarianId is Guid? here but a plain Guid in the response.
        /// </summary>
        public Guid? VeterinarianId { get; set; }
        public string Description { get; set; }

        public ChickenBroilerCampylobacterRequestData()
        {
        }
    }
}
