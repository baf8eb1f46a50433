/*
 * Backs the detail screen for a layer commercial egg count. It reacts to a field edit by clearing
 * or seeding class values and returning the property IDs the screen must refresh. It checks a
 * record before saving and writes it through the manager inside one writable unit of work. It also
 * works out the day's egg target from curve values. The dirty marks set during edits matter later:
 * UpdateData sends only dirty properties to the manager, so every field changed here must be
 * marked dirty to be saved.
 */
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.EggCounts;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.EggCounts.Properties;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.EggCounts.Properties;
using MILEZO.MOB.Plugins.Productions.Core.Errors;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MOB.Common.DB;
using MOB.Common.Error;
using MOB.Common.TaskAction;
using System.Collections.Generic;
using System.Threading.Tasks;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Data.CurveProfiles.EggValues;
using MILEZO.MOB.Data;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Locations.Inputs.Aggregated.Daily.EggCounts;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Helper;

namespace MILEZO.MOB.Plugins.Productions.Core.DailyInputs.EggCounts.Portrait
{
    /// <summary>
    /// Fills in the egg count rules for the LayerCommercialEggCount model on top of the shared egg
    /// count detail controller. The base class supplies the database service, the manager, the
    /// curve value manager and task packaging.
    /// </summary>
    public class LayerCommercialEggCountDetailController : BaseEggCountDetailController<LayerCommercialEggCount, LayerCommercialEggCountManager>
    {
        public LayerCommercialEggCountDetailController(ITaskSchedulerProvider schedulerProvider, IDatabaseService dbService, LayerCommercialEggCountManager manager, ProductionsHelper productionHelper, UiSettingManager uiSettingManager, CurveEggValueManager curveEggValueManager, LocationManager locationManager, LocationEggCountDailyAggrManager aggregateManager, FarmTimeZoneHelper timezoneHelper)
            : base(schedulerProvider, dbService, manager, productionHelper, uiSettingManager, curveEggValueManager, locationManager, aggregateManager, timezoneHelper)
        {
        }

        /// <summary>
        /// Marks the edited property dirty and returns the metadata IDs whose shown values may now
        /// differ, for the caller to redraw. Every branch also marks the egg count value list dirty
        /// at the end, so any edit is saved in that list.
        /// </summary>
        public override List<string> HandleOnPropertyChanged(string propertyMetaId, EggCountData<LayerCommercialEggCount> data)
        {
            List<string> toBeUpdatePropertyID = new List<string>();

            // Toggling input by classification clears every size and defect class field, in either
            // direction. This stops values from the old mode from being kept.
            if (propertyMetaId == ByClassificationProperty.METADATA_ID)
            {
                data.ModelData.SetDirty(propertyMetaId);
                //update properties
                this.UpdateProperties(data.ModelData.Properties, data.HideEggClassificationMetadataIds, data.EquipmentType);

                // Switching to classification clears the general totals, because the class fields
                // become the input. Switching back seeds the general totals from the class sums.
                // This happens before the class fields are nulled below, so if those sums are
                // derived from the class fields, they still hold the entered counts.
                if (data.ModelData.Model.InputByClassification.Value == true)
                {
                    //set General ClassA to null
                    data.ModelData.Model.ClassA_General = null;
                    //set General ClassB to null
                    data.ModelData.Model.ClassB_General = null;
                }
                else
                {
                    //set General ClassA value to SumOfClassA
                    data.ModelData.Model.ClassA_General = data.ModelData.Model.SumOfClassACount;
                    //set General ClassB value to SumOfClassB
                    data.ModelData.Model.ClassB_General = data.ModelData.Model.SumOfClassBCount;
                }

                //set Class A to null
                data.ModelData.Model.ClassA_XXL = null;
                data.ModelData.Model.ClassA_XL = null;
                data.ModelData.Model.ClassA_L = null;
                data.ModelData.Model.ClassA_M = null;
                data.ModelData.Model.ClassA_S = null;
                data.ModelData.Model.ClassA_XS = null;

                //set Class B to null
                data.ModelData.Model.ClassB_CrackedEggs = null;
                data.ModelData.Model.ClassB_Blood = null;
                data.ModelData.Model.ClassB_Feces = null;
                data.ModelData.Model.ClassB_Stability = null;
                data.ModelData.Model.ClassB_PolarCapChanged = null;
                data.ModelData.Model.ClassB_Deposits = null;
                data.ModelData.Model.ClassB_Round = null;
                data.ModelData.Model.ClassB_Undulated = null;
                data.ModelData.Model.ClassB_Floor = null;
                data.ModelData.Model.ClassB_System = null;

                // The refresh list names the general values, the calculated sums and total, and
                // every class field, so the screen shows the values just cleared or seeded.
                toBeUpdatePropertyID.Add(GeneralClassAProperty.METADATA_ID);
                toBeUpdatePropertyID.Add(GeneralClassBProperty.METADATA_ID);

                toBeUpdatePropertyID.Add(CalculatedSumOfClassAProperty.METADATA_ID);
                toBeUpdatePropertyID.Add(CalculatedSumOfClassBProperty.METADATA_ID);
                toBeUpdatePropertyID.Add(CalculatedTotalProperty.METADATA_ID);

                toBeUpdatePropertyID.Add(ClassAXXLProperty.METADATA_ID);
                toBeUpdatePropertyID.Add(ClassAXLProperty.METADATA_ID);
                toBeUpdatePropertyID.Add(ClassALProperty.METADATA_ID);
                toBeUpdatePropertyID.Add(ClassAMProperty.METADATA_ID);
                toBeUpdatePropertyID.Add(ClassASProperty.METADATA_ID);
                toBeUpdatePropertyID.Add(ClassAXSProperty.METADATA_ID);

                toBeUpdatePropertyID.Add(ClassBCrackedProperty.METADATA_ID);
                toBeUpdatePropertyID.Add(ClassBBloodProperty.METADATA_ID);
                toBeUpdatePropertyID.Add(ClassBFecesProperty.METADATA_ID);
                toBeUpdatePropertyID.Add(ClassBStabilityProperty.METADATA_ID);
                toBeUpdatePropertyID.Add(ClassBPolarCapChangedProperty.METADATA_ID);
                toBeUpdatePropertyID.Add(ClassBDepositProperty.METADATA_ID);
                toBeUpdatePropertyID.Add(ClassBRoundProperty.METADATA_ID);
                toBeUpdatePropertyID.Add(ClassBUndulatedProperty.METADATA_ID);
                toBeUpdatePropertyID.Add(ClassBFloorProperty.METADATA_ID);
                toBeUpdatePropertyID.Add(ClassBSystemProperty.METADATA_ID);

                // Marking the same fields dirty lets UpdateData save the nulls and seeded totals.
                // The calculated sums and total are only refreshed, not marked dirty.
                data.ModelData.SetDirty(GeneralClassAProperty.METADATA_ID);
                data.ModelData.SetDirty(GeneralClassBProperty.METADATA_ID);

                data.ModelData.SetDirty(ClassAXXLProperty.METADATA_ID);
                data.ModelData.SetDirty(ClassAXLProperty.METADATA_ID);
                data.ModelData.SetDirty(ClassALProperty.METADATA_ID);
                data.ModelData.SetDirty(ClassAMProperty.METADATA_ID);
                data.ModelData.SetDirty(ClassASProperty.METADATA_ID);
                data.ModelData.SetDirty(ClassAXSProperty.METADATA_ID);

                data.ModelData.SetDirty(ClassBCrackedProperty.METADATA_ID);
                data.ModelData.SetDirty(ClassBBloodProperty.METADATA_ID);
                data.ModelData.SetDirty(ClassBFecesProperty.METADATA_ID);
                data.ModelData.SetDirty(ClassBStabilityProperty.METADATA_ID);
                data.ModelData.SetDirty(ClassBPolarCapChangedProperty.METADATA_ID);
                data.ModelData.SetDirty(ClassBDepositProperty.METADATA_ID);
                data.ModelData.SetDirty(ClassBRoundProperty.METADATA_ID);
                data.ModelData.SetDirty(ClassBUndulatedProperty.METADATA_ID);
                data.ModelData.SetDirty(ClassBFloorProperty.METADATA_ID);
                data.ModelData.SetDirty(ClassBSystemProperty.METADATA_ID);

            }
            else if (propertyMetaId == GeneralClassAProperty.METADATA_ID)
            {
                // A general class A edit changes only the total and the offset, because the class
                // sums do not depend on it.
                data.ModelData.SetDirty(propertyMetaId);
                toBeUpdatePropertyID.Add(CalculatedTotalProperty.METADATA_ID);
                toBeUpdatePropertyID.Add(OffsetProperty.METADATA_ID);
            }
            else if (propertyMetaId == GeneralClassBProperty.METADATA_ID)
            {
                // Same reasoning as class A: only the total and offset need redrawing.
                data.ModelData.SetDirty(propertyMetaId);
                toBeUpdatePropertyID.Add(CalculatedTotalProperty.METADATA_ID);
                toBeUpdatePropertyID.Add(OffsetProperty.METADATA_ID);
            }
            else
            {
                // Any other property ID, such as a single class field, can change the sums, the
                // total, the general values and the offset, so all of them are refreshed.
                data.ModelData.SetDirty(propertyMetaId);
                toBeUpdatePropertyID.Add(GeneralClassAProperty.METADATA_ID);
                toBeUpdatePropertyID.Add(GeneralClassBProperty.METADATA_ID);

                toBeUpdatePropertyID.Add(CalculatedSumOfClassAProperty.METADATA_ID);
                toBeUpdatePropertyID.Add(CalculatedSumOfClassBProperty.METADATA_ID);
                toBeUpdatePropertyID.Add(CalculatedTotalProperty.METADATA_ID);

                toBeUpdatePropertyID.Add(OffsetProperty.METADATA_ID);
            }
            // The value list is rebuilt from the model by ConvertObjectToEggCountValueListString
            // before create and update, so it must be dirty for any edit to reach storage.
            data.ModelData.SetDirty(EggCountValueListProperty.METADATA_ID);
            return toBeUpdatePropertyID;
        }

        /// <summary>
        /// Runs the base checks first, and any base error is returned unchanged. Otherwise it
        /// rejects a record that has no non-zero count in the active input mode. For example, with
        /// classification on and both sums null or 0, the error is returned. With classification
        /// off, ClassA_General = 0 and ClassB_General = 12, it returns null, so the record can be
        /// saved.
        /// </summary>
        protected override MobErrorInfo Validate(DatabaseUnitOfWork readableDb, ModelData<LayerCommercialEggCount> data, ProductionData prodData, int batchDay)
        {
            MobErrorInfo userDefineError = base.Validate(readableDb, data, prodData, batchDay);

            if (userDefineError != null)
            {
                return userDefineError;
            }

            //check that user actually input some non-zero value
            //else do not save
            ProductionsErrorCode errorCode = ProductionsErrorCode.InvalidEggCountCount;
            string errorMsg = ProductionsStrings.InvalidEggCountCount;

            var eggErrorHelper = new ProductionsErrorHelper();

            // The error is built up front but returned only when the empty check fails. Otherwise
            // the method returns null.
            userDefineError = eggErrorHelper.GetMobErrorInfo<ProductionsErrorCode>(errorCode, MobErrorType.Error);
            userDefineError.Message = errorMsg;


            // A null InputByClassification falls to the else branch, so the record is checked
            // against the general class values.
            if (data.Model.InputByClassification != null
                && data.Model.InputByClassification.Value == true)
            {
                //all SumOfClassA and SumOfClassB count are NULL or all are ZEROs
                if ((data.Model.SumOfClassACount == null || data.Model.SumOfClassACount == 0)
                    && (data.Model.SumOfClassBCount == null || data.Model.SumOfClassBCount == 0))
                {
                    return userDefineError;
                }

            }
            else
            {
                //all General ClassA and ClassB count are NULL or all are ZEROs
                if ((data.Model.ClassA_General == null || data.Model.ClassA_General == 0)
                    && (data.Model.ClassB_General == null || data.Model.ClassB_General == 0))
                {
                    return userDefineError;
                }
            }

            return null;
        }

        /// <summary>
        /// Runs inside PerformTask under the named task label. Validation uses the same writable
        /// unit of work as the insert. If validation fails, the method returns the packaged error
        /// before Commit is reached.
        /// </summary>
        public override Task<MilezoEventArgs<MasterChangeInfo>> CreateData(ModelData<LayerCommercialEggCount> data, ProductionData prodData, int batchDay)
        {
            return PerformTask("LayerCommercialEggCountDetailController.CreateData", ct =>
            {
                using (var writableDb = mDbService.CreateWritable(true))
                {
                    var userDefineError = Validate(writableDb, data, prodData, batchDay);
                    if (userDefineError != null)
                        return PackageTaskError<MasterChangeInfo>(userDefineError);

                    // The model's value list string is built from its fields before the manager
                    // stores the model.
                    data.Model.ConvertObjectToEggCountValueListString();
                    var masterChanges = mManager.CreateBySelectedFarm(writableDb, data.Model);

                    writableDb.Commit();
                    return PackageTaskResult(masterChanges);
                }
            });
        }

        /// <summary>
        /// Follows the same order as CreateData: validate, build the value list, write, commit. The
        /// difference is that it passes the record id and only the dirty properties.
        /// </summary>
        public override Task<MilezoEventArgs<MasterChangeInfo>> UpdateData(ModelData<LayerCommercialEggCount> data, ProductionData prodData, int batchDay)
        {
            return PerformTask("LayerCommercialEggCountDetailController.UpdateData", ct =>
            {
                using (var writableDb = mDbService.CreateWritable(true))
                {
                    var userDefineError = Validate(writableDb, data, prodData, batchDay);
                    if (userDefineError != null)
                        return PackageTaskError<MasterChangeInfo>(userDefineError);

                    data.Model.ConvertObjectToEggCountValueListString();
                    // Only properties marked dirty, for example by HandleOnPropertyChanged, are
                    // passed for the update. A field changed without a dirty mark is not included.
                    var masterChanges = mManager.UpdateBySelectedFarm (writableDb, data.Model.Id, data.GetDirtyProperties());

                    writableDb.Commit();
                    return PackageTaskResult(masterChanges);
                }
            });
        }

        /// <summary>
        /// Sets AimForToday to the eggs expected on batchDay. It takes the cumulative eggs per hen
        /// housed from the curve profile for batchDay and the day before, and scales the difference
        /// by the move-in bird count. For example, 10.4 yesterday, 11.3 today and 20000 birds give
        /// 0.9 × 20000 = 18000. If no curve values come back, AimForToday is left unchanged.
        /// </summary>
        protected override void InitDataDailyGoals(DatabaseUnitOfWork readableDb, EggCountData<LayerCommercialEggCount> data, ProductionData prodData, int batchDay)
        {
            var yesterday = batchDay - 1;
            
            var eggValuesIn2Days = mCurveEggValueManager.GetDataByProfileAndDayRange(readableDb, prodData.CurveProfileId, yesterday, batchDay);
            if (eggValuesIn2Days != null && eggValuesIn2Days.Count > 0)
            {
                var todayEgbValue = eggValuesIn2Days.Find(x => x.Day == batchDay);
                var yesterdayEggValue = eggValuesIn2Days.Find(x => x.Day == yesterday);

                if (yesterdayEggValue != null && todayEgbValue != null)
                {
                    // Turns the cumulative curve into a single day's value by subtracting
                    // yesterday's cumulative figure from today's.
                    data.AimForToday = (todayEgbValue.EggsPerHenHousedCum - yesterdayEggValue.EggsPerHenHousedCum) * prodData.MoveInBirds;
                }
                else if (todayEgbValue != null) //at the day of MoveIn for DailyEggCount
                {
                    // When only today's curve row exists, the cumulative value itself is taken as
                    // the day's figure and multiplied by the move-in bird count.
                    data.AimForToday = todayEgbValue.EggsPerHenHousedCum * prodData.MoveInBirds;
                }

                // A falling cumulative curve would give a negative difference, so the aim is
                // floored at zero. A null aim, when neither branch above set it, is left as is.
                if (data.AimForToday != null && data.AimForToday < 0)
                {
                    data.AimForToday = 0;
                }
            }
        }
    }
}
