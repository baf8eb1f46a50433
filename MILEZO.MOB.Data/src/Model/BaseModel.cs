/*
 * Base for stored models: Id is the SQLite primary key and defaults to a new Guid string, audit
 * fields are optional, and the upgrade hooks default to version 1 with empty pre and post steps.
 */
using System;
using MOB.Common.DB.Tables;
using SQLite;

namespace MILEZO.MOB.Data.Model
{
    public abstract class BaseModel : IModel, IUpgradableTable
    {
        [PrimaryKey]
        public string Id
        { get; set; }

        public long? CreatedTime
        { get; set; }

        public long? ModifiedTime
        { get; set; }

        public Guid CreatedBy
        { get; set; }

        public Guid ModifiedBy
        { get; set; }

        protected BaseModel()
        {
            Id = Guid.NewGuid().ToString();
        }

        public virtual int GetTableVersion()
        {
            return 1;
        }

        public virtual string GetTableVersionKey()
        {
            // Uses the runtime subclass name, so each derived table gets its own version key.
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
