/*
 * Provides the four concrete weight edit fragments, each binding the generic edit fragment to one
 * weight type and its manager. A static NewInstance packs the id, batch day and production data
 * into the fragment arguments. GetController resolves the matching detail controller from the
 * application container, and GetAdapter wraps the fragment's current Data in the matching adapter.
 * Only the turkey broiler fragment changes how dirty properties are handled.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.Weights.Portrait;
using MILEZO.MOB.UI;
using MILEZO.MOB.Data.Productions.LayerCommercial.Inputs.Raw.Weights;
using MILEZO.MOB.Data.Productions.DuckBroiler.Inputs.Raw.Weights;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.Weights;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.Weights;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Inputs.Raw.Weights.Properties;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Productions.Common.Inputs.Raw.Weights;

namespace MILEZO.MOB.Plugins.Productions.UI.DailyInputs.Weights.Portrait.Edit
{
    internal class LayerCommercialWeightEditFragment : BaseWeightEditFragment<LayerCommercialWeight, LayerCommercialWeightManager>
    {
        /// <summary>
        /// Arguments are set before the fragment is returned, so they travel with it when the
        /// system recreates the fragment.
        /// </summary>
        public static LayerCommercialWeightEditFragment NewInstance(string id, int batchDay, ProductionData prodData)
        {
            var fragment = new LayerCommercialWeightEditFragment();
            fragment.Arguments = CreateArgument(id, batchDay, prodData);
            return fragment;
        }

        /// <summary>
        /// The controller comes from the AppState container rather than being constructed here.
        /// </summary>
        public override BaseWeightDetailController<LayerCommercialWeight, LayerCommercialWeightManager> GetController()
        {
            return AppState.Instance.Container.GetInstance<LayerCommercialWeightDetailController>();
        }

        /// <summary>
        /// A null Data still yields a working adapter, because the adapter's Datas setter
        /// substitutes an empty WeightData.
        /// </summary>
        public override BaseWeightEditAdapter<LayerCommercialWeight> GetAdapter()
        {
            return new LayerCommercialWeightEditAdapter(Data);
        }
    }

    internal class DuckBroilerWeightEditFragment : BaseWeightEditFragment<DuckBroilerWeight, DuckBroilerWeightManager>
    {
        public static DuckBroilerWeightEditFragment NewInstance(string id, int batchDay, ProductionData prodData)
        {
            var fragment = new DuckBroilerWeightEditFragment();
            fragment.Arguments = CreateArgument(id, batchDay, prodData);
            return fragment;
        }

        public override BaseWeightDetailController<DuckBroilerWeight, DuckBroilerWeightManager> GetController()
        {
            return AppState.Instance.Container.GetInstance<DuckBroilerWeightDetailController>();
        }

        public override BaseWeightEditAdapter<DuckBroilerWeight> GetAdapter()
        {
            return new DuckBroilerWeightEditAdapter(Data);
        }
    }

    internal class ChickenBroilerWeightEditFragment : BaseWeightEditFragment<ChickenBroilerWeight, ChickenBroilerWeightManager>
    {
        public static ChickenBroilerWeightEditFragment NewInstance(string id, int batchDay, ProductionData prodData)
        {
            var fragment = new ChickenBroilerWeightEditFragment();
            fragment.Arguments = CreateArgument(id, batchDay, prodData);
            return fragment;
        }

        public override BaseWeightDetailController<ChickenBroilerWeight, ChickenBroilerWeightManager> GetController()
        {
            return AppState.Instance.Container.GetInstance<ChickenBroilerWeightDetailController>();
        }

        public override BaseWeightEditAdapter<ChickenBroilerWeight> GetAdapter()
        {
            return new ChickenBroilerWeightEditAdapter(Data);
        }
    }

    /// <summary>
    /// Differs from the three fragments above only in HandlePropertyIsDirty.
    /// </summary>
    internal class TurkeyBroilerWeightEditFragment : BaseWeightEditFragment<TurkeyBroilerWeight, TurkeyBroilerWeightManager>
    {
        public static TurkeyBroilerWeightEditFragment NewInstance(string id, int batchDay, ProductionData prodData)
        {
            var fragment = new TurkeyBroilerWeightEditFragment();
            fragment.Arguments = CreateArgument(id, batchDay, prodData);
            return fragment;
        }

        public override BaseWeightDetailController<TurkeyBroilerWeight, TurkeyBroilerWeightManager> GetController()
        {
            return AppState.Instance.Container.GetInstance<TurkeyBroilerWeightDetailController>();
        }

        public override BaseWeightEditAdapter<TurkeyBroilerWeight> GetAdapter()
        {
            return new TurkeyBroilerWeightEditAdapter(Data);
        }

        /// <summary>
        /// Replaces the base handling entirely: any property change sets IsDirty, and only a change
        /// to the gender property can trigger a full list refresh.
        /// </summary>
        protected override void HandlePropertyIsDirty(MILEZO.MOB.Data.Property.IObjProperty property, bool isDirty)
        {
            IsDirty = true;

            //Because turkey broiler does not actually have a gender cell (its in the fragment when editing)
            //we need to delay the display of some of its properties
            if (property.Metadata.Id == GenderProperty.METADATA_ID)
            {
                // While the model's gender is still unset, the change only marks the fragment
                // dirty and the list is left as it is.
                if (Data.ModelData.Model.Gender.HasValue)
                {
                    // A full data-set refresh makes the adapter recompute row count, headers and
                    // positions rather than updating a single row.
                    mAdapter.NotifyDataSetChanged();
                }
            }
        }
    }
}
