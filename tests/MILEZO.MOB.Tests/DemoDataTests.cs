/*
 * Checks the shared demo app of the "demo app" collection after demo mode has loaded. All the
 * reads go through one readable unit of work, and they cover the selected farm's five named
 * houses, its two silos and its chicken broiler dead-bird records.
 */
using System.Linq;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Productions.ChickenBroiler.Inputs.Raw.DeadBirds;
using MILEZO.MOB.Data.Silos;
using MOB.Common.DB;
using Xunit;

namespace MILEZO.MOB.Tests
{
    /// <summary>
    /// Demo mode: the welcome screen's "try demo" loads the shipped demo farm into the local
    /// database through every plugin's demo loader.
    /// </summary>
    [Collection("demo app")]
    public class DemoDataTests
    {
        readonly DemoApp mApp;

        public DemoDataTests(DemoApp app) => mApp = app;

        [Fact]
        public void TryDemoLoadsTheDemoFarmsHousesSilosAndDailyInputs()
        {
            using (DatabaseUnitOfWork uow = mApp.Get<IDatabaseService>().CreateReadable())
            {
                var houses = mApp.Get<LocationManager>().GetDataQueryBySelectedFarm(uow).ToList();
                // The names are sorted before they are compared, so the order in which the query
                // returns the houses does not matter.
                Assert.Equal(new[] { "House 1 (Broiler)", "House 2 (Turkey)", "House 3 (Duck)", "House 4 (Layer)", "House 5 (Breeder)" }, houses.Select(h => h.Name).OrderBy(n => n));
                Assert.Equal(2, mApp.Get<SiloManager>().GetDataQueryBySelectedFarm(uow).Count());
                Assert.NotEmpty(mApp.Get<ChickenBroilerDeadBirdManager>().GetDataQueryBySelectedFarm(uow).ToList());
            }
        }
    }
}
