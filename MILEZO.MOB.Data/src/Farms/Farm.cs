/*
 * Farm record built on BaseOrgModel. It holds name, code, type, time zone, address fields, two
 * register ids, water source, contact person and a HasDevice flag. Priority and LastSelectedTime
 * are nullable, so either may be absent.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Common.Priority;

namespace MILEZO.MOB.Data.Farms
{
    public class Farm : BaseOrgModel, IPriorityData
    {
        public string Name { get; set; }
        public string Code { get; set; }
        public int? FarmType { get; set; }
        public string TimezoneId { get; set; }
        public int? Priority { get; set; }

        public string Country { get; set; }
        public string Street { get; set; }
        public string PostalCode { get; set; }
        public string City { get; set; }
        public string Region { get; set; }
        public string RegisterId1 { get; set; }
        public string RegisterId2 { get; set; }
        public int? WaterSource { get; set; }
        public long? LastSelectedTime { get; set; }
        public string ContactPersonId { get; set; }
        public bool HasDevice { get; set; }
    }
}
