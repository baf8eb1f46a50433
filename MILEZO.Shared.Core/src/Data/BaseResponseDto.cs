/*
 * Shared base for response objects: obsolete and deleted flags plus Ctime, Mtime, Cby and Mby
 * values inherited by every subclass.
 */
using System;

namespace MILEZO.Shared.Core.Data
{
    public class BaseResponseDto
    {
        public Boolean IsObsolete { get; set; }
        public Boolean IsDeleted { get; set; }
        public Int64 Ctime { get; set; }
        public Int64 Mtime { get; set; }
        public Guid Cby { get; set; }
        public Guid Mby { get; set; }

        /// <summary>
        /// Protected, so only derived response types can be created.
        /// </summary>
        protected BaseResponseDto()
        {
            IsObsolete = false;
        }
    }
}
