/*
 * Add fragment for turkey broiler dead birds that replaces the base save with its own checks.
 * SetData stops while a save is running, shows the first view error, and compares the entered
 * deaths against the bird count. That count is the gender-specific count when the batch is split.
 * If deaths exceed it, the user must confirm before CreateData runs. CreateData asks for a further
 * confirmation when the model is integrated, then awaits the controller's CreateData and passes
 * the result to HandleSetData, with IsLoading raised during the await.
 */
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.DeadBirds.Portrait;
using MILEZO.MOB.UI;
using System;
using System.Linq;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.Shared.Core.Enums;
using MILEZO.MOB.Data;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Plugins.Productions.Core;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.DeadBirds.Portrait.Add
{
    internal class TurkeyBroilerDeadBirdAddFragment : BaseDeadBirdAddFragment<TurkeyBroilerDeadBird, TurkeyBroilerDeadBirdManager>
    {
        public static TurkeyBroilerDeadBirdAddFragment NewInstance(ProductionData prodData, int batchDay)
        {
            var fragment = new TurkeyBroilerDeadBirdAddFragment
            {
                Arguments = CreateArgument(prodData, batchDay)
            };

            return fragment;
        }

        public override BaseDeadBirdDetailController<TurkeyBroilerDeadBird, TurkeyBroilerDeadBirdManager> GetController() {
            return AppState.Instance.Container.GetInstance<TurkeyBroilerDeadBirdDetailController>();
        }

        public override BaseDeadBirdAddAdapter<TurkeyBroilerDeadBird> GetAdapter() {
            return new TurkeyBroilerDeadBirdAddAdapter(Data);
        }

        public override void SetData()
        {
            // IsLoading is true while CreateData awaits, so repeated taps do not start a second
            // save.
            if (IsLoading)
            {
                return;
            }
            // Only the first view with an error is reported; the others are not shown.
            var modelState = mViewStates.Where((vs) => vs.Value.HasError)
                .Select((vs) => vs.Value.ErrorInfo).FirstOrDefault();

            if (modelState != null)
            {
                CreateAndShowAlert(Strings.App_Error_Title, modelState.Message, Strings.App_OK);
                return;
            }

            int total = 0;
            // The gender-specific count is used only when Gender is set and SplitId is non-empty;
            // a gender value outside the three cases leaves total at 0.
            if (Data.ModelData.Model.Gender != null && !string.IsNullOrEmpty(mProdData.SplitId))
            {
                switch ((Gender)Data.ModelData.Model.Gender.Value)
                {
                    case Gender.AsHatched:
                        total = Data.BirdCount.Total;
                        break;
                    case Gender.Male:
                        total = Data.BirdCount.Male;
                        break;
                    case Gender.Female:
                        total = Data.BirdCount.Female;
                        break;
                }
            }
            else
            {
                total = Data.BirdCount.Total;
            }
            // With no TotalDeath the count check is skipped and the save proceeds.
            if (Data.ModelData.Model.TotalDeath != null)
            {
                // For example, Gender Male with BirdCount.Male 500 and TotalDeath 520 gives 520 >
                // 500, so the warning is shown.
                if(Data.ModelData.Model.TotalDeath.Value > total)
                {
                    // OK continues to CreateData; Cancel only closes the dialog.
                    EventHandler<Android.Content.DialogClickEventArgs> yesClickHandler = (s, e) => CreateData();
                    CreateAndShowAlert(Strings.App_Warning_Title, $"{ProductionsStrings.DailyInput_DeadBird_ExceedBirdCount} {Strings.App_Warning_Continue_Content}", Strings.App_OK,
                        yesClickHandler, Strings.App_Cancel);
                    return;
                }
            }

            CreateData();
        }

        /// <summary>
        /// The save happens either inside the Yes handler or directly, never both in one call.
        /// </summary>
        private async void CreateData()
        {
            if(mController.IsBFNIntegrated(Data.ModelData.Model))
            {
                // For integrated models, nothing is saved until the user presses Yes.
                EventHandler<Android.Content.DialogClickEventArgs> yesClickHandler = async (s, e) =>
                {
                    IsLoading = true;
                    var bfnResult = await ((BaseDailyInputDetailController<TurkeyBroilerDeadBird, TurkeyBroilerDeadBirdManager>)mController).CreateData(Data.ModelData, mProdData, mBatchDay);

                    HandleSetData(bfnResult);

                    IsLoading = false;
                };

                string msg = ProductionsStrings.BFNConnect_SaveData_WarningMsg;
                // A sync-specific message, naming the dead-bird input, replaces the generic
                // warning.
                if(mController.IsSyncFromBFN(Data.ModelData.Model))
                {
                    msg = string.Format(ProductionsStrings.BFNConnect_SaveInput_Msg, ProductionsStrings.DailyInput_DeadBird_Title);
                }

                CreateAndShowAlert(ProductionsStrings.BFNConnect_Integration_Title, msg, Strings.App_Yes,
                    yesClickHandler, Strings.App_No);

                return;
            }

            // Set before the await so that SetData returns early until the result has been
            // handled.
            IsLoading = true;
            var result = await ((BaseDailyInputDetailController<TurkeyBroilerDeadBird, TurkeyBroilerDeadBirdManager>)mController).CreateData(Data.ModelData, mProdData, mBatchDay);

            HandleSetData(result);

            IsLoading = false;
        }
    }

    /// <summary>
    /// Adds nothing to the base adapter; it only fixes the type argument to the turkey broiler
    /// record.
    /// </summary>
    internal class TurkeyBroilerDeadBirdAddAdapter : BaseDeadBirdAddAdapter<Data.Productions.TurkeyBroiler.Inputs.Raw.DeadBirds.TurkeyBroilerDeadBird> {
        public TurkeyBroilerDeadBirdAddAdapter(DeadBirdData<Data.Productions.TurkeyBroiler.Inputs.Raw.DeadBirds.TurkeyBroilerDeadBird> datas) : base(datas) {

        }
    }
}
