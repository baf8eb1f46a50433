/*
 * Holds the curve profile fields a client sends to the curve profile resource. Each value-type
 * field is nullable, unlike in the response class, so a field can be left unset. Shared sync
 * fields come from BaseSyncRequestData.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.Main.MasterData.CurveProfile.V2;
using System;

namespace MILEZO.MOB.Api.CurveProfiles
{
    public class CurveProfileRequestData : BaseSyncRequestData, ICurveProfileRequestDto
    {
        #region Constructor
        public CurveProfileRequestData()
        {
        }
        #endregion

        #region Property
        public Guid? Id { get; set; }
        public Guid? FarmId { get; set; }
        public string Name { get; set; }
        public ProductionType? ProductionType { get; set; }
        public EnvironmentType? EnvironmentType { get; set; }
        public string BreedName { get; set; }
        #endregion
    }
}
