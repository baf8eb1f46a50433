/*
 * Holds one flag per egg classification, six in class A and ten in class B, and converts them to
 * and from a stored UiSetting. ToUiSettingModel writes the key and revision from UiSettingManager
 * plus a serialized list of the enum values whose flag is exactly false. AssignValue reads such a
 * list back and clears the matching flags. Every flag starts true in the constructor and
 * AssignValue only ever sets flags to false, so reusing an instance keeps flags cleared by an
 * earlier load. IsAddNew and Id carry, between the two methods, whether a stored setting already
 * exists.
 */
using MILEZO.MOB.Data.Model;
using MILEZO.Shared.Core.Enums;
using System;
using System.Collections.Generic;

namespace MILEZO.MOB.Data.Settings.UiSettingData.EggClassifications
{
	public class EggClassificationSettingData: IModel
    {
        #region IModel

        /// <summary>
        /// Id of the stored UiSetting; it is copied to the model only when IsAddNew is false.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Set by AssignValue when no stored setting was passed, which makes ToUiSettingModel leave
        /// the model Id unset.
        /// </summary>
        public bool IsAddNew { get; set; }

        #endregion

        /// <summary>
        /// Nullable flags: only an explicit false is written to the stored list, so a null flag is
        /// saved the same way as true.
        /// </summary>
        public bool? ClassA_XXL { get; set; }
        public bool? ClassA_XL { get; set; }
        public bool? ClassA_L { get; set; }
        public bool? ClassA_M { get; set; }
        public bool? ClassA_S { get; set; }
        public bool? ClassA_XS { get; set; }

        /// <summary>
        /// Class B property names differ from the enum names they map to, for example ClassB_Blood
        /// pairs with ClassB_ShellWithBlood in both methods.
        /// </summary>
        public bool? ClassB_CrackedEggs { get; set; }
        public bool? ClassB_Blood { get; set; }
        public bool? ClassB_Feces { get; set; }
        public bool? ClassB_Stability { get; set; }
        public bool? ClassB_PolarCapChanged { get; set; }
        public bool? ClassB_Deposits { get; set; }
        public bool? ClassB_Round { get; set; }
        public bool? ClassB_Undulated { get; set; }
        public bool? ClassB_Floor { get; set; }
        public bool? ClassB_System { get; set; }

        /// <summary>
        /// All flags start true, so a stored empty list, or no stored setting at all, leaves every
        /// flag true.
        /// </summary>
        public EggClassificationSettingData()
        {
            ClassA_XXL = true;
            ClassA_XL = true;
            ClassA_L = true;
            ClassA_M = true;
            ClassA_S = true;
            ClassA_XS = true;
            ClassB_CrackedEggs = true;
            ClassB_Blood = true;
            ClassB_Feces = true;
            ClassB_Stability = true;
            ClassB_PolarCapChanged = true;
            ClassB_Deposits = true;
            ClassB_Round = true;
            ClassB_Undulated = true;
            ClassB_Floor = true;
            ClassB_System = true;
        }
    }

    public static class EggClassificationSettingDataExtensions
    {
        public static UiSetting ToUiSettingModel(this EggClassificationSettingData data)
        {
            var model = new UiSetting();
            // The key and revision come from UiSettingManager constants and do not depend on the
            // flag values.
            model.DataKey = UiSettingManager.EGG_CLASSIFICATION_SETTING_KEY;
            model.Revision = UiSettingManager.EGG_CLASSIFICATION_SETTING_REVISION;

            // A new setting gets no Id here; an existing one keeps the Id that AssignValue copied
            // from the stored setting.
            if (!data.IsAddNew)
            {
                model.Id = data.Id;
            }

            // Collects the int value of each classification whose flag is false, in the order of
            // the checks below; for example, ClassA_L and ClassB_Blood both false give a
            // two-element list with ClassA_L first, then ClassB_ShellWithBlood.
            var hideClassifications = new List<int>();

            if (data.ClassA_XXL == false)
            {
                hideClassifications.Add((int)EggClassification.ClassA_XXL);
            }

            if (data.ClassA_XL == false)
            {
                hideClassifications.Add((int)EggClassification.ClassA_XL);
            }

            if (data.ClassA_L == false)
            {
                hideClassifications.Add((int)EggClassification.ClassA_L);
            }

            if (data.ClassA_M == false)
            {
                hideClassifications.Add((int)EggClassification.ClassA_M);
            }

            if (data.ClassA_S == false)
            {
                hideClassifications.Add((int)EggClassification.ClassA_S);
            }

            if (data.ClassA_XS == false)
            {
                hideClassifications.Add((int)EggClassification.ClassA_XS);
            }

            // The enum values used here must match the cases in AssignValue, or a saved flag will
            // not be restored.
            if (data.ClassB_CrackedEggs == false)
            {
                hideClassifications.Add((int)EggClassification.ClassB_Cracked);
            }

            if (data.ClassB_Blood == false)
            {
                hideClassifications.Add((int)EggClassification.ClassB_ShellWithBlood);
            }

            if (data.ClassB_Feces == false)
            {
                hideClassifications.Add((int)EggClassification.ClassB_ShellWithFeces);
            }

            if (data.ClassB_Stability == false)
            {
                hideClassifications.Add((int)EggClassification.ClassB_ShellInstable);
            }

            if (data.ClassB_PolarCapChanged == false)
            {
                hideClassifications.Add((int)EggClassification.ClassB_ShellPolarCapChanged);
            }

            if (data.ClassB_Deposits == false)
            {
                hideClassifications.Add((int)EggClassification.ClassB_ShellDeposit);
            }

            if (data.ClassB_Round == false)
            {
                hideClassifications.Add((int)EggClassification.ClassB_RoundShape);
            }


            if (data.ClassB_Undulated == false)
            {
                hideClassifications.Add((int)EggClassification.ClassB_UndulatedShape);
            }

            if (data.ClassB_Floor == false)
            {
                hideClassifications.Add((int)EggClassification.ClassB_Floor);
            }

            if (data.ClassB_System == false)
            {
                hideClassifications.Add((int)EggClassification.ClassB_System);
            }

            // With no false flags this serializes an empty list rather than leaving DataValue
            // unset.
            model.DataValue = hideClassifications.Serialize();

            return model;
        }

        public static EggClassificationSettingData AssignValue(this EggClassificationSettingData data, UiSetting setting)
        {
            // No stored setting: mark the data as new and keep its current flags unchanged.
            if (setting == null)
            {
                data.IsAddNew = true;
                return data;
            }
            data.IsAddNew = false;
            data.Id = setting.Id;
            // DataValue is read as the list of ints written by ToUiSettingModel.
            var hideClassifications = setting.DataValue.Deserialize<List<int>>();

            foreach (var hc in hideClassifications)
            {
                // Each listed value clears its flag; values matching no case are ignored, and
                // flags missing from the list are not set back to true.
                switch ((EggClassification)hc)
                {
                    case EggClassification.ClassA_XXL:
                        data.ClassA_XXL = false;
                        break;
                    case EggClassification.ClassA_XL: data.ClassA_XL = false;
                        break;
                    case EggClassification.ClassA_L: 
                        data.ClassA_L = false;
                        break;
                    case EggClassification.ClassA_M:
                        data.ClassA_M = false;
                        break;
                    case EggClassification.ClassA_S:
                        data.ClassA_S = false;
                        break;
                    case EggClassification.ClassA_XS:
                        data.ClassA_XS = false;
                        break;
                    case EggClassification.ClassB_Cracked: 
                        data.ClassB_CrackedEggs = false;
                        break;
                    case EggClassification.ClassB_ShellWithBlood:
                        data.ClassB_Blood = false;
                        break;
                    case EggClassification.ClassB_ShellWithFeces:
                        data.ClassB_Feces = false;
                        break;
                    case EggClassification.ClassB_ShellInstable:
                        data.ClassB_Stability = false;
                        break;
                    case EggClassification.ClassB_ShellPolarCapChanged:
                        data.ClassB_PolarCapChanged = false;
                        break;
                    case EggClassification.ClassB_ShellDeposit:
                        data.ClassB_Deposits = false;
                        break;
                    case EggClassification.ClassB_RoundShape:
                        data.ClassB_Round = false;
                        break;
                    case EggClassification.ClassB_UndulatedShape:
                        data.ClassB_Undulated = false;
                        break;
                    case EggClassification.ClassB_Floor:
                        data.ClassB_Floor = false;
                        break;
                    case EggClassification.ClassB_System:
                        data.ClassB_System = false;
                        break;
                }
            }

            // Returns the same instance it was called on, so calls can be chained.
            return data;
        }
    }
}
