/*
 * Local table row holding the minimum and maximum water factor for one day of a curve profile,
 * with version hooks for schema upgrades. Each new instance gets a fresh Guid string as its id.
 * WaterPerBird is left out of the table.
 */
using MILEZO.MOB.Data.Model;
using MOB.Common.DB.Tables;
using SQLite;
using System;

namespace MILEZO.MOB.Data.CurveProfiles.WaterValues
{
    public class CurveWaterValue : IUpgradableTable, IFarmModel
    {
        [PrimaryKey]
        public string Id { get; set; }

        public string FarmId { get; set; }

        public string CurveProfileId { get; set; }

        public bool IsAuto { get; set; }

        public int Day { get; set; }

        public decimal MinFactor { get; set; }

        public decimal MaxFactor { get; set; }

        public long CreatedTime { get; set; }

        public Guid CreatedBy { get; set; }

        [Ignore]
        public decimal? WaterPerBird { get; set; } 

        public CurveWaterValue()
        {            
            this.Id = System.Guid.NewGuid().ToString();
        }

        /// <summary>
        /// Version 1 with empty upgrade steps. The version key is the runtime type name, so a
        /// subclass gets its own key.
        /// </summary>
        public virtual int GetTableVersion()
        {
            return 1;
        }

        public virtual string GetTableVersionKey()
        {
            return this.GetType().Name;
        }

        public virtual void ExecutePreUpgrade(SQLiteConnection connection, int oldVer, int newVer)
        {

        }

        public virtual void ExecutePostUpgrade(SQLiteConnection connection, int oldVer, int newVer)
        {

        }
    }
}
