/*
 * Holds a farm visit as the server returns it, with a non-nullable id, farm id and activity tick.
 * The explicit interface members forward the obsolete and deleted flags and the creation and
 * change audit fields to BaseResponseDto. Reads through the interfaces and through the class
 * therefore see one value.
 */
using MILEZO.Shared.Core.Data;
using MILEZO.Shared.Plugins.Main.Farm.V1;
using System;

namespace MILEZO.MOB.Api.Farm.Activities.Visits
{
    public class FarmVisitResponseData : BaseResponseDto, IVisitResponseData
    {
        #region Constructor
        public FarmVisitResponseData()
        {
        }
        #endregion

        #region Property
        public Guid Id { get; set; }
        public Guid FarmId { get; set; }
        public long ActivityTick { get; set; }
        public string Description { get; set; }

        #region IBaseResponseData
        /// <summary>
        /// Explicit, so IsObsolete is reachable only through the visit interface.
        /// </summary>
        bool IVisitResponseData.IsObsolete {
            get => base.IsObsolete;
            set => base.IsObsolete = value;
        }

        bool IVisitResponseData.IsDeleted {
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
