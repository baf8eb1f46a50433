/*
 * Response for a duck dead-bird entry. IDs, tick and items come back as non-nullable values,
 * unlike the request. Audit and deletion fields live on BaseResponseDto, and the explicit
 * interface members below route the interfaces to that same storage.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.DuckMgmt.Web.V2.DeadAnimal;
using System;
using System.Collections.Generic;

namespace MILEZO.MOB.Api.Productions.DuckBroiler.Inputs.Raw.DeadBirds
{
    public class DuckBroilerDeadBirdResponseData : BaseResponseDto,
        IDuckDeadAnimalResponseDto<DuckBroilerDeadAnimalValue>, IBaseResponseData
    {
        public Guid Id { get; set; }
        public Guid FarmId { get; set; }
        public Guid LocationId { get; set; }
        public Guid MoveInId { get; set; }
        public IEnumerable<DuckBroilerDeadAnimalValue> Items { get; set; }
        public SourceType SourceType { get; set; }
        public long ActivityTick { get; set; }

        /// <summary>
        /// The explicit implementation forwards to the inherited IsDeleted. Code holding the object
        /// as the dead-animal interface therefore reads and writes the same flag as code using the
        /// base type.
        /// </summary>
        bool IDuckDeadAnimalResponseDto<DuckBroilerDeadAnimalValue>.IsDeleted
        {
            get => IsDeleted;
            set => IsDeleted = value;
        }

        /// <summary>
        /// Ctime, Mtime, Cby and Mby each forward to the inherited member of the same name, so
        /// IBaseResponseData and BaseResponseDto never hold different audit values.
        /// </summary>
        long IBaseResponseData.Ctime
        {
            get => Ctime;
            set => Ctime = value;
        }

        long IBaseResponseData.Mtime
        {
            get => Mtime;
            set => Mtime = value;
        }

        Guid IBaseResponseData.Cby
        {
            get => Cby;
            set => Cby = value;
        }

        Guid IBaseResponseData.Mby
        {
            get => Mby;
            set => Mby = value;
        }
    }
}
