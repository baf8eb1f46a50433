/*
 * Emergency power supply test record as returned: non-nullable Passed and ActivityTick plus a
 * FarmId the request lacks. Deleted, obsolete and audit members are explicit implementations
 * forwarding to BaseResponseDto, so reading through an interface or the class yields one shared
 * value.
 */
using MILEZO.Shared.Core.Data;
using MOB.Common.Http;
using System;

namespace MILEZO.MOB.Api.Location.Activities.EmergencyPowerSupplyTests
{
    public class LocationEmergencyPowerSupplyTestResponseData : BaseResponseDto, Shared.Plugins.Main.Location.V1.IEmergencyPowerSupplyTestResponseData
    {
        
        public Guid Id { get; set; }

        public Guid LocationId { get; set; }

        public Guid FarmId { get; set; }

        public long ActivityTick { get; set; }

        /// <summary>
        /// Non-nullable, unlike the request: left unset it reads false, the same as a failed test.
        /// </summary>
        public bool Passed { get; set; }

        public string Comment { get; set; }

        #region IEmergencyPowerSupplyTestResponseData

        /// <summary>
        /// The V1 namespace is not imported, so the interface is named in full here and on the
        /// class.
        /// </summary>
        bool Shared.Plugins.Main.Location.V1.IEmergencyPowerSupplyTestResponseData.IsDeleted { get => base.IsDeleted; set => base.IsDeleted = value; }
        bool Shared.Plugins.Main.Location.V1.IEmergencyPowerSupplyTestResponseData.IsObsolete { get => base.IsObsolete; set => base.IsObsolete = value; }

        #endregion IEmergencyPowerSupplyTestResponseData

        #region IBaseResponseData

        long IBaseResponseData.Ctime
        {
            get { return base.Ctime; }
            set { base.Ctime = value; }
        }

        long IBaseResponseData.Mtime
        {
            get { return base.Mtime; }
            set { base.Mtime = value; }
        }

        Guid IBaseResponseData.Cby
        {
            get { return base.Cby; }
            set { base.Cby = value; }
        }

        Guid IBaseResponseData.Mby
        {
            get { return base.Mby; }
            set { base.Mby = value; }
        }

        #endregion IBaseResponseData
    }
}
