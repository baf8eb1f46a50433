/*
 * Holds the audit fields shared by response models: obsolete and deleted flags, creation and
 * modification times as long values, and creator and modifier ids.
 */
using MILEZO.Shared.Core.Data;
using System;

namespace MILEZO.MOB.Api.Data
{
    public abstract class BaseResponseData: IBaseResponseData
    {
        protected BaseResponseData()
        {
            IsObsolete = false;
        }

        public bool IsObsolete { get; set; }
        public bool IsDeleted { get; set; }
        public long Ctime { set; get; }
        public long Mtime { set; get; }
        public Guid Cby { set; get; }
        public Guid Mby { set; get; }
    }
}
