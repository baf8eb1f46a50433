using MOB.Common.DB.Attribute;
using MOB.Common.DB.Tables;
using System;
using MOB.Common.DB;
using MILEZO.MOB.Data.Settings.Tables;

namespace MILEZO.MOB.Data.Settings
{
	/// <summary>
	/// Each property below is persisted as one keyed row; the Setting attribute supplies the text
	/// used when no row exists yet, so defaults are strings even for bool, int and long properties.
	/// </summary>
	public class ApplicationSettings: BaseSetting<ApplicationSettingsTable, ApplicationSettingType>
	{
        /// <summary>
        /// The selected organization
        /// </summary>
        [Setting(DefaultValue = "00000000-0000-0000-0000-000000000000")]
        public string SelectedOrganization { get; set; }

        /// <summary>
        /// The selected farm
        /// </summary>
        [Setting(DefaultValue = "00000000-0000-0000-0000-000000000000")]
        public string SelectedFarm { get; set; }
        /// <summary>
        /// The farm whose records the selected farm may also show; empty when there is none.
        /// </summary>
        [Setting(DefaultValue = "")]
        public string SelectedParentFarm { get; set; }
        /// <summary>
        /// Empty until a farm is selected; callers should treat an empty value as no timezone
        /// known.
        /// </summary>
        [Setting(DefaultValue = "")]
        public string SelectedFarmTimezoneId { get; set; }
        [Setting(DefaultValue = "")]
        public string SelectedFarmCountryId { get; set; }

        [Setting(DefaultValue = "false")]
        public bool SwitchFarmRequired { get; set; }

        /// <summary>
        /// The user identifier
        /// </summary>
        [Setting(DefaultValue = "00000000-0000-0000-0000-000000000000")]
        public string UserId { get; set; }

        /// <summary>
        /// Stored as an int; 0 is the default unit system until the user's own choice is saved.
        /// </summary>
        [Setting(DefaultValue = "0")]
        public int UserUnitSystem { get; set; }

        /// <summary>
        /// Starts false so that a fresh install loads essential data before relying on it.
        /// </summary>
        [Setting(DefaultValue = "false")]
        public bool EssentialDataLoaded { get; set; }

        /// <summary>
        /// The connection detection interval
        /// </summary>
        [Setting(DefaultValue = "60000")]
        public int ConnectionDetectionInterval { get; set; }

        /// <summary>
        /// The synchronization interval
        /// </summary>
        [Setting(DefaultValue = "300000")]
        public int SynchronizationInterval { get; set; }

        /// <summary>
        /// Gets or sets the last sync get time.
        /// </summary>
        /// <value>
        /// The last sync get time.
        /// </value>
        [Setting(DefaultValue = "")]
        public DateTimeOffset LastSyncGetTime { get; set; }

        /// <summary>
        /// The token issued
        /// </summary>
        [Setting(DefaultValue = "0")]
        public long TokenIssued { get; set; }
        /// <summary>
        /// The token expires
        /// </summary>
        [Setting(DefaultValue = "0")]
        public long TokenExpires { get; set; }
        /// <summary>
        /// The token expired grace time
        /// </summary>
        [Setting(DefaultValue = "20000")]
        public int TokenExpiredGraceTime { get; set; }

        /// <summary>
        /// The access token
        /// </summary>
        [Setting(DefaultValue = "")]
        public string AccessToken { get; set; }
        /// <summary>
        /// The refresh token
        /// </summary>
        [Setting(DefaultValue = "")]
        public string RefreshToken { get; set; }
        /// <summary>
        /// Defaults to true, so tokens are saved unless the user opts out.
        /// </summary>
        [Setting(DefaultValue = "true")]
        public bool KeepSignedIn { get; set; }

        [Setting(DefaultValue = "false")]
        public bool IsDemo { get; set; }

        [Setting(DefaultValue = "")]
        public DateTime LastDemoLoadedTime { get; set; }

        /// <summary>
        /// The server version
        /// </summary>
        [Setting(DefaultValue = "")]
        public string ServerVersion { get; set; }

        [Setting(DefaultValue="2")]
        public int DatabaseVersion { get; set; }

        [Setting(DefaultValue="0")]
        public long PushTokenTick { get; set; }

        [Setting(DefaultValue="")]
        public string ServerUrl { get; set; }

        [Setting(DefaultValue="0")]
        public int AssessmentResultViewType { get; set; }

        [Setting(DefaultValue="0")]
        public int DemoFileVersion { get; set; }

        /// <summary>
        /// Keeps tokens in memory only when the user chose not to stay signed in; every other key
        /// is written as usual.
        /// </summary>
        protected override void UpdateSetting(IDatabase writableDb, ApplicationSettingsTable s)
        {
            if (!KeepSignedIn)
            {
                // Keys are matched by property name, so renaming a token property without keeping
                // nameof here would start persisting it.
                switch (s.KeyField)
                {
                    case nameof(TokenIssued):
                    case nameof(TokenExpires):
                    case nameof(AccessToken):
                    case nameof(RefreshToken):
                        // Skipping the write leaves any previously stored row unchanged; it does
                        // not clear it.
                        break;
                    default:
                        base.UpdateSetting(writableDb, s);
                        break;
                }
            }
            else
            {
                base.UpdateSetting(writableDb, s);
            }
        }
    }
}
