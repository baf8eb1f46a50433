/*
 * SQLite table row for a user, keyed by a string Id that each new instance fills with a fresh
 * Guid, so a new row never has a null key. It reports table version 1 under its class name as the
 * version key. Its pre- and post-upgrade hooks do nothing, so a version change alters no data
 * here.
 */
using System;
using MILEZO.MOB.Data.Helper;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Users.Property;
using MOB.Common.DB.Tables;
using SQLite;

namespace MILEZO.MOB.Data.Users
{
    public class User : IModel, IUpgradableTable
    {
        [PrimaryKey]
        public string Id { get; set; }
        public string Email { get; set; }
        public int? Verified { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Culture { get; set; }
        /// <summary>
        /// UnitSystem and Gender are stored as nullable ints rather than enums, as is Verified.
        /// </summary>
        public int? UnitSystem { get; set; }
        public int? Gender { get; set; }
        public string Phone { get; set; }
        public string Fax { get; set; }
        public bool? IsSubscribe { get; set; }
        public string ProfileImagePath { get; set; }
        public long? CreatedTime { get; set; }
        public long? ModifiedTime { get; set; }

        public User()
        {
            this.Id = System.Guid.NewGuid().ToString();
        }

        #region IUpgradableTable implementation
        public int GetTableVersion()
        {
            return 1;
        }

        public string GetTableVersionKey()
        {
            return this.GetType().Name;
        }

        public void ExecutePreUpgrade(SQLiteConnection connection, int oldVer, int newVer)
        {
        }

        public void ExecutePostUpgrade(SQLiteConnection connection, int oldVer, int newVer)
        {
        }
        #endregion
    }
}
