/*
 * Defines the SQLite row for one cumulative egg curve point (egg mass and eggs per hen housed up
 * to a given day) belonging to a farm and a curve profile. It also supplies the table versioning
 * hooks used by the upgrade mechanism: version 1, keyed by type name, with empty pre- and
 * post-upgrade steps.
 */
using System;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Model;
using MOB.Common.DB.Tables;
using SQLite;

namespace MILEZO.MOB.Data.CurveProfiles.EggValues
{
    public class CurveEggValue : IFarmModel, IModel, IUpgradableTable
    {
        public CurveEggValue()
        {
            // Each new instance gets a fresh GUID string as primary key; ToModel overwrites it
            // with the server id, so downloaded rows keep stable keys.
            Id = Guid.NewGuid().ToString();
        }

        [PrimaryKey]
        public string Id { get; set; }

        public string FarmId { get; set; }

        public string CurveProfileId { get; set; }

        /// <summary>
        /// Set to true on days generated by CurveEggValueInterpolator; reads in
        /// CurveEggValueManager only take rows where this is false.
        /// </summary>
        public bool IsAuto { get; set; }

        public int Day { get; set; }

        public decimal EggMassCum { get; set; }

        public decimal EggsPerHenHousedCum { get; set; }

        public long? CreatedTime { get; set; }

        public Guid CreatedBy { get; set; }

        public virtual int GetTableVersion()
        {
            return 1;
        }

        public virtual string GetTableVersionKey()
        {
            // The key is the runtime type name, so a subclass gets its own version key instead of
            // sharing this one.
            return GetType().Name;
        }

        public virtual void ExecutePreUpgrade(SQLiteConnection connection, int oldVer, int newVer)
        {
        }

        public virtual void ExecutePostUpgrade(SQLiteConnection connection, int oldVer, int newVer)
        {
        }
    }
}
