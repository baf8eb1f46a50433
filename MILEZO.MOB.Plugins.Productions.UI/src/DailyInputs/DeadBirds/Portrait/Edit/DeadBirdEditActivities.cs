/*
 * Binds four production types (layer commercial, duck broiler, chicken broiler and turkey broiler)
 * to the shared dead-bird edit flow. Each activity's GetEditFragment returns its type's fragment,
 * which NewInstance builds from the id, batch day and production data that CreateArgument packs.
 * Each fragment resolves its detail controller from the app container and wraps its Data in a
 * type-specific adapter. Only the turkey fragment overrides SetData: it stops on the first
 * view-state error, warns when the entered total deaths exceed the bird count, and asks for
 * confirmation on BFN-integrated models before the controller saves.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using MILEZO.MOB.Core.Resources;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.DeadBirds.Portrait;
using MILEZO.MOB.UI;
using System.Linq;
using Android.Content;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.UI.Property;
using System;
using MILEZO.Shared.Core.Enums;
using MOB.Common.Error;
using MILEZO.MOB.Plugins.Productions.Core.Resources;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.DeadBirds.Portrait.Edit
{
    /// <summary>
    /// Portrait-locked; its only own work is choosing the layer commercial fragment, while Intent
    /// reading, state saving and fragment hosting come from BaseDeadBirdEditActivity.
    /// </summary>
    [Activity(Label = "@string/app_name", Theme = "@style/ApplicationTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class LayerCommercialDeadBirdEditActivity : BaseDeadBirdEditActivity
    {
        protected override BaseFragment GetEditFragment(string id, int batchDay, ProductionData prodData)
        {
            return LayerCommercialDeadBirdEditFragment.NewInstance(id, batchDay, prodData);
        }
    }

    /// <summary>
    /// Adds no members; it only closes the base adapter over LayerCommercialDeadBird so GetAdapter
    /// can return a concrete type.
    /// </summary>
    internal class LayerCommercialDeadBirdEditAdapter : BaseDeadBirdEditAdapter<LayerCommercialDeadBird>
    {
        public LayerCommercialDeadBirdEditAdapter(DeadBirdData<LayerCommercialDeadBird> datas) : base(datas)
        {
        }
    }

    internal class LayerCommercialDeadBirdEditFragment : BaseDeadBirdEditFragment<LayerCommercialDeadBird, LayerCommercialDeadBirdManager>
    {
        /// <summary>
        /// Values go into Arguments rather than constructor parameters, so a fragment that Android
        /// recreates with its default constructor still finds them.
        /// </summary>
        public static LayerCommercialDeadBirdEditFragment NewInstance(string id, int batchDay, ProductionData prodData)
        {
            var frag = new LayerCommercialDeadBirdEditFragment();
            frag.Arguments = CreateArgument(id, batchDay, prodData);

            return frag;
        }

        /// <summary>
        /// The controller is resolved from the container on each call, not constructed here.
        /// </summary>
        public override BaseDeadBirdDetailController<LayerCommercialDeadBird, LayerCommercialDeadBirdManager> GetController()
            => AppState.Instance.Container.GetInstance<LayerCommercialDeadBirdDetailController>();

        /// <summary>
        /// Data is the base fragment's dead-bird data; each call builds a new adapter over it.
        /// </summary>
        public override BaseDeadBirdEditAdapter<LayerCommercialDeadBird> GetAdapter() => new LayerCommercialDeadBirdEditAdapter(Data);

    }

    [Activity(Label = "@string/app_name", Theme = "@style/ApplicationTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class DuckBroilerDeadBirdEditActivity : BaseDeadBirdEditActivity
    {
        protected override BaseFragment GetEditFragment(string id, int batchDay, ProductionData prodData)
        {
            return DuckBroilerDeadBirdEditFragment.NewInstance(id, batchDay, prodData);
        }
    }

    [Activity(Label = "@string/app_name", Theme = "@style/ApplicationTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class ChickenBroilerDeadBirdEditActivity : BaseDeadBirdEditActivity
    {
        protected override BaseFragment GetEditFragment(string id, int batchDay, ProductionData prodData)
        {
            return ChickenBroilerDeadBirdEditFragment.NewInstance(id, batchDay, prodData);
        }
    }

    internal class DuckBroilerDeadBirdEditAdapter : BaseDeadBirdEditAdapter<DuckBroilerDeadBird>
    {
        public DuckBroilerDeadBirdEditAdapter(DeadBirdData<DuckBroilerDeadBird> datas) : base(datas)
        {
        }
    }

    /// <summary>
    /// Same construction, controller and adapter pattern as the layer commercial fragment, closed
    /// over the duck broiler types.
    /// </summary>
    internal class DuckBroilerDeadBirdEditFragment : BaseDeadBirdEditFragment<DuckBroilerDeadBird, DuckBroilerDeadBirdManager>
    {
        public static DuckBroilerDeadBirdEditFragment NewInstance(string id, int batchDay, ProductionData prodData)
        {
            var frag = new DuckBroilerDeadBirdEditFragment();
            frag.Arguments = CreateArgument(id, batchDay, prodData);

            return frag;
        }

        public override BaseDeadBirdDetailController<DuckBroilerDeadBird, DuckBroilerDeadBirdManager> GetController()
            => AppState.Instance.Container.GetInstance<DuckBroilerDeadBirdDetailController>();

        public override BaseDeadBirdEditAdapter<DuckBroilerDeadBird> GetAdapter() => new DuckBroilerDeadBirdEditAdapter(Data);

    }

    [Activity(Label = "@string/app_name", Theme = "@style/ApplicationTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class TurkeyBroilerDeadBirdEditActivity : BaseDeadBirdEditActivity
    {
        protected override BaseFragment GetEditFragment(string id, int batchDay, ProductionData prodData)
        {
            return TurkeyBroilerDeadBirdEditFragment.NewInstance(id, batchDay, prodData);
        }
    }

    internal class ChickenBroilerDeadBirdEditAdapter : BaseDeadBirdEditAdapter<ChickenBroilerDeadBird>
    {
        public ChickenBroilerDeadBirdEditAdapter(DeadBirdData<ChickenBroilerDeadBird> datas) : base(datas)
        {
        }
    }

    internal class TurkeyBroilerDeadBirdEditAdapter : BaseDeadBirdEditAdapter<TurkeyBroilerDeadBird>
    {
        public TurkeyBroilerDeadBirdEditAdapter(DeadBirdData<TurkeyBroilerDeadBird> datas) : base(datas)
        {
        }
    }

    internal class ChickenBroilerDeadBirdEditFragment : BaseDeadBirdEditFragment<ChickenBroilerDeadBird, ChickenBroilerDeadBirdManager>
    {
        public static ChickenBroilerDeadBirdEditFragment NewInstance(string id, int batchDay, ProductionData prodData)
        {
            var frag = new ChickenBroilerDeadBirdEditFragment();
            frag.Arguments = CreateArgument(id, batchDay, prodData);

            return frag;
        }

        public override BaseDeadBirdDetailController<ChickenBroilerDeadBird, ChickenBroilerDeadBirdManager> GetController()
            => AppState.Instance.Container.GetInstance<ChickenBroilerDeadBirdDetailController>();

        public override BaseDeadBirdEditAdapter<ChickenBroilerDeadBird> GetAdapter() => new ChickenBroilerDeadBirdEditAdapter(Data);

    }

    /// <summary>
    /// Same factory, controller and adapter wiring as the other fragments, plus its own save path
    /// in SetData.
    /// </summary>
    internal class TurkeyBroilerDeadBirdEditFragment : BaseDeadBirdEditFragment<TurkeyBroilerDeadBird, TurkeyBroilerDeadBirdManager>
    {
        public static TurkeyBroilerDeadBirdEditFragment NewInstance(string id, int batchDay, ProductionData prodData)
        {
            var frag = new TurkeyBroilerDeadBirdEditFragment();
            frag.Arguments = CreateArgument(id, batchDay, prodData);

            return frag;
        }

        public override BaseDeadBirdDetailController<TurkeyBroilerDeadBird, TurkeyBroilerDeadBirdManager> GetController()
            => AppState.Instance.Container.GetInstance<TurkeyBroilerDeadBirdDetailController>();

        public override BaseDeadBirdEditAdapter<TurkeyBroilerDeadBird> GetAdapter() => new TurkeyBroilerDeadBirdEditAdapter(Data);

        /// <summary>
        /// Order matters: a validation error stops the save outright, the bird-count check may ask
        /// before continuing, and only then does UpdateData run.
        /// </summary>
        protected override void SetData()
        {
            // validation first
            var error = mViewStates
                .Where(vs => vs.Value.HasError)
                .Select(vs => vs.Value.ErrorInfo)
                .FirstOrDefault();

            if (error != null)
            {
                CreateAndShowAlert(Strings.App_Error_Title, error.Message, Strings.App_OK);
                return;
            }

            // get alert value
            int total = 0;
            // The comparison count depends on gender only when the model has a gender and the
            // production data has a split id; otherwise the batch total is used. Example: Male
            // with a split id uses BirdCount.Male, so 60 deaths against 50 males warns even when
            // the total is 100.
            if (Data.ModelData.Model.Gender.HasValue && !string.IsNullOrEmpty(mProdData.SplitId))
            {
                // A gender value matching none of the three cases leaves total at 0, so any
                // positive death count then raises the warning.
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
                total = Data.BirdCount.Total;

            
            // A null TotalDeath never warns, and a value equal to the total passes because the
            // check is strictly greater than.
            if (Data.ModelData.Model.TotalDeath.HasValue && Data.ModelData.Model.TotalDeath.Value > total)
            {
                // Choosing OK continues to UpdateData; Cancel has no handler, so nothing is saved.
                EventHandler<DialogClickEventArgs> yesHandler = (s, e) => UpdateData();
                CreateAndShowAlert(Strings.App_Warning_Title, $"{ProductionsStrings.DailyInput_DeadBird_ExceedBirdCount} {Strings.App_Warning_Continue_Content}", Strings.App_OK
                   , yesHandler, Strings.App_Cancel, null);
                // Returning here means the save happens only through the dialog's OK handler.
                return;
            }

            UpdateData();

        }

        /// <summary>
        /// Declared async void, so SetData cannot await it and returns before the save finishes.
        /// </summary>
        async void UpdateData()
        {
            // For BFN-integrated models, saving waits for Yes in a confirmation dialog; the save
            // then runs inside the handler, with the loading flag set around it.
            if (mController.IsBFNIntegrated(Data.ModelData.Model))
            {
                EventHandler<DialogClickEventArgs> yesHandler =
                    async (s, e) => { 
                        IsLoading = true;
                        var result = await mController.UpdateData(Data.ModelData, mProdData, mBatchDay);
                        HandleSetData(result);
                        IsLoading = false;
                    };
                string content = ProductionsStrings.BFNConnect_SaveData_WarningMsg;
                // Models synced from BFN get a message formatted with the dead-bird title instead
                // of the general save warning.
                if (mController.IsSyncFromBFN(Data.ModelData.Model))
                {
                    content = string.Format(ProductionsStrings.BFNConnect_SaveInput_Msg, ProductionsStrings.DailyInput_DeadBird_Title);
                }
                CreateAndShowAlert(ProductionsStrings.BFNConnect_Integration_Title, content, Strings.App_Yes, yesHandler, Strings.App_No, null);
                return;
            }

            // Without BFN integration, the save runs at once, with IsLoading set before the
            // awaited call and cleared after HandleSetData has processed the controller's result.
            IsLoading = true;

            var evtArg = await mController.UpdateData(Data.ModelData, mProdData, mBatchDay);

            HandleSetData(evtArg);

            IsLoading = false;
        }
    }
}
