/*
 * Holds one entry of the farm's full activity log as the server returns it, with a category type,
 * a name and the activity tick. Its Id, ResourceId and RelatedId are strings rather than Guids.
 * The explicit interface members forward the obsolete and deleted flags and the audit fields to
 * BaseResponseDto, so both views share one value.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Plugins.Main.Farm;
using MILEZO.Shared.Plugins.Main.Farm.V1;
using System;

namespace MILEZO.MOB.Api.Farm.Logs
{
    public class FarmFullLogResponseData : BaseResponseDto, IFullActivityLogResponseData
    {
        #region Constructor
        public FarmFullLogResponseData()
        {
        }
        #endregion

        #region Property
        /// <summary>
        /// A string, unlike the Guid ids of the other response classes, so it is compared and
        /// stored as text.
        /// </summary>
        public string Id { get; set; }
        public Guid FarmId { get; set; }
        public ActivityCategoryType CategoryType { get; set; }
        public string ResourceId { get; set; }
        public string RelatedId { get; set; }
        public string Name { get; set; }
        public long ActivityTick { get; set; }

        #region IBaseResponseData
        bool IFullActivityLogResponseData.IsObsolete {
            get => base.IsObsolete;
            set => base.IsObsolete = value;
        }

        bool IFullActivityLogResponseData.IsDeleted {
            get => base.IsDeleted;
            set => base.IsDeleted = value;
        }

        long IBaseResponseData.Ctime {
            get => base.Ctime;
            set => base.Ctime = value;
        }

        long IBaseResponseData.Mtime {
            get => base.Mtime;
            set => base.Mtime = value;
        }

        Guid IBaseResponseData.Cby {
            get => base.Cby;
            set => base.Cby = value;
        }

        Guid IBaseResponseData.Mby {
            get => base.Mby;
            set => base.Mby = value;
        }
        #endregion
        #endregion
    }
}
