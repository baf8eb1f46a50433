/*
 * Defines a locally stored liveability point on a curve profile: one Liveability value for one
 * Day, kept as a SQLite row keyed by a string Id. It reports table version 1, and its pre- and
 * post-upgrade hooks do nothing.
 */
using System;
using MILEZO.MOB.Data.Model;
using MOB.Common.DB.Tables;
using SQLite;

namespace MILEZO.MOB.Data.CurveProfiles.Liveabilities
{
    public class CurveLiveability: IFarmModel, IUpgradableTable
    {
        [PrimaryKey]
        public string Id { get; set; }
        public string FarmId { get; set; }
        public string CurveProfileId { get; set; }
        public bool IsAuto { get; set; }
        public int Day { get; set; }
        public decimal Liveability { get; set; }

        public long? CreatedTime { get; set; }
        public Guid CreatedBy { get; set; }

        public CurveLiveability()
        {
            // Each new instance gets a fresh GUID string as its key; ToModel then overwrites it
            // with the server Id.
            Id = Guid.NewGuid().ToString();
        }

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
    }/*End of CurveLiveability*/
}/*End of namespace*/
