/*
 * Describes a silo activity log entry: activity type, optional amount and activity tick. The flag
 * and audit members of its interfaces are implemented explicitly and forward to the members
 * inherited from BaseResponseDto. Reading through ISiloActivityLogResponseData, through
 * IBaseResponseData or through the class therefore reaches one stored value.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Plugins.Main.Silo;
using MILEZO.Shared.Plugins.Main.Silo.V1;
using System;

namespace MILEZO.MOB.Api.Silo.Logs
{
    public class SiloLogResponseData : BaseResponseDto, ISiloActivityLogResponseData
    {
        public Guid Id { get; set; }
        public Guid SiloId { get; set; }
        public Guid FarmId { get; set; }
        public ActivityType ActivityType { get; set; }
        public decimal? Amount { get; set; }
        public long ActivityTick { get; set; }

        /// <summary>
        /// Explicit members are visible only through the interface type; a write through the
        /// interface updates the inherited property.
        /// </summary>
        bool ISiloActivityLogResponseData.IsObsolete
        {
            get => base.IsObsolete;
            set => base.IsObsolete = value;
        }

        bool ISiloActivityLogResponseData.IsDeleted
        {
            get => base.IsDeleted;
            set => base.IsDeleted = value;
        }

        long IBaseResponseData.Ctime
        {
            get => base.Ctime;
            set => base.Ctime = value;
        }

        long IBaseResponseData.Mtime
        {
            get => base.Mtime;
            set => base.Mtime = value;
        }

        Guid IBaseResponseData.Cby
        {
            get => base.Cby;
            set => base.Cby = value;
        }

        Guid IBaseResponseData.Mby
        {
            get => base.Mby;
            set => base.Mby = value;
        }
    }
}
