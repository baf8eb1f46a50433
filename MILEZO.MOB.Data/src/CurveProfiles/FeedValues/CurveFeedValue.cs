/*
 * Defines the local SQLite row for one day of a feed curve. Each row holds a weight per animal, a
 * minimum and maximum feed amount per animal, and up to five component percentages, linked to a
 * farm, a curve profile and a feed curve. The constructor gives each instance a fresh GUID string
 * as Id. The table-version members report version 1 under the runtime type name and have empty
 * upgrade hooks.
 */
using System;
using MILEZO.MOB.Data.Model;
using MOB.Common.DB.Tables;

namespace MILEZO.MOB.Data.CurveProfiles.FeedValues
{
    public class CurveFeedValue : IFarmModel, IUpgradableTable
    {        
        [SQLite.PrimaryKey]
        public string Id { get; set; }
        public string FarmId { get; set; }
        public string CurveProfileId { get; set; }
        public string FeedCurveId { get; set; }
        public bool IsAuto { get; set; }
        public int Day { get; set; }
        public decimal WeightPerAnimal { get; set; }
        public decimal FeedPerAnimalMin { get; set; }
        public decimal FeedPerAnimalMax { get; set; }
        public decimal? Component01Percentage { get; set; }
        public decimal? Component02Percentage { get; set; }
        public decimal? Component03Percentage { get; set; }
        public decimal? Component04Percentage { get; set; }
        public decimal? Component05Percentage { get; set; }
        public long CreatedTime { get; set; }
        public Guid CreatedBy { get; set; }

        public CurveFeedValue()
        {
            // A new instance always gets a unique Id; CurveFeedValueResponseDataExtensions.ToModel
            // then overwrites it with the server Id.
            Id = Guid.NewGuid().ToString();
        }

        #region IUpgradableTable Members

        public virtual int GetTableVersion()
        {
            return 1;
        }

        public virtual string GetTableVersionKey()
        {
            return GetType().Name;
        }

        public virtual void ExecutePreUpgrade(SQLite.SQLiteConnection connection, int oldVer, int newVer)
        {
        }

        public virtual void ExecutePostUpgrade(SQLite.SQLiteConnection connection, int oldVer, int newVer)
        {
        }

        #endregion IUpgradableTable Members
    }
}
