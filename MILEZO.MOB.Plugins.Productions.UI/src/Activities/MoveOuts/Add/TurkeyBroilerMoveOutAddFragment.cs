/*
 * Wires the turkey broiler move-out and house-empty types into the common move-out add fragment,
 * taking its controller from the application's dependency container and building its adapter from
 * the fragment's model data.
 */
using Android.OS;
using Android.Runtime;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.HousesEmpty;
using MILEZO.MOB.Data.Productions.TurkeyBroiler.Activities.MoveOuts;
using MILEZO.MOB.Plugins.Productions.Core.Activities.MoveOuts;
using MILEZO.MOB.UI;

namespace MILEZO.MOB.Plugins.Productions.UI.Activities.MoveOuts.Add
{
    internal class TurkeyBroilerMoveOutAddFragment : BaseMoveOutAddFragment<TurkeyBroilerMoveOut, TurkeyBroilerMoveOutManager,TurkeyBroilerHouseEmpty, TurkeyBroilerHouseEmptyManager>
    {
        #region Methods

        public override BaseMoveOutController<TurkeyBroilerMoveOut, TurkeyBroilerMoveOutManager, TurkeyBroilerHouseEmpty, TurkeyBroilerHouseEmptyManager> GetController() => AppState.Instance.Container.GetInstance<TurkeyBroilerMoveOutController>();
        /// <summary>
        /// Each call constructs a fresh adapter over whatever ModelData the fragment holds at that
        /// moment.
        /// </summary>
        public override BaseMoveOutAddAdapter<TurkeyBroilerMoveOut> GetAdapter() => new TurkeyBroilerMoveOutAddAdapter(this.Data.ModelData);


        /// <summary>
        /// Factory for the screen, where CreateArgument turns the location id into the Arguments
        /// bundle.
        /// </summary>
        public static TurkeyBroilerMoveOutAddFragment NewInstance(string locationId)
        {
            var fragment = new TurkeyBroilerMoveOutAddFragment { Arguments = CreateArgument(locationId) };

            return fragment;
        }

        #endregion
    }
}
