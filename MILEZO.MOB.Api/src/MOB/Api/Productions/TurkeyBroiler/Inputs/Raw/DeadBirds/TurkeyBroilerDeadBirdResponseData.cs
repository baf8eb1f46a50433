/*
 * A dead bird record as returned by the server: the same item type as the request, plus farm and
 * source type, with ids and tick non-nullable here.
 */
using System;
using System.Collections.Generic;
using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.TurkeyMgmt.Web.V2.DeadAnimal;

namespace MILEZO.MOB.Api.Productions.TurkeyBroiler.Inputs.Raw.DeadBirds
{
    public class TurkeyBroilerDeadBirdResponseData : BaseResponseDto, ITurkeyDeadAnimalResponseDto<TurkeyBroilerDeadAnimalValue>
    {
        public Guid Id { get; set; }
        public Guid FarmId { get; set; }
        public Guid LocationId { get; set; }
        public Guid MoveInId { get; set; }

        public IEnumerable<TurkeyBroilerDeadAnimalValue> Items { get; set; }

        public SourceType SourceType { get; set; }
        public long ActivityTick { get; set; }

        /// <summary>
        /// IsDeleted is implemented explicitly for the generic interface closed over
        /// TurkeyBroilerDeadAnimalValue; through that interface and IBaseResponseData every member
        /// reads and writes the BaseResponseDto values.
        /// </summary>
        bool ITurkeyDeadAnimalResponseDto<TurkeyBroilerDeadAnimalValue>.IsDeleted { get => base.IsDeleted; set => base.IsDeleted = value; }
        long IBaseResponseData.Ctime { get => base.Ctime; set => base.Ctime = value; }
        long IBaseResponseData.Mtime { get => base.Mtime; set => base.Mtime = value; }
        Guid IBaseResponseData.Cby { get => base.Cby; set => base.Cby = value; }
        Guid IBaseResponseData.Mby { get => base.Mby; set => base.Mby = value; }
    }
}
