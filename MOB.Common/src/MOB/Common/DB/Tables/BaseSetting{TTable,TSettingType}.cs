using System.Linq;
using MOB.Common.DB.Attribute;
using MOB.Common.Util;

namespace MOB.Common.DB.Tables
{
    /// <summary>
    /// TSettingType is the type each row's UserState is cast to when naming a changed setting.
    /// </summary>
    public class BaseSetting<TTable, TSettingType> : BaseSetting where TTable : IDbTable, ISettings, new()
    {
        public BaseSetting() : base()
        {
        }

        public override void Initialize(IDatabase writableDb)
        {
            // Serializes Initialize, Update and Reset on one instance. Reset calls Initialize
            // while holding this lock, which works because Monitor is reentrant.
            lock (this)
            {
                // A new helper is built on every call, including the call made from Reset.
                SettingAttributeHelper = new SettingAttributeHelper();
                SettingAttributeHelper.Initialize(this);
                InitializeProperties<TTable, TSettingType>(writableDb);
                var lsSetting = writableDb.Connection.Table<TTable>().ToList();     // get again after initializing/sync
                SettingAttributeHelper.FillData(lsSetting);
            }
        }

        /// <summary>
        /// Save changes to persistent storage.
        /// </summary>
        public override void Update(IDatabase writableDb)
        {
            lock (this)
            {
                var lsGenData = SettingAttributeHelper.GenerateData<TTable, TSettingType>();
                foreach (var s in lsGenData)
                {
                    UpdateSetting(writableDb, s);
                }
            }
        }

        /// <summary>
        /// Updates the setting if its value changed and raises the change event.
        /// </summary>
        /// <param name="writableDb">Writable database.</param>
        /// <param name="s">Setting to save.</param>
        protected virtual void UpdateSetting(IDatabase writableDb, TTable s)
        {
            // Only rows already stored are written. A generated row with no stored match is
            // skipped, and an unchanged value (ordinal string comparison) neither writes nor
            // raises the event.
            var prevSetting = writableDb.Connection.Find<TTable>(s.Id);
            if (prevSetting != null && prevSetting.Value != s.Value)
            {
                writableDb.Connection.InsertOrReplace(s);

                // UserState must hold a TSettingType, or the cast throws InvalidCastException. The
                // event's own UserState is this settings object, not the row's.
                OnSettingChanged(new SettingEventArgs(this, ((TSettingType)s.UserState).ToString()));
            }
        }

        /// <summary>
        /// Reset the settings to factory default.
        /// </summary>
        public override void Reset(IDatabase writableDb)
        {
            // Deleting every row first makes InitializeProperties write the defaults again.
            lock (this)
            {
                // clear the current settings
                writableDb.Connection.DeleteAll<TTable>();
                // re-apply the factory defaults
                Initialize(writableDb);
            }
        }
    }
}
