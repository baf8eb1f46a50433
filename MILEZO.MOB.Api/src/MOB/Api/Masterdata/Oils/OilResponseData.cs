using System;
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Plugins.Main.Oil.V1;

namespace MILEZO.MOB.Api.Masterdata.Oils
{
    /// <summary>
    /// Oil record for a single farm, holding only a name and description beyond the base fields.
    /// </summary>
    public class OilResponseData : BaseResponseDto, IOilResponseDto
    {
        public Guid Id { get; set; }
        public Guid FarmId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }

        /// <summary>
        /// Explicit forwarding to the BaseResponseDto members behind the interface.
        /// </summary>
        bool IOilResponseDto.IsDeleted { get => base.IsDeleted; set => base.IsDeleted = value; }
        long IBaseResponseData.Ctime { get => base.Ctime; set => base.Ctime = value; }
        long IBaseResponseData.Mtime { get => base.Mtime; set => base.Mtime = value; }
        Guid IBaseResponseData.Cby { get => base.Cby; set => base.Cby = value; }
        Guid IBaseResponseData.Mby { get => base.Mby; set => base.Mby = value; }
    }
}
