/*
 * Abstract base for settings objects stored as key/value rows. Derived types implement Initialize,
 * Update and Reset, and call InitializeProperties to bring the table in line with what
 * SettingAttributeHelper derives from the object. That helper must be assigned before
 * InitializeProperties runs, because both of its branches use it. Changes are announced through
 * SettingChanged by way of OnSettingChanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MOB.Common.DB.Attribute;
using MOB.Common.DB.Tables;

namespace MOB.Common.DB.Tables
{
    public abstract class BaseSetting
    {
        public event EventHandler<SettingEventArgs> SettingChanged;

        internal IDictionary<string, int> KeyIdMap { get; set; }

        public BaseSetting()
        {
            KeyIdMap = new Dictionary<string, int>();
        }

        protected SettingAttributeHelper SettingAttributeHelper { get; set; }
        public abstract void Initialize(IDatabase writableDb);

        public abstract void Update(IDatabase writableDb);

        public abstract void Reset(IDatabase writableDb);

        /// <summary>
        /// If the table already has rows, the helper compares them with the current definition,
        /// saves the rows it returns and deletes the rest. If the table is empty, it is seeded with
        /// the defaults built from T2.
        /// </summary>
        protected void InitializeProperties<T1, T2>(IDatabase writableDb) where T1 : IDbTable, ISettings, new()
        {
            if (writableDb.Connection.Table<T1>().Count() > 0)
            {
                var lsTable = writableDb.Connection.Table<T1>().ToList();
                IEnumerable<T1> lsSave, lsDelete;
                SettingAttributeHelper.Compare(lsTable, out lsSave, out lsDelete);
                writableDb.Connection.SaveItems(lsSave, true);
                writableDb.Connection.DeleteAll(lsDelete);
            
        }
            else
            {
                IEnumerable<T1> settings = SettingAttributeHelper.GetDefault<T1, T2>();
                writableDb.Connection.SaveItems(settings, true);
            }
        }

        /// <summary>
        /// Raises SettingChanged with this object as the sender; it does nothing when no handler is
        /// attached.
        /// </summary>
        protected void OnSettingChanged(SettingEventArgs e)
        {
            if (SettingChanged != null)
                SettingChanged(this, e);
        }
    }
}
