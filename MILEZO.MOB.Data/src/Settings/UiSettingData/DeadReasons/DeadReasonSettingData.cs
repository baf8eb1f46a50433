/*
 * Keeps one nullable flag per death or cull reason and converts the set to and from a UiSetting
 * record whose DataValue is a serialized list of integer DeathReason codes. Only reasons that are
 * switched off are stored: ToUiSettingModel adds a code for each flag that is false, and
 * AssignValue clears the matching flag for each code it reads back. The constructor sets every
 * flag to true, so AssignValue only gives a faithful result on a freshly constructed object.
 * IsAddNew links the two directions and decides whether the record's Id is copied.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Settings.MetadataIds;
using MILEZO.Shared.Core.Enums;
using System;
using System.Collections.Generic;

namespace MILEZO.MOB.Data.Settings.UiSettingData.DeadReasons
{
    /// <summary>
    /// Fourteen nullable flags, one per reason, each edited through its own property class. True
    /// and null both leave the reason out of the stored list, and false puts it in.
    /// </summary>
    public class DeadReasonSettingData : IModel
    {
        /// <summary>
        /// Key of the stored setting. AssignValue copies it in, and ToUiSettingModel writes it back
        /// only when IsAddNew is false.
        /// </summary>
        public String Id { get; set; }
        /// <summary>
        /// True when AssignValue found no stored setting, so ToUiSettingModel builds a record
        /// without an Id.
        /// </summary>
        public bool IsAddNew { get; set; }

        public Boolean? Dead
        {
            get;
            set;
        }
        public Boolean? CardiacDeath
        {
            get;
            set;
        }
        public Boolean? Suffocation
        {
            get;
            set;
        }
        public Boolean? Crushed
        {
            get;
            set;
        }
        public Boolean? Predator
        {
            get;
            set;
        }
        public Boolean? Abnormal
        {
            get;
            set;
        }
        public Boolean? Small
        {
            get;
            set;
        }
        public Boolean? Emaciated
        {
            get;
            set;
        }
        public Boolean? Cannibalism
        {
            get;
            set;
        }
        public Boolean? LegProblem
        {
            get;
            set;
        }
        public Boolean? Diarrhea
        {
            get;
            set;
        }
        public Boolean? RespiratoryDiseases
        {
            get;
            set;
        }
        public Boolean? OtherDiseases
        {
            get;
            set;
        }
        public Boolean? OtherReasons
        {
            get;
            set;
        }

        /// <summary>
        /// Every flag starts true because AssignValue only ever clears flags, so a reason missing
        /// from the stored list must already be true to load as on.
        /// </summary>
        public DeadReasonSettingData()
        {
            Dead = true;
            CardiacDeath = true;
            Suffocation = true;
            Crushed = true;
            Predator = true;
            Abnormal = true;
            Small = true;
            Emaciated = true;
            Cannibalism = true;
            LegProblem = true;
            Diarrhea = true;
            RespiratoryDiseases = true;
            OtherDiseases = true;
            OtherReasons = true;
        }
    }

    /// <summary>
    /// The two methods are inverses only when AssignValue starts from freshly constructed flags.
    /// </summary>
    public static class DeadReasonSettingDataExtensions
    {
        /// <summary>
        /// Collects codes for flags that are false and skips those that are true or null. Example:
        /// with Crushed and Small false and the rest true, the list holds Death_Crushed then
        /// Culled_Small, in the order of the checks below.
        /// </summary>
        public static UiSetting ToUiSettingModel(this DeadReasonSettingData data)
        {
            UiSetting setting = new UiSetting();
            // Key and revision come from UiSettingManager constants, so every record built here
            // shares one key.
            setting.DataKey = UiSettingManager.DEAD_REASON_SETTING_KEY;
            setting.Revision = UiSettingManager.DEAD_REASON_SETTING_REVISION;
            // For data that was never loaded, Id is left at its default instead of copying
            // data.Id.
            if (!data.IsAddNew)
            {
                setting.Id = data.Id;
            }

            List<int> values = new List<int>();
            if (data.Dead != null && !data.Dead.Value)
            {
                values.Add((int)DeathReason.Death_Dead);
            }
            if (data.CardiacDeath != null && !data.CardiacDeath.Value)
            {
                values.Add((int)DeathReason.Death_CardiacDeath);
            }
            if (data.Suffocation != null && !data.Suffocation.Value)
            {
                values.Add((int)DeathReason.Death_Suffocation);
            }
            if (data.Crushed != null && !data.Crushed.Value)
            {
                values.Add((int)DeathReason.Death_Crushed);
            }
            if (data.Predator != null && !data.Predator.Value)
            {
                // The flag name Predator and the code Death_Predators differ, so keep this pairing
                // in step with the matching case in AssignValue.
                values.Add((int)DeathReason.Death_Predators);
            }
            if (data.Abnormal != null && !data.Abnormal.Value)
            {
                values.Add((int)DeathReason.Culled_Abnormal);
            }
            if (data.Small != null && !data.Small.Value)
            {
                values.Add((int)DeathReason.Culled_Small);
            }
            if (data.Emaciated != null && !data.Emaciated.Value)
            {
                // Emaciated is stored as Culled_Skinny and read back through the same code.
                values.Add((int)DeathReason.Culled_Skinny);
            }
            if (data.Cannibalism != null && !data.Cannibalism.Value)
            {
                values.Add((int)DeathReason.Culled_Cannibalism);
            }
            if (data.LegProblem != null && !data.LegProblem.Value)
            {
                values.Add((int)DeathReason.Culled_LegProblem);
            }
            if (data.Diarrhea != null && !data.Diarrhea.Value)
            {
                values.Add((int)DeathReason.Culled_Diarrhea);
            }
            if (data.RespiratoryDiseases != null && !data.RespiratoryDiseases.Value)
            {
                values.Add((int)DeathReason.Culled_RespiratoryDiseases);
            }
            if (data.OtherDiseases != null && !data.OtherDiseases.Value)
            {
                values.Add((int)DeathReason.Culled_OtherDiseases);
            }
            if (data.OtherReasons != null && !data.OtherReasons.Value)
            {
                values.Add((int)DeathReason.Culled_OtherReasons);
            }

            // When no flag is false, an empty list is still serialized, and AssignValue reads that
            // back as all reasons on.
            setting.DataValue = values.Serialize();
            return setting;
        }

        /// <summary>
        /// Returns the same object for chaining. A null setting marks the data as new and leaves
        /// every flag as it is.
        /// </summary>
        public static DeadReasonSettingData AssignValue(this DeadReasonSettingData data, UiSetting setting)
        {
            if (setting == null)
            {
                data.IsAddNew = true;
                return data;
            }
            data.IsAddNew = false;
            data.Id = setting.Id;
            // The list holds only the codes to switch off. Flags not named in it keep whatever
            // value they already had.
            List<int> values = setting.DataValue.Deserialize<List<int>>();
            foreach (int value in values)
            {
                // Codes with no matching case are ignored, and a repeated code just clears the
                // same flag again. Example: a list of Death_Dead and Culled_Diarrhea leaves Dead
                // and Diarrhea false and the other twelve flags true on a new object.
                switch ((DeathReason)value)
                {
                    case DeathReason.Death_Dead:
                        data.Dead = false;
                        break;
                    case DeathReason.Death_CardiacDeath:
                        data.CardiacDeath = false;
                        break;
                    case DeathReason.Death_Suffocation:
                        data.Suffocation = false;
                        break;
                    case DeathReason.Death_Crushed:
                        data.Crushed = false;
                        break;
                    case DeathReason.Death_Predators:
                        data.Predator = false;
                        break;
                    case DeathReason.Culled_Abnormal:
                        data.Abnormal = false;
                        break;
                    case DeathReason.Culled_Small:
                        data.Small = false;
                        break;
                    case DeathReason.Culled_Skinny:
                        data.Emaciated = false;
                        break;
                    case DeathReason.Culled_Cannibalism:
                        data.Cannibalism = false;
                        break;
                    case DeathReason.Culled_LegProblem:
                        data.LegProblem = false;
                        break;
                    case DeathReason.Culled_Diarrhea:
                        data.Diarrhea = false;
                        break;
                    case DeathReason.Culled_RespiratoryDiseases:
                        data.RespiratoryDiseases = false;
                        break;
                    case DeathReason.Culled_OtherDiseases:
                        data.OtherDiseases = false;
                        break;
                    case DeathReason.Culled_OtherReasons:
                        data.OtherReasons = false;
                        break;
                }
            }

            return data;
        }
    }
}
