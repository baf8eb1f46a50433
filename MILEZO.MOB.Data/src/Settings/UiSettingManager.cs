/*
 * Stores and reads UI setting rows for each farm in the local database, keyed by a data key plus a
 * revision, on top of a base manager that records local changes for sync. Lookups filter
 * GetAllQuery by the farm held in ApplicationSettings.SelectedFarm, so the same call returns
 * different rows after a farm switch. The two hide-list methods turn a JSON array of enum values
 * stored in DataValue into metadata ids. Create and update pass the selected farm as the context
 * to the base methods, and DeleteAllByContext clears one farm's rows from both database
 * connections when the farm changes.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Property;
using MILEZO.MOB.Data.Settings.MetadataIds;
using MILEZO.MOB.Data.Sync;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Data.Settings.Property;
using MILEZO.Shared.Core.Enums;
using MOB.Common.DB;
using System;
using System.Collections.Generic;
using System.Linq;
using MILEZO.Shared.Core;

namespace MILEZO.MOB.Data.Settings
{
    /// <summary>
    /// Every lookup is limited to the selected farm, so changing mAppSettings.SelectedFarm changes
    /// which rows every query returns.
    /// </summary>
    public class UiSettingManager : BaseLocalChangesModelManager<UiSetting>, IFarmContextModelManager<UiSetting>
    {
        /// <summary>
        /// Each key goes with its revision; the lookups match both, so a row stored under a
        /// different revision is ignored.
        /// </summary>
        public static readonly string DEAD_REASON_SETTING_KEY = "deadbirdsetting";
        /// <summary>
        /// Raising this value makes every lookup for the key skip rows saved under revision 1 until
        /// a row with the new revision is stored.
        /// </summary>
        public static readonly int DEAD_REASON_SETTING_REVISION = 1;
        public static readonly string EGG_CLASSIFICATION_SETTING_KEY = "eggclassificationsetting";
        public static readonly int EGG_CLASSIFICATION_SETTING_REVISION = 1;
        public static readonly string HIDE_SYSTEM_CURVE_PROFILE_KEY = "hidesyscurveprofile";
        public static readonly int HIDE_SYSTEM_CURVE_PROFILE_REVISION = 1;
        /// <summary>
        /// Only the reference to the settings object is kept, and SelectedFarm is read each time a
        /// query is built, so filters follow the farm selected at call time.
        /// </summary>
        private readonly ApplicationSettings mAppSettings;

        /// <summary>
        /// The sync and database services go to the base manager; the application settings are kept
        /// here only to supply the selected farm.
        /// </summary>
        public UiSettingManager(IDatabaseService dbService, ISyncService dataSyncService, ApplicationSettings appSettings) : base(dataSyncService, dbService)
        {
            this.mAppSettings = appSettings;
            // ResourceType uses the same "settings/uis" string that UiSettingApiManager passes to
            // its base, so both sides refer to one resource.
            PluginType = "MainCore";
            UiPluginType = "MainCore";
            ResourceType = "settings/uis";
        }

        /// <summary>
        /// FarmId is not in this list; the farm reaches Create and Update separately, as the
        /// context argument.
        /// </summary>
        public override List<IObjProperty> GetPropertyList()
        {
            return new List<IObjProperty>
            {
                new IdProperty(),
                new ObjectIdProperty(),
                new RevisionProperty(),
                new DataKeyProperty(),
                new DataValueProperty()
            };
        }

        /// <summary>
        /// The query is returned without being run, so callers can add more filters or ordering
        /// before any rows are read.
        /// </summary>
        public SQLite.TableQuery<UiSetting> GetDataQueryBySelectedFarm(DatabaseUnitOfWork readableDb)
        {
            return GetAllQuery(readableDb)
                .Where(x => x.FarmId == mAppSettings.SelectedFarm);
        }

        /// <summary>
        /// Returns null when the selected farm has no dead-reason setting at the current revision.
        /// </summary>
        public UiSetting GetDeadReasonSettingData(DatabaseUnitOfWork readableDb)
        {
            // FirstOrDefault takes a single row; if several rows share farm, key and revision, the
            // one returned depends on the table's order.
            return GetAllQuery(readableDb)
                .Where(x => x.FarmId == mAppSettings.SelectedFarm && x.DataKey == DEAD_REASON_SETTING_KEY && x.Revision == DEAD_REASON_SETTING_REVISION)
                .FirstOrDefault();
        }

        
        /// <summary>
        /// Returns the metadata ids of the death reasons to hide. If no setting row exists the list
        /// is empty, so nothing is hidden.
        /// </summary>
        public List<string> GetHideDeadReasonMetadataId(DatabaseUnitOfWork readableDb)
        {
            // Created before the lookup so that a missing row gives an empty list rather than
            // null.
            var hideMetadata = new List<string>();
            // Same filter as GetDeadReasonSettingData, written inline instead of calling that
            // method.
            var query = GetAllQuery(readableDb)
                .Where(x => x.FarmId == mAppSettings.SelectedFarm && x.DataKey == DEAD_REASON_SETTING_KEY && x.Revision == DEAD_REASON_SETTING_REVISION)
                .FirstOrDefault();

            if (query != null)
            {
                // DataValue is expected to be a JSON array of DeathReason values, for example
                // [2,5]; each known value adds one id, in the order of the array.
                var data = ObjectToJsonExtensions.Deserialize<List<int>>(query.DataValue);

                // Casting an int to DeathReason succeeds for any value, so numbers outside the
                // enum reach the default branch instead of throwing.
                foreach (var item in data)
                {
                    // Values that match no case are skipped, so unknown or newer reasons never
                    // hide anything.
                    switch ((DeathReason)item)
                    {
                        // Each case adds exactly one id; a new DeathReason member hides nothing
                        // until a matching case and DeadReasonMetadataId constant are added here.
                        case DeathReason.Death_Dead:
                            hideMetadata.Add(DeadReasonMetadataId.DEAD_METADATA_ID);
                            break;
                        case DeathReason.Death_CardiacDeath:
                            hideMetadata.Add(DeadReasonMetadataId.CARDIACDEATH_METADATA_ID);
                            break;
                        case DeathReason.Death_Suffocation:
                            hideMetadata.Add(DeadReasonMetadataId.SUFFOCATION_METADATA_ID);
                            break;
                        case DeathReason.Death_Crushed:
                            hideMetadata.Add(DeadReasonMetadataId.CRUSHED_METADATA_ID);
                            break;
                        case DeathReason.Death_Predators:
                            hideMetadata.Add(DeadReasonMetadataId.PREDATOR_METADATA_ID);
                            break;
                        case DeathReason.Culled_Abnormal:
                            hideMetadata.Add(DeadReasonMetadataId.ABNORMAL_METADATA_ID);
                            break;
                        case DeathReason.Culled_Small:
                            hideMetadata.Add(DeadReasonMetadataId.SMALL_METADATA_ID);
                            break;
                        // Culled_Skinny is paired with the EMACIATED constant, so the enum name
                        // and the id name differ for this pair.
                        case DeathReason.Culled_Skinny:
                            hideMetadata.Add(DeadReasonMetadataId.EMACIATED_METADATA_ID);
                            break;
                        case DeathReason.Culled_Cannibalism:
                            hideMetadata.Add(DeadReasonMetadataId.CANNIBALISM_METADATA_ID);
                            break;
                        case DeathReason.Culled_LegProblem:
                            hideMetadata.Add(DeadReasonMetadataId.LEGPROBLEM_METADATA_ID);
                            break;
                        case DeathReason.Culled_Diarrhea:
                            hideMetadata.Add(DeadReasonMetadataId.DIARRHEA_METADATA_ID);
                            break;
                        case DeathReason.Culled_RespiratoryDiseases:
                            hideMetadata.Add(DeadReasonMetadataId.RESPIRATORYDISEASES_METADATA_ID);
                            break;
                        case DeathReason.Culled_OtherDiseases:
                            hideMetadata.Add(DeadReasonMetadataId.OTHERDISEASES_METADATA_ID);
                            break;
                        case DeathReason.Culled_OtherReasons:
                            hideMetadata.Add(DeadReasonMetadataId.OTHERREASONS_METADATA_ID);
                            break;
                        default:
                            break;
                    }
                }
            }

            // A new list is built on each call and its order follows the stored array, so callers
            // may change it without affecting later calls.
            return hideMetadata;
        }

        /// <summary>
        /// Returns null when the selected farm has no egg classification row stored at the current
        /// revision of that key.
        /// </summary>
        public UiSetting GetEggClassificationSettingData(DatabaseUnitOfWork readableDb)
        {
            return GetAllQuery(readableDb)
                .Where(x => x.FarmId == mAppSettings.SelectedFarm && x.DataKey == EGG_CLASSIFICATION_SETTING_KEY && x.Revision == EGG_CLASSIFICATION_SETTING_REVISION)
                .FirstOrDefault();
        }

        /// <summary>
        /// Works like the dead-reason lookup: an empty list when no row exists, and a JSON array of
        /// EggClassification values otherwise.
        /// </summary>
        public List<string> GetHideEggClassificationMetadataId(DatabaseUnitOfWork readableDb)
        {
            var hideMetadata = new List<string>();
            // Same filter as GetEggClassificationSettingData, written inline instead of calling
            // that method.
            var query = GetAllQuery(readableDb)
                .Where(x => x.FarmId == mAppSettings.SelectedFarm && x.DataKey == EGG_CLASSIFICATION_SETTING_KEY && x.Revision == EGG_CLASSIFICATION_SETTING_REVISION)
                .FirstOrDefault();

            if (query != null)
            {
                // Duplicate values in the array produce duplicate ids in the result; nothing
                // removes them.
                var data = ObjectToJsonExtensions.Deserialize<List<int>>(query.DataValue);

                foreach (var item in data)
                {
                    // The cast accepts any int; only the sixteen members listed below add an id,
                    // six for class A and ten for class B.
                    switch ((EggClassification)item)
                    {
                        case EggClassification.ClassA_XXL:
                            hideMetadata.Add(EggClassificationMetadataId.ClassA_XXL_METADATA_ID);
                            break;
                        case EggClassification.ClassA_XL:
                            hideMetadata.Add(EggClassificationMetadataId.ClassA_XL_METADATA_ID);
                            break;
                        case EggClassification.ClassA_L:
                            hideMetadata.Add(EggClassificationMetadataId.ClassA_L_METADATA_ID);
                            break;
                        case EggClassification.ClassA_M:
                            hideMetadata.Add(EggClassificationMetadataId.ClassA_M_METADATA_ID);
                            break;
                        case EggClassification.ClassA_S:
                            hideMetadata.Add(EggClassificationMetadataId.ClassA_S_METADATA_ID);
                            break;
                        case EggClassification.ClassA_XS:
                            hideMetadata.Add(EggClassificationMetadataId.ClassA_XS_METADATA_ID);
                            break;
                        // Several class B pairs differ in name, such as Cracked with CrackedEggs,
                        // ShellInstable with Stability and ShellDeposit with Deposits, so match
                        // pairs by the case rather than by name when adding members.
                        case EggClassification.ClassB_Cracked:
                            hideMetadata.Add(EggClassificationMetadataId.ClassB_CrackedEggs_METADATA_ID);
                            break;
                        case EggClassification.ClassB_ShellWithBlood:
                            hideMetadata.Add(EggClassificationMetadataId.ClassB_Blood_METADATA_ID);
                            break;
                        case EggClassification.ClassB_ShellWithFeces:
                            hideMetadata.Add(EggClassificationMetadataId.ClassB_Feces_METADATA_ID);
                            break;
                        case EggClassification.ClassB_ShellInstable:
                            hideMetadata.Add(EggClassificationMetadataId.ClassB_Stability_METADATA_ID);
                            break;
                        case EggClassification.ClassB_ShellPolarCapChanged:
                            hideMetadata.Add(EggClassificationMetadataId.ClassB_PolarCapChanged_METADATA_ID);
                            break;
                        case EggClassification.ClassB_ShellDeposit:
                            hideMetadata.Add(EggClassificationMetadataId.ClassB_Deposits_METADATA_ID);
                            break;
                        case EggClassification.ClassB_RoundShape:
                            hideMetadata.Add(EggClassificationMetadataId.ClassB_Round_METADATA_ID);
                            break;
                        case EggClassification.ClassB_UndulatedShape:
                            hideMetadata.Add(EggClassificationMetadataId.ClassB_Undulated_METADATA_ID);
                            break;
                        case EggClassification.ClassB_Floor:
                            hideMetadata.Add(EggClassificationMetadataId.ClassB_Floor_METADATA_ID);
                            break;
                        case EggClassification.ClassB_System:
                            hideMetadata.Add(EggClassificationMetadataId.ClassB_System_METADATA_ID);
                            break;
                        // Values that match no case are ignored and hide nothing.
                        default:
                            break;
                    }
                }
            }

            // An empty list here means either no setting row or no recognised values in it;
            // callers cannot tell the two apart.
            return hideMetadata;
        }

        /// <summary>
        /// Returns null when the selected farm has no hide-system-curve-profile setting at the
        /// current revision.
        /// </summary>
        public UiSetting GetHideSystemCurveProfileData(DatabaseUnitOfWork readableDb)
        {
            // The row is returned as stored; this manager does not parse its DataValue, so
            // interpreting it is left to the caller.
            return GetAllQuery(readableDb)
                .Where(x => x.FarmId == mAppSettings.SelectedFarm && x.DataKey == HIDE_SYSTEM_CURVE_PROFILE_KEY && x.Revision == HIDE_SYSTEM_CURVE_PROFILE_REVISION)
                .FirstOrDefault();
        }

        // Create/Update/Delete associated with current selected farm
        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId,
            List<IObjProperty> propertyList)
        {
            // The farm context always comes from the current selection, never from the caller.
            return Create(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
        }

        /// <summary>
        /// Passes the selected farm as the context argument to the base Create, the same as the
        /// property-list overload.
        /// </summary>
        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, UiSetting model)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, model);
        }

        /// <summary>
        /// Every model in the list is created under the one farm selected at the time of the call.
        /// </summary>
        public MasterChangeInfo CreateBySelectedFarm(DatabaseUnitOfWork writableDb, List<UiSetting> models)
        {
            return Create(writableDb, mAppSettings.SelectedFarm, models);
        }

        public MasterChangeInfo UpdateBySelectedFarm(DatabaseUnitOfWork writableDb, string objId,
            List<IObjProperty> propertyList)
        {
            // Updates use the selected farm as context too, so an update issued after a farm
            // switch targets the new farm.
            return Update(writableDb, mAppSettings.SelectedFarm, objId, propertyList);
        }

        /// <summary>
        /// Deletion by object id is not performed for UI settings; these overloads return null.
        /// </summary>
        public MasterChangeInfo DeleteBySelectedFarm(DatabaseUnitOfWork writableDb, string objId)
        {
            // Callers receive null instead of change information, so any use of the result must
            // check for null first.
            return null;
        }

        public List<MasterChangeInfo> DeleteBySelectedFarm(DatabaseUnitOfWork writableDb, List<string> objIdList)
        {
            // Returns null rather than an empty list, so callers cannot iterate the result without
            // a null check.
            return null;
        }

        // context data deletion for farm change
        public int DeleteAllByContext(DatabaseUnitOfWork writableDb, string contextId)
        {
            // Rows are removed from both the main connection and the merged connection, and the
            // two counts are added; for example, 3 main rows and 2 merged rows for the farm return
            // 5.
            return writableDb.Db.Connection.Table<UiSetting>().Delete(x => x.FarmId == contextId) +
                   writableDb.MergedDb.Connection.Table<UiSetting>().Delete(x => x.FarmId == contextId);
        }
    }
}
