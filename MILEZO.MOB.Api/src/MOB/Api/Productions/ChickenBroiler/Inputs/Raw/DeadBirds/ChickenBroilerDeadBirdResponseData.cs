/*
 * Response shape for a dead-bird entry, implementing IBroilerDeadAnimalResponseDto closed over
 * ChickenBroilerDeadAnimalValue, so request and response share one item type. FarmId and
 * SourceType are response-only, and Id, LocationId, MoveInId and ActivityTick are non-nullable.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.BroilerMgmt.Web.V2.DeadAnimal;
using System;
using System.Collections.Generic;

namespace MILEZO.MOB.Api.Productions.ChickenBroiler.Inputs.Raw.DeadBirds
{
    public class ChickenBroilerDeadBirdResponseData : BaseResponseDto, IBroilerDeadAnimalResponseDto<ChickenBroilerDeadAnimalValue>
    {
        public Guid Id { get; set; }

        public Guid FarmId { get; set; }

        public Guid LocationId { get; set; }

        public Guid MoveInId { get; set; }

        public IEnumerable<ChickenBroilerDeadAnimalValue> Items { get; set; }

        public SourceType SourceType { get; set; }

        public long ActivityTick { get; set; }
    }
}
