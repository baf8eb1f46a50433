/*
 * Holds the visit fields a client sends. Id, farm and activity tick are nullable so they can be
 * left unset, and sync fields come from BaseSyncRequestData.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Plugins.Main.Farm;
using MILEZO.Shared.Plugins.Main.Farm.V1;
using System;

namespace MILEZO.MOB.Api.Farm.Activities.Visits
{
    public class FarmVisitRequestData : BaseSyncRequestData, IVisitRequestData
    {
        #region Constructor
        public FarmVisitRequestData()
        {
        }
        #endregion

        #region Property
        public Guid? Id { get; set; }
        public Guid? FarmId { get; set; }
        public long? ActivityTick { get; set; }
        public string Description { get; set; }
        #endregion
    }
}
