/*
 * Holds the farm fields a client sends, from name, type and time zone to address, register ids,
 * water source and contact person. Every value-type field is nullable so it can be left unset, and
 * sync fields come from BaseSyncRequestData. The response adds a code and a device flag that are
 * not sent here.
 */
using MILEZO.MOB.Api.Data;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.Main.Farm.V1;
using System;

namespace MILEZO.MOB.Api.Farm.Farms
{
    public class FarmRequestData : BaseSyncRequestData, IFarmRequestData
    {
        #region Constructor
        public FarmRequestData()
        {
        }
        #endregion

        #region Property
        public Guid? Id { get; set; }
        public string Name { get; set; }
        public FarmType? FarmType { get; set; }
        public string TimezoneId { get; set; }
        public Guid? OrganizationId { get; set; }
        public int? Priority { get; set; }
        public string Country { get; set; }
        public string Street { get; set; }
        public string PostalCode { get; set; }
        public string City { get; set; }
        public string Region { get; set; }
        public string RegisterId1 { get; set; }
        public string RegisterId2 { get; set; }
        public WaterSource? WaterSource { get; set; }
        public Guid? ContactPersonId { get; set; }
        #endregion
    }
}
