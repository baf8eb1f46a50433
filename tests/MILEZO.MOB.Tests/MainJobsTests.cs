/*
 * Drives the Main plugin's controllers much as its screens do: a form is read with GetData, its
 * model or properties are changed and flagged dirty, and it is saved with SetData through Ok,
 * which fails the test on an error result. The offline tests share one DemoApp, so a test that
 * adds a silo or a house removes it again, and the settings tests reset their values in finally
 * blocks. The online tests hand a temporary folder and a RunningServer's address to MainOnlineApp
 * methods in an IsolatedLoadContext. Each method starts an InProcessApp on that folder, points it
 * at the server and returns strings for the test to compare.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using MILEZO.MOB.Api.Locations;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Locations.Property;
using MILEZO.MOB.Data.Model;
using MILEZO.MOB.Data.Productions;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Settings.MetadataIds;
using MILEZO.MOB.Data.Settings.UiSettingData.DeadReasons;
using MILEZO.MOB.Data.Settings.UiSettingData.EggClassifications;
using MILEZO.MOB.Data.Silos;
using MILEZO.MOB.Data.Silos.SiloLocations;
using MILEZO.MOB.Data.Sync.Model;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Data.Users;
using MILEZO.MOB.Plugins.Main.Core.ChangeLogs.Controllers.Detail;
using MILEZO.MOB.Plugins.Main.Core.ChangeLogs.Controllers.Overview;
using MILEZO.MOB.Plugins.Main.Core.Farms.Settings;
using MILEZO.MOB.Plugins.Main.Core.Farms.Settings.Property;
using MILEZO.MOB.Plugins.Main.Core.Farms.UiSettings.DeadReasons;
using MILEZO.MOB.Plugins.Main.Core.Farms.UiSettings.EggClassifications;
using MILEZO.MOB.Plugins.Main.Core.Setup.Farms;
using MILEZO.MOB.Plugins.Main.Core.Setup.Houses;
using MILEZO.MOB.Plugins.Main.Core.Setup.Silos;
using MILEZO.MOB.Plugins.Main.Core.Users.ChangeContact;
using MILEZO.MOB.Plugins.Main.Core.Users.ChangeName;
using MILEZO.MOB.Plugins.Main.Core.Users.Profile;
using MILEZO.MOB.Plugins.Productions.Core.DailyInputs.DeadBirds.Portrait;
using MILEZO.MOB.Plugins.Productions.Core.Overview;
using MILEZO.Shared.Core.Enums;
using MILEZO.Shared.Plugins.Main.Email;
using MOB.Common.DB;
using Xunit;
using static MILEZO.MOB.Tests.ControllerResults;

namespace MILEZO.MOB.Tests
{
    /// <summary>
    /// The Main plugin's jobs on the demo farm through the Main controllers as the
    /// app's container builds them: app settings, farm setup, profile and the farm's UI settings.
    /// A job that adds a house or a silo takes it away again, so the shared demo farm stays as
    /// loaded.
    /// </summary>
    [Collection("demo app")]
    public class MainJobsTests
    {
        /// <summary>
        /// This is the collection fixture, so every test in the "demo app" collection sees this
        /// test's changes to the demo data.
        /// </summary>
        readonly DemoApp mApp;

        public MainJobsTests(DemoApp app) => mApp = app;

        [Fact]
        public void SettingsFormKeptInTheInstanceStateComesBackWithItsIdAndIntervals()
        {
            // Nothing is saved here: the form only goes through SaveInstanceState and comes back
            // through RestoreInstanceState.
            var controller = mApp.Get<SettingController>();
            ModelData<SettingData> form = Ok(controller.GetData()).Data;
            form.Model.Id = "settings-form";
            form.Model.RefreshInterval = SyncIntervalType.Minutes60;
            form.Model.PingInterval = PingIntervalType.Seconds120;

            ModelData<SettingData> restored = controller.RestoreInstanceState(controller.SaveInstanceState(form));

            Assert.Equal("settings-form", restored.Model.Id);
            Assert.Equal(SyncIntervalType.Minutes60, restored.Model.RefreshInterval);
            Assert.Equal(PingIntervalType.Seconds120, restored.Model.PingInterval);
        }

        [Fact]
        public void SyncIntervalChosenInTheAppSettingsIsStoredAndShownAgain()
        {
            var controller = mApp.Get<SettingController>();
            // The current interval is kept so that the finally block can store it again for the
            // other tests.
            int before = mApp.Get<ApplicationSettings>().SynchronizationInterval;
            try
            {
                ModelData<SettingData> form = Ok(controller.GetData()).Data;
                form.Model.RefreshInterval = SyncIntervalType.Minutes20;
                // Only the model value was changed, so the property is flagged dirty by its
                // metadata id before SetData.
                form.SetDirty(SyncIntervalProperty.METADATA_ID);
                Ok(controller.SetData(form));

                // 20 minutes × 60 × 1000 = 1200000, so the stored interval is in milliseconds.
                Assert.Equal(1200000, mApp.Get<ApplicationSettings>().SynchronizationInterval);
                Assert.Equal(SyncIntervalType.Minutes20, Ok(controller.GetData()).Data.Model.RefreshInterval);
            }
            finally
            {
                // This is the same writable unit of work and commit as InProcessApp.SetServerUrl,
                // and it runs even when an assertion above fails.
                using (DatabaseUnitOfWork uow = mApp.Get<IDatabaseService>().CreateWritable(true))
                {
                    mApp.Get<ApplicationSettings>().SynchronizationInterval = before;
                    mApp.Get<ApplicationSettings>().Update(uow.Db);
                    uow.Commit();
                }
            }
        }

        [Fact]
        public void FarmDetailsAreSavedForTheSelectedFarm()
        {
            var controller = mApp.Get<FarmDetailsController>();

            ModelData<Farm> form = Ok(controller.GetData()).Data;
            // The value is set on the form property and read back from Model.City, so the save
            // reaches the model.
            form.GetProperty("city").Value = "Newtown";
            form.SetDirty("city");
            Ok(controller.SetData(form));

            Assert.Equal("Newtown", Ok(controller.GetData()).Data.Model.City);
        }

        [Fact]
        public void HouseAddedFromTheHouseListNeedsTheEquipmentTypeWhereItIsShownAndIsListedLast()
        {
            var add = mApp.Get<HouseAddController>();
            var list = mApp.Get<HouseListController>();

            ModelData<Location> form = Ok(add.GetData()).Data;
            form.GetProperty(NameProperty.METADATA_ID).Value = "Hall Five";
            form.Model.ProductionType = (int)ProductionTypeConstants.GROWER;
            // For a grower house, the production type change makes the equipment type field
            // visible.
            add.HandleProductionTypeUpdated(form);
            Assert.True(form.GetProperty(EquipmentTypeProperty.METADATA_ID).Metadata.Visible);
            // This result is not passed through Ok, because an error is expected while the visible
            // equipment type is still empty.
            Assert.Equal("Equipment Type field is required.", add.SetData(form).GetAwaiter().GetResult().ErrData?.Message);

            form.Model.EquipmentType = (int)EquipmentType.LayerFloor;
            // The same form is saved again, now with the equipment type filled in.
            Ok(add.SetData(form));

            HouseListData houses = Ok(list.GetData()).Data;
            Assert.Equal((form.Model.Id, "Hall Five"), (houses.Models.Last().Id, houses.Models.Last().Name));
            Assert.Equal((int)EquipmentType.LayerFloor, houses.CrudObjDatas.Objects.Last().EquipmentType);

            // Deleted again from the list, as the list screen does it.
            houses.CrudObjDatas.Delete(form.Model.Id);
            // The delete is only marked on CrudObjDatas and takes effect when the list's SetData
            // saves it.
            Ok(list.SetData(houses.CrudObjDatas));
            Assert.DoesNotContain(Ok(list.GetData()).Data.Models, h => h.Id == form.Model.Id);
        }

        /// <summary>A silo of 12000 kg connected to the named demo houses, added as the silo add screen does it.</summary>
        Silo AddedSilo(params string[] houses)
        {
            // The silo id comes from the form's model before SetData, and later steps use it to
            // find the saved silo.
            var add = mApp.Get<SiloAddController>();
            SiloEditData form = Ok(add.GetData()).Data;
            Silo silo = form.SiloModelData.Model;
            // Capacity is entered as the text "12000", and the tests read it back as the decimal
            // 12000m.
            form.SiloModelData.GetProperty("capacity").Value = "12000";
            // A link is added only for a house whose name matches, so AddedSilo() with no names
            // gives a silo with no connections.
            foreach (Location house in form.Locations.Where(l => houses.Contains(l.Name)))
            {
                form.SiloLocations.Add(new SiloLocation { SiloId = silo.Id, LocationId = house.Id });
            }
            Ok(add.SetData(form));
            return silo;
        }

        /// <summary>Deletes the silo from the list, as the list screen does it.</summary>
        void RemoveSilo(string id)
        {
            // The list is loaded fresh so that the delete works on its current contents.
            var list = mApp.Get<SiloListController>();
            SiloListData silos = Ok(list.GetData()).Data;
            silos.CrudObjDatas.Delete(id);
            Ok(list.SetData(silos.CrudObjDatas));
        }

        [Fact]
        public void SiloAddedWithItsHousesIsListedWithItsConnections()
        {
            Silo silo = AddedSilo("House 1 (Broiler)", "House 3 (Duck)");

            // A newly added silo comes last in the list.
            Assert.Equal(silo.Id, Ok(mApp.Get<SiloListController>().GetData()).Data.Models.Last().Id);
            using (DatabaseUnitOfWork uow = mApp.Get<IDatabaseService>().CreateReadable())
            {
                Assert.Equal(12000m, mApp.Get<SiloManager>().GetData(uow, silo.Id).Capacity);
                // The two named houses give two links for this silo.
                Assert.Equal(2, mApp.Get<SiloLocationManager>().GetDataQueryBySelectedFarm(uow).ToList().Count(l => l.SiloId == silo.Id));
            }

            RemoveSilo(silo.Id);
            using (DatabaseUnitOfWork uow = mApp.Get<IDatabaseService>().CreateReadable())
            {
                // Removing the silo also removes its house links.
                Assert.DoesNotContain(mApp.Get<SiloLocationManager>().GetDataQueryBySelectedFarm(uow).ToList(), l => l.SiloId == silo.Id);
            }
        }

        [Fact]
        public void SilosReorderedInTheEditListKeepTheirNewOrderWhenReloaded()
        {
            var list = mApp.Get<SiloListController>();
            // The expected orders hold three ids, so at this point the list is the farm's two
            // silos plus the added one, with the added silo last.
            Silo added = AddedSilo();
            List<string> before = Ok(list.GetData()).Data.Models.Select(m => m.Id).ToList();
            try
            {
                // The second silo dragged to the top moves the first one to a midpoint priority,
                // which is saved too; dragged back, the list is as it was.
                foreach (var order in new[] { new[] { before[1], before[0], added.Id }, before.ToArray() })
                {
                    SiloListData silos = Ok(list.GetData()).Data;
                    // Moving index 1 to index 0 turns [A, B, S] into [B, A, S]; the second pass
                    // applies the same move to that order and gets [A, B, S] back.
                    list.ReorderData(silos.CrudObjDatas, 1, 0);
                    Ok(list.SetData(silos.CrudObjDatas));
                    Assert.Equal(order, Ok(list.GetData()).Data.Models.Select(m => m.Id));
                }
            }
            finally
            {
                // The added silo is removed even if an assertion fails, so the shared list keeps
                // its original silos.
                RemoveSilo(added.Id);
            }
        }

        [Fact]
        public void HouseUntickedInTheSilosConnectionsIsNoLongerConnected()
        {
            var edit = mApp.Get<SiloEditController>();
            Silo silo = AddedSilo("House 1 (Broiler)", "House 3 (Duck)");
            try
            {
                SiloEditData form = Ok(edit.GetData(silo.Id)).Data;
                SiloLocation unticked = form.SiloLocations.Objects[0];
                // After Delete, Objects[0] on the form is the remaining link, which the assertion
                // below expects to be the only connection left.
                form.SiloLocations.Delete(unticked.Id);
                Ok(edit.SetData(form));

                List<SiloLocation> links = Ok(edit.GetData(silo.Id)).Data.SiloLocations.Objects;
                Assert.Equal(new[] { form.SiloLocations.Objects[0].LocationId }, links.Select(l => l.LocationId));
            }
            finally
            {
                RemoveSilo(silo.Id);
            }
        }

        [Fact]
        public void ProfileGenderNameAndContactAreSavedForTheSignedInUser()
        {
            var profile = mApp.Get<UserProfileController>();
            var name = mApp.Get<ChangeNameController>();
            var contact = mApp.Get<ChangeContactController>();

            // The profile, name and contact controllers each edit the same signed-in user, and a
            // final profile read shows all three changes.
            ModelData<User> form = Ok(profile.GetData()).Data;
            form.Model.Gender = (int)UserGender.Female;
            form.SetDirty("gender");
            Ok(profile.SetData(form));

            ModelData<User> nameForm = Ok(name.GetData()).Data;
            nameForm.GetProperty("firstname").Value = "Anna";
            nameForm.SetDirty("firstname");
            Ok(name.SetData(nameForm));

            ModelData<User> contactForm = Ok(contact.GetData()).Data;
            contactForm.GetProperty("fax").Value = "0123456";
            contactForm.SetDirty("fax");
            Ok(contact.SetData(contactForm));

            User user = Ok(profile.GetData()).Data.Model;
            Assert.Equal(((int?)UserGender.Female, "Anna", "0123456"), (user.Gender, user.FirstName, user.Fax));
        }

        [Fact]
        public void HiddenDeadReasonIsLeftOffTheDeadBirdFormAndTheSettingIsQueuedInTheSyncLog()
        {
            var deadReasons = mApp.Get<DeadReasonSettingController>();
            var eggClasses = mApp.Get<EggClassificationSettingController>();
            ProductionData batch = Ok(mApp.Get<ProductionsOverviewController>().GetLocationsData()).Data
                .Single(l => l.ProdData.ProductionType == ProductionType.ChickenBroiler).ProdData;
            // The current batch day of the broiler batch is the day used to open the dead bird add
            // form.
            int today = Ok(mApp.Get<ProductionsOverviewController>().GetOverviewData(batch)).Data.CurrentBatchDay;
            try
            {
                ModelData<DeadReasonSettingData> form = Ok(deadReasons.GetData()).Data;
                form.Model.Predator = false;
                // SetData answers with the queued change, whose id is then looked up in the change
                // log.
                MasterChangeInfo change = Ok(deadReasons.SetData(form)).Data;

                Assert.False(Ok(deadReasons.GetData()).Data.Model.Predator);
                // The turned-off reason shows up as a metadata id in the form's hidden list, not
                // as a missing field.
                Assert.Contains(DeadReasonMetadataId.PREDATOR_METADATA_ID, Ok(mApp.Get<ChickenBroilerDeadBirdDetailController>().GetAddData(batch, today)).Data.HideDeadReasonMetadataIds);
                var logged = Ok(mApp.Get<ChangeLogOverviewController>().GetData()).Data.Single(c => c.Id == change.Id);
                Assert.Equal(("UI Setting", ChangesStatus.Pending), (logged.ResourceName, logged.Status));
                Assert.Contains("Data Key: deadbirdsetting", Ok(mApp.Get<ChangeLogDetailController>().GetData(change.Id)).Data.Model.DetailData);

                ModelData<EggClassificationSettingData> eggForm = Ok(eggClasses.GetData()).Data;
                eggForm.Model.ClassA_L = false;
                Ok(eggClasses.SetData(eggForm));
                Assert.False(Ok(eggClasses.GetData()).Data.Model.ClassA_L);
            }
            finally
            {
                // Both flags are switched back on, so the other tests see the reasons and egg
                // classes shown.
                ModelData<DeadReasonSettingData> form = Ok(deadReasons.GetData()).Data;
                form.Model.Predator = true;
                Ok(deadReasons.SetData(form));
                ModelData<EggClassificationSettingData> eggForm = Ok(eggClasses.GetData()).Data;
                eggForm.Model.ClassA_L = true;
                Ok(eggClasses.SetData(eggForm));
            }
        }
    }

    /// <summary>
    /// The Main plugin's online jobs against the farm server stand-in, each on an app of its own
    /// (an IsolatedLoadContext, as in SyncJobTests) pointed at the server through the initial
    /// settings screen's controller.
    /// </summary>
    public partial class MainOnlineJobsTests : IDisposable
    {
        /// <summary>
        /// Each online test instance gets its own data folder, and every app run by this test
        /// starts there.
        /// </summary>
        readonly string mFolder = Directory.CreateTempSubdirectory("milezo-main").FullName;

        public void Dispose()
        {
            // An IOException from the delete is swallowed, so cleanup cannot fail the test.
            try { Directory.Delete(mFolder, true); } catch (IOException) { }
        }

        /// <summary>
        /// The folder is put in front of the other arguments, which matches the first parameter of
        /// every MainOnlineApp method called here.
        /// </summary>
        object Run(string method, params object[] args) => IsolatedLoadContext.Run(typeof(MainOnlineApp), method, new object[] { mFolder }.Concat(args).ToArray());

        [Fact]
        public void VersionBelowTheServersMinimumIsRefusedOnTheWelcomeScreen()
        {
            using (var current = new RunningServer())
            using (var tooOld = new RunningServer("--client-min 2000000000 --client-current 2000000000"))
            {
                // The string array is cast to object so that it is passed as one argument and not
                // spread into the params array.
                Assert.Equal(new[] { "supported", "refused" }, (string[])Run(nameof(MainOnlineApp.CheckVersion), (object)new[] { current.Url, tooOld.Url }));
            }
        }

        [Fact]
        public void ForgotPasswordIsSentForAKnownAddressOnlyAfterItsFormIsChecked()
        {
            using (var server = new RunningServer())
            {
                // A known address, an unknown one and a malformed one are tried in turn on the
                // same app.
                var answers = (string[])Run(nameof(MainOnlineApp.ForgotPassword), server.Url, new[] { "farmer@example.test", "nobody@example.test", "farmer@" });

                Assert.Equal(new[] { "sent", "No account has this e-mail address.", "Invalid email format." }, answers);
                // The server records one mail, only for the known address.
                Assert.Equal(new[] { "MAIL resetpassword farmer@example.test" }, server.Lines("MAIL"));
            }
        }

        [Fact]
        public void SupportEmailReachesTheServerAndSignOutEndsTheSession()
        {
            using (var server = new RunningServer())
            {
                var answers = (string[])Run(nameof(MainOnlineApp.SupportEmailAndSignOut), server.Url, "farmer@example.test", "farmer");

                // In order: the mail was sent, the state is Idle, the access token is empty, the
                // server address is kept and no users are left stored.
                Assert.Equal(new[] { "sent", "Idle", "", server.Url, "0" }, answers);
                Assert.Equal(new[] { "MAIL support farmer@example.test type=1 Feed line jams" }, server.Lines("MAIL"));
            }
        }
    }

    /// <summary>
    /// The online Main jobs on the app as the Android system starts it, in a data folder of its
    /// own. Runs in an IsolatedLoadContext.
    /// </summary>
    public static partial class MainOnlineApp
    {
        /// <summary>
        /// Blocks on the controller's task, since these methods run the jobs synchronously.
        /// </summary>
        static T Wait<T>(Task<T> task) => task.GetAwaiter().GetResult();

        /// <summary>
        /// Starts the app, saves the server address on the initial settings screen's controller,
        /// runs the job and stops the app.
        /// </summary>
        static string[] OnApp(string folder, string serverUrl, Func<InProcessApp, string[]> job)
        {
            // Disposing the app stops the Android host, so every job ends with the app stopped.
            using (var app = new InProcessApp(folder))
            {
                SetServer(app.Container, serverUrl);
                return job(app);
            }
        }

        static void SetServer(SimpleInjector.Container container, string serverUrl)
        {
            var settings = container.GetInstance<MILEZO.MOB.Plugins.Main.Core.Welcome.InitialSettingsController>();
            var form = Wait(settings.GetData()).Data;
            // The address is set as the form's "serverurl" property and saved without a dirty
            // flag.
            form.GetProperty("serverurl").Value = serverUrl;
            Wait(settings.SetData(form));
        }

        /// <summary>Answers "supported" or "refused" for each server, as the welcome screen's version check finds it.</summary>
        public static string[] CheckVersion(string folder, string[] serverUrls)
        {
            // The app starts on the first address, and each loop pass sets its own address before
            // the version check, so the first address is saved twice.
            return OnApp(folder, serverUrls[0], app => serverUrls.Select(url =>
            {
                SetServer(app.Container, url);
                var result = Wait(app.Container.GetInstance<MILEZO.MOB.Plugins.Main.Core.Welcome.WelcomeController>().GetClientVersion());
                // An error result is turned into text, so a failing check shows up in the compared
                // array and does not throw.
                return result.HasError ? result.ToString() : result.Data.IsSupportedVersion ? "supported" : "refused";
            }).ToArray());
        }

        /// <summary>Answers "sent" or the error message for each address, as the forgot password screen gets it.</summary>
        public static string[] ForgotPassword(string folder, string serverUrl, string[] emails)
        {
            return OnApp(folder, serverUrl, app => emails.Select(email =>
            {
                var result = Wait(app.Container.GetInstance<MILEZO.MOB.Plugins.Main.Core.Users.ForgotPassword.ForgotPasswordController>().ForgotPassword(email));
                return result.HasError ? result.ErrData.Message : "sent";
            }).ToArray());
        }

        /// <summary>
        /// Signs in, sends a support e-mail from the about screen's form and signs out from the
        /// profile; answers the e-mail's result, the connection state, the access token, the
        /// server address and the users left stored.
        /// </summary>
        public static string[] SupportEmailAndSignOut(string folder, string serverUrl, string email, string password)
        {
            return OnApp(folder, serverUrl, app =>
            {
                var container = app.Container;
                var connection = container.GetInstance<MILEZO.MOB.Core.Connection.ConnectionManager>();
                // Signing in waits up to a minute for the online state, and only when the sign-in
                // succeeds.
                MilezoEventArgs signIn = app.SignInAndWaitUntilOnline(email, password);
                // A failed sign-in returns just its error text, so the test's five-item comparison
                // fails and shows it.
                if (signIn.HasError) return new[] { signIn.ToString() };

                var support = container.GetInstance<MILEZO.MOB.Plugins.Main.Core.Email.EmailController>();
                var form = Wait(support.GetData()).Data;
                // Bug is sent as the support type, and it reaches the server as type=1 in the
                // recorded mail line.
                form.Model.SupportType = (int)SupportType.Bug;
                form.GetProperty("description").Value = "Feed line jams";
                MilezoEventArgs sent = Wait(support.SetData(form));

                MilezoEventArgs signOut = Wait(container.GetInstance<UserProfileController>().SignOut());
                // The state is polled until it reaches Idle, so the token and the stored users are
                // read after signing out has taken effect.
                InProcessApp.WaitUntil(() => connection.State.Name == MILEZO.MOB.Core.Connection.ConnectionStateType.Idle, "the idle state");
                var settings = container.GetInstance<ApplicationSettings>();
                // Users are counted in the merged database through a readable unit of work.
                using (DatabaseUnitOfWork uow = container.GetInstance<IDatabaseService>().CreateReadable())
                {
                    return new[]
                    {
                        sent.HasError ? sent.ToString() : "sent", signOut.HasError ? signOut.ToString() : connection.State.Name.ToString(),
                        settings.AccessToken, settings.ServerUrl, uow.MergedDb.Connection.Table<User>().Count().ToString()
                    };
                }
            });
        }
    }
}
