/*
 * Wires up four house-empty edit screens, one each for layer commercial, chicken broiler, duck
 * broiler and turkey broiler records. Each activity returns its matching edit fragment, built from
 * a record id. Each fragment resolves its typed controller from the application container and
 * builds a typed adapter over its current Data.ModelData. The adapters only fix the record type
 * for their base class.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Plugins.Productions.Core.Activities.HousesEmpty;
using MILEZO.MOB.Plugins.Productions.UI.Activities;
using MILEZO.MOB.UI;
using MILEZO.MOB.UI.Property.UI;
using Android.Support.V7.Widget;
using MILEZO.MOB.UI.Common.Controls.RecycleView.Decoration;
using MILEZO.MOB.UI.Property;
using MILEZO.MOB.UI.Widget;
using Java.Lang;
using MOB.Common.Data;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.HousesEmpty.Edit
{
    /// <summary>
    /// The activity is locked to portrait and uses the application name and theme; BaseEditActivity
    /// decides when GetEditFragment runs and which id it gets.
    /// </summary>
    [Activity(Label = "@string/app_name", Theme = "@style/ApplicationTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class LayerCommercialHouseEmptyEditActivity : BaseEditActivity
    {
        protected override BaseFragment GetEditFragment(string id)
        {
            // The id goes unchanged into the fragment's arguments through NewInstance.
            return LayerCommercialHouseEmptyEditFragment.NewInstance(id);
        }
    }
    [Activity(Label = "@string/app_name", Theme = "@style/ApplicationTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class ChickenBroilerHouseEmptyEditActivity : BaseEditActivity
    {
        protected override BaseFragment GetEditFragment(string id)
        {
            return ChickenBroilerHouseEmptyEditFragment.NewInstance(id);
        }
    }
    /// <summary>
    /// Adds nothing to the base adapter beyond fixing the record type and forwarding the model
    /// data.
    /// </summary>
    class LayerCommercialHouseEmptyEditAdapter : BaseHouseEmptyEditAdapter<Data.Productions.LayerCommercial.Activities.HousesEmpty.LayerCommercialHouseEmpty>
    {
        public LayerCommercialHouseEmptyEditAdapter(ModelData<Data.Productions.LayerCommercial.Activities.HousesEmpty.LayerCommercialHouseEmpty> datas) : base(datas)
        {
        }
    }
    class ChickenBroilerHouseEmptyEditAdapter : BaseHouseEmptyEditAdapter<Data.Productions.ChickenBroiler.Activities.HousesEmpty.ChickenBroilerHouseEmpty>
    {
        public ChickenBroilerHouseEmptyEditAdapter(ModelData<Data.Productions.ChickenBroiler.Activities.HousesEmpty.ChickenBroilerHouseEmpty> datas) : base(datas)
        {
        }
    }
    /// <summary>
    /// Binds the generic edit fragment to the layer commercial record and manager types.
    /// </summary>
    class LayerCommercialHouseEmptyEditFragment : BaseHouseEmptyEditFragment<Data.Productions.LayerCommercial.Activities.HousesEmpty.LayerCommercialHouseEmpty, Data.Productions.LayerCommercial.Activities.HousesEmpty.LayerCommercialHouseEmptyManager>
    {
        /// <summary>
        /// The fragment is built through this factory so that the id is stored in Arguments by
        /// CreateArgument, not passed to a constructor.
        /// </summary>
        public static LayerCommercialHouseEmptyEditFragment NewInstance(string id)
        {
            var fragment = new LayerCommercialHouseEmptyEditFragment();
            fragment.Arguments = CreateArgument(id);

            return fragment;
        }

        public override BaseHouseEmptyController<Data.Productions.LayerCommercial.Activities.HousesEmpty.LayerCommercialHouseEmpty, Data.Productions.LayerCommercial.Activities.HousesEmpty.LayerCommercialHouseEmptyManager> GetController()
        {
            // The container's concrete controller is returned as the base controller, so its
            // record and manager types must match the ones in this class's declaration.
            return MILEZO.MOB.UI.AppState.Instance.Container.GetInstance<Core.Activities.HousesEmpty.LayerCommercialHouseEmptyController>();
        }

        public override BaseHouseEmptyEditAdapter<Data.Productions.LayerCommercial.Activities.HousesEmpty.LayerCommercialHouseEmpty> GetAdapter()
        {
            // The adapter is built over the model data current when this runs.
            return new LayerCommercialHouseEmptyEditAdapter(Data.ModelData);
        }
    }
    /// <summary>
    /// Binds the generic edit fragment to the chicken broiler record and manager types.
    /// </summary>
    class ChickenBroilerHouseEmptyEditFragment : BaseHouseEmptyEditFragment<Data.Productions.ChickenBroiler.Activities.HousesEmpty.ChickenBroilerHouseEmpty, Data.Productions.ChickenBroiler.Activities.HousesEmpty.ChickenBroilerHouseEmptyManager>
    {
        public static ChickenBroilerHouseEmptyEditFragment NewInstance(string id)
        {
            var fragment = new ChickenBroilerHouseEmptyEditFragment();
            fragment.Arguments = CreateArgument(id);

            return fragment;
        }

        public override BaseHouseEmptyController<Data.Productions.ChickenBroiler.Activities.HousesEmpty.ChickenBroilerHouseEmpty, Data.Productions.ChickenBroiler.Activities.HousesEmpty.ChickenBroilerHouseEmptyManager> GetController()
        {
            // The concrete controller must derive from the base controller with the chicken
            // broiler types, or this return does not compile.
            return MILEZO.MOB.UI.AppState.Instance.Container.GetInstance<Core.Activities.HousesEmpty.ChickenBroilerHouseEmptyController>();
        }

        public override BaseHouseEmptyEditAdapter<Data.Productions.ChickenBroiler.Activities.HousesEmpty.ChickenBroilerHouseEmpty> GetAdapter()
        {
            // Like the other fragments, the adapter wraps the model data current at the time of
            // the call.
            return new ChickenBroilerHouseEmptyEditAdapter(Data.ModelData);
        }
    }
    /// <summary>
    /// Duck broiler edit screen, with the same portrait lock, label and theme as the activities
    /// above.
    /// </summary>
    [Activity(Label = "@string/app_name", Theme = "@style/ApplicationTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class DuckBroilerHouseEmptyEditActivity : BaseEditActivity
    {
        protected override BaseFragment GetEditFragment(string id)
        {
            return DuckBroilerHouseEmptyEditFragment.NewInstance(id);
        }
    }
    /// <summary>
    /// Turkey broiler edit screen, configured like the others.
    /// </summary>
    [Activity(Label = "@string/app_name", Theme = "@style/ApplicationTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class TurkeyBroilerHouseEmptyEditActivity : BaseEditActivity
    {
        protected override BaseFragment GetEditFragment(string id)
        {
            return TurkeyBroilerHouseEmptyEditFragment.NewInstance(id);
        }
    }
    /// <summary>
    /// Fixes the duck broiler record type and passes the model data to the base adapter.
    /// </summary>
    class DuckBroilerHouseEmptyEditAdapter : BaseHouseEmptyEditAdapter<Data.Productions.DuckBroiler.Activities.HousesEmpty.DuckBroilerHouseEmpty>
    {
        public DuckBroilerHouseEmptyEditAdapter(ModelData<Data.Productions.DuckBroiler.Activities.HousesEmpty.DuckBroilerHouseEmpty> datas) : base(datas)
        {
        }
    }
    /// <summary>
    /// Fixes the turkey broiler record type and passes the model data to the base adapter.
    /// </summary>
    class TurkeyBroilerHouseEmptyEditAdapter : BaseHouseEmptyEditAdapter<Data.Productions.TurkeyBroiler.Activities.HousesEmpty.TurkeyBroilerHouseEmpty>
    {
        public TurkeyBroilerHouseEmptyEditAdapter(ModelData<Data.Productions.TurkeyBroiler.Activities.HousesEmpty.TurkeyBroilerHouseEmpty> datas) : base(datas)
        {
        }
    }
    /// <summary>
    /// Binds the generic edit fragment to the duck broiler record and manager types.
    /// </summary>
    class DuckBroilerHouseEmptyEditFragment : BaseHouseEmptyEditFragment<Data.Productions.DuckBroiler.Activities.HousesEmpty.DuckBroilerHouseEmpty, Data.Productions.DuckBroiler.Activities.HousesEmpty.DuckBroilerHouseEmptyManager>
    {
        public static DuckBroilerHouseEmptyEditFragment NewInstance(string id)
        {
            var fragment = new DuckBroilerHouseEmptyEditFragment();
            // The id is stored in Arguments here, which is where the base fragment reads it.
            fragment.Arguments = CreateArgument(id);

            return fragment;
        }

        public override BaseHouseEmptyController<Data.Productions.DuckBroiler.Activities.HousesEmpty.DuckBroilerHouseEmpty, Data.Productions.DuckBroiler.Activities.HousesEmpty.DuckBroilerHouseEmptyManager> GetController()
        {
            // The container supplies the duck broiler controller, typed to match this fragment.
            return MILEZO.MOB.UI.AppState.Instance.Container.GetInstance<Core.Activities.HousesEmpty.DuckBroilerHouseEmptyController>();
        }

        public override BaseHouseEmptyEditAdapter<Data.Productions.DuckBroiler.Activities.HousesEmpty.DuckBroilerHouseEmpty> GetAdapter()
        {
            return new DuckBroilerHouseEmptyEditAdapter(Data.ModelData);
        }
    }
    /// <summary>
    /// Binds the generic edit fragment to the turkey broiler record and manager types.
    /// </summary>
    class TurkeyBroilerHouseEmptyEditFragment : BaseHouseEmptyEditFragment<Data.Productions.TurkeyBroiler.Activities.HousesEmpty.TurkeyBroilerHouseEmpty, Data.Productions.TurkeyBroiler.Activities.HousesEmpty.TurkeyBroilerHouseEmptyManager>
    {
        public static TurkeyBroilerHouseEmptyEditFragment NewInstance(string id)
        {
            var fragment = new TurkeyBroilerHouseEmptyEditFragment();
            fragment.Arguments = CreateArgument(id);

            return fragment;
        }

        public override BaseHouseEmptyController<Data.Productions.TurkeyBroiler.Activities.HousesEmpty.TurkeyBroilerHouseEmpty, Data.Productions.TurkeyBroiler.Activities.HousesEmpty.TurkeyBroilerHouseEmptyManager> GetController()
        {
            // The container supplies the turkey broiler controller, typed to match this fragment.
            return MILEZO.MOB.UI.AppState.Instance.Container.GetInstance<Core.Activities.HousesEmpty.TurkeyBroilerHouseEmptyController>();
        }

        public override BaseHouseEmptyEditAdapter<Data.Productions.TurkeyBroiler.Activities.HousesEmpty.TurkeyBroilerHouseEmpty> GetAdapter()
        {
            // The turkey broiler adapter is built over this fragment's current model data.
            return new TurkeyBroilerHouseEmptyEditAdapter(Data.ModelData);
        }
    }
}
