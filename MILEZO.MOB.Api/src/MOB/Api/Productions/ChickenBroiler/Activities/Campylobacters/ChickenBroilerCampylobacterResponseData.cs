/*
 * Holds one campylobacter record from the server; it adds FarmId to the request fields and makes
 * every id and ActivityTick non-nullable.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.BroilerMgmt.Web.V1.Campylobacter;
using System;

namespace MILEZO.MOB.Api.Productions.ChickenBroiler.Activities.Campylobacters
{
    public class ChickenBroilerCampylobacterResponseData : BaseResponseDto, IBroilerCampylobacterResponseDto
    {
        public Guid Id { get; set; }
        public Guid LocationId { get; set; }
        public Guid FarmId { get; set; }
        public long ActivityTick { get; set; }
        /// <summary>
        /// A fresh instance holds Guid.Empty here until the value is set.
        /// </summary>
        public Guid VeterinarianId { get; set; }
        public string Description { get; set; }

        public ChickenBroilerCampylobacterResponseData()
        {
        }
    }
}
