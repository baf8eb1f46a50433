/*
 * Supplies the duck broiler types to the shared move-out add fragment, resolving the controller
 * from the application container and building the adapter over the model data the fragment holds.
 */
using Android.OS;
using Android.Runtime;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.HousesEmpty;
using MILEZO.MOB.Data.Productions.DuckBroiler.Activities.MoveOuts;
using MILEZO.MOB.Plugins.Productions.Core.Activities.MoveOuts;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.MoveOuts.Add
{
    internal class DuckBroilerMoveOutAddFragment : BaseMoveOutAddFragment<DuckBroilerMoveOut, DuckBroilerMoveOutManager, DuckBroilerHouseEmpty, DuckBroilerHouseEmptyManager>
    {
        #region Methods

        public override BaseMoveOutController<DuckBroilerMoveOut, DuckBroilerMoveOutManager, DuckBroilerHouseEmpty, DuckBroilerHouseEmptyManager> GetController() => AppState.Instance.Container.GetInstance<DuckBroilerMoveOutController>();
        /// <summary>
        /// A new adapter is created on each call, wrapping the fragment's current ModelData.
        /// </summary>
        public override BaseMoveOutAddAdapter<DuckBroilerMoveOut> GetAdapter() => new DuckBroilerMoveOutAddAdapter(this.Data.ModelData);


        /// <summary>
        /// The location id is packed into the fragment's Arguments through the base class's
        /// CreateArgument.
        /// </summary>
        public static DuckBroilerMoveOutAddFragment NewInstance(string locationId)
        {
            var fragment = new DuckBroilerMoveOutAddFragment { Arguments = CreateArgument(locationId) };

            return fragment;
        }

        #endregion
    }
}
