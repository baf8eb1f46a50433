/*
 * Response contract with two long values, Ctime and Mtime, and two Guid values, Cby and Mby, all
 * settable.
 */
namespace MILEZO.Shared.Core.Data
{
    using MILEZO.Shared.Core.Data.Type;
    using System;

    public interface IBaseResponseData
    {
        long Ctime { get; set; }

        long Mtime { get; set; }

        Guid Cby { get; set; }

        Guid Mby { get; set; }
    }
}
