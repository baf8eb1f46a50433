/*
 * Defines the local SQLite row for one light setting of a curve profile on a given day, with start
 * time, end time and intensity as integers. Unlike the feed value row, CreatedTime is nullable.
 * Each instance starts with a fresh GUID string Id, and the table reports version 1 under its
 * runtime type name with empty upgrade hooks.
 */
using System;
using MILEZO.MOB.Api.CurveProfiles.LightValues;
using MILEZO.MOB.Data.Model;
using MOB.Common.DB.Tables;

namespace MILEZO.MOB.Data.CurveProfiles.LightValues
{
    public class CurveLightValue : IFarmModel, IUpgradableTable
    {        
        [SQLite.PrimaryKey]
        public string Id { get; set; }
        public string FarmId { get; set; }
        public string CurveProfileId { get; set; }
        public int Day { get; set; }
        public int StartTime { get; set; }
        public int EndTime { get; set; }
        public int Intensity { get; set; }
        public long? CreatedTime { get; set; }
        public Guid CreatedBy { get; set; }

        public CurveLightValue()
        {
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
