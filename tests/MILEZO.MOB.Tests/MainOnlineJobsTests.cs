/*
 * Tests the Main plugin's account, farm and organisation jobs against a running farm server, where
 * each test seeds the server over HTTP, runs one MainOnlineApp method by name through Run, and
 * compares the string answers it returns. The MainOnlineApp methods each sign in inside OnApp,
 * fetch controllers from the app's container, drive them as the screens would and reduce what they
 * see to strings. SignIn and Ok fail early with the app's own result, and Uploaded blocks until no
 * queued change is pending. Deletions made on the server are followed by a sync from the left
 * menu. Listeners on the data-changed notifier take the phone's state only once a delete has been
 * handled.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using MILEZO.MOB.Data.Farms;
using MILEZO.MOB.Data.Integrity;
using MILEZO.MOB.Data.Locations;
using MILEZO.MOB.Data.Settings;
using MILEZO.MOB.Data.Silos.SiloLocations;
using MILEZO.MOB.Data.Sync.Model;
using MILEZO.MOB.Data.Sync.Model.Table;
using MILEZO.MOB.Data.Users;
using MILEZO.MOB.Plugins.Main.Core;
using MILEZO.MOB.Plugins.Main.Core.Farms.Reselect;
using MILEZO.MOB.Plugins.Main.Core.Farms.Selection;
using MILEZO.MOB.Plugins.Main.Core.Menu;
using MILEZO.MOB.Plugins.Main.Core.Organizations.Details;
using MILEZO.MOB.Plugins.Main.Core.Organizations.Selection;
using MILEZO.MOB.Plugins.Main.Core.Setup.Houses;
using MILEZO.MOB.Plugins.Main.Core.Setup.Silos;
using MILEZO.MOB.Plugins.Main.Core.Setup.Wizard;
using MILEZO.MOB.Plugins.Main.Core.Users.ChangeEmail;
using MILEZO.MOB.Plugins.Main.Core.Users.ChangePassword;
using MILEZO.MOB.Plugins.Main.Core.Users.CreateAccount;
using MOB.Common.DB;
using Newtonsoft.Json.Linq;
using Xunit;
using static MILEZO.MOB.Tests.ServerRequests;

namespace MILEZO.MOB.Tests
{
    /// <summary>
    /// The Main plugin's account, farm and organisation jobs against the farm server stand-in;
    /// what the server must hold first is put there by HTTP, as a second user or the web portal would.
    /// </summary>
    public partial class MainOnlineJobsTests
    {
        /// <summary>The server's farms (those not deleted) of the seeded account's organisations, by name.</summary>
        static Dictionary<string, string> LiveFarms(HttpClient http, string token)
        {
            // A farm counts as live when isDeleted is false, null or absent, because the cast
            // gives null and `?? false` turns it into false. The dictionary is keyed by name, so
            // two live farms sharing a name would make ToDictionary throw.
            return Send(http, HttpMethod.Get, "farms", token)["items"].Where(f => !((bool?)f["isDeleted"] ?? false))
                .ToDictionary(f => (string)f["name"], f => (string)f["id"]);
        }

        /// <summary>
        /// Posts a password grant as form fields and reads access_token from the reply. If the
        /// field is missing, the JToken cast yields null rather than throwing, which is what the
        /// NotNull check after the e-mail change relies on.
        /// </summary>
        static string Token(HttpClient http, string email, string password)
        {
            return (string)Send(http, HttpMethod.Post, "oauth2/token", null, new FormUrlEncodedContent(new Dictionary<string, string>
            {
                ["grant_type"] = "password", ["username"] = email, ["password"] = password, ["client_id"] = "test"
            }))["access_token"];
        }

        /// <summary>
        /// The app answers the farm id, house id, silo id and upload errors, in that order; the
        /// server must then hold exactly that farm, one location, one silo and one link between
        /// them.
        /// </summary>
        [Fact]
        public void FarmSetUpThroughTheWizardWithAHouseAndASiloReachesTheServer()
        {
            using (var server = new RunningServer())
            using (var http = new HttpClient { BaseAddress = new Uri(server.Url) })
            {
                var answers = (string[])Run(nameof(MainOnlineApp.SetUpFarm), server.Url, server.Email, server.Password);

                string token = AccessToken(http, server);
                // Both checks in one tuple: the upload left nothing behind, and the live farm
                // named FarmOne carries the id the phone gave it.
                Assert.Equal(("", answers[0]), (answers[3], LiveFarms(http, token)["FarmOne"]));
                // Single throws unless the server holds exactly one location for the farm, so a
                // duplicated upload fails here as well.
                Assert.Equal(answers[1], (string)Send(http, HttpMethod.Get, "locations?farmId=" + answers[0], token)["items"].Single()["id"]);
                Assert.Equal(answers[2], (string)Send(http, HttpMethod.Get, "silos?farmId=" + answers[0], token)["items"].Single()["id"]);
                JToken link = Send(http, HttpMethod.Get, "silolocations?farmId=" + answers[0], token)["items"].Single();
                // The silo-location link must join the phone's silo to the phone's house, not
                // merely exist.
                Assert.Equal((answers[2], answers[1]), ((string)link["siloId"], (string)link["locationId"]));
            }
        }

        [Fact]
        public void OtherOrganisationAndThenAnotherOfItsFarmsAreChosen()
        {
            using (var server = new RunningServer())
            using (var http = new HttpClient { BaseAddress = new Uri(server.Url) })
            {
                // A second user's organisation with two farms, to which the farmer is invited.
                NewFarm(http, AccessToken(http, server), "FarmOne");
                // Registers a second account with its own organisation; no token is passed, as for
                // a new sign-up.
                Send(http, HttpMethod.Post, "users", null, Json(new JObject
                {
                    ["email"] = "owner2@example.test", ["password"] = "Own3r!Second#2026", ["organizationName"] = "Second Organisation"
                }));
                string owner = Token(http, "owner2@example.test", "Own3r!Second#2026");
                string farmTwo = NewFarm(http, owner, "FarmTwo"), farmThree = NewFarm(http, owner, "FarmThree");
                string organization = (string)Send(http, HttpMethod.Get, "organizations", owner)["items"][0]["id"];
                // Adds the seeded account's e-mail to the second organisation as a member;
                // userType and status are sent as 1.
                Send(http, HttpMethod.Post, "organizations/users", owner, Json(new JObject
                {
                    ["organizationId"] = organization, ["email"] = server.Email, ["userType"] = 1, ["status"] = 1
                }));

                // Run is given the method's name, the server's address and the remaining
                // arguments; its answer is cast to the string array that SwitchOrganisationAndFarm
                // returns.
                var answers = (string[])Run(nameof(MainOnlineApp.SwitchOrganisationAndFarm), server.Url, server.Email, server.Password, "Second Organisation", "FarmTwo", "FarmThree");

                // Expected: both organisations sorted; the second organisation's two farms; the
                // organisation and farm selected after the first choice; the same two farms
                // offered by the farm selection, since FarmOne belongs to the other organisation;
                // and FarmThree's id as the last selection.
                Assert.Equal(new[] { "Farm Organisation, Second Organisation", "FarmThree, FarmTwo", organization, farmTwo, "FarmThree, FarmTwo", farmThree }, answers);
            }
        }

        [Fact]
        public void FarmSwitchedInTheLeftMenuWithoutTheServerReportsTheFailedLoad()
        {
            using (var server = new RunningServer())
            using (var http = new HttpClient { BaseAddress = new Uri(server.Url) })
            {
                string token = AccessToken(http, server);
                string farmOne = NewFarm(http, token, "FarmOne");
                string farmTwo = NewFarm(http, token, "FarmTwo");

                // farmTwo is picked while the server is reachable and farmOne after the app is
                // pointed at a dead address, so the answers must read loaded, then failed.
                var answers = (string[])Run(nameof(MainOnlineApp.SwitchFarmInTheLeftMenu), server.Url, server.Email, server.Password, farmTwo, farmOne);

                Assert.Equal(new[] { "loaded", "failed" }, answers);
            }
        }

        [Fact]
        public void FarmRemovedInTheFarmSelectionIsDeletedOnTheServer()
        {
            using (var server = new RunningServer())
            using (var http = new HttpClient { BaseAddress = new Uri(server.Url) })
            {
                string token = AccessToken(http, server);
                NewFarm(http, token, "FarmOne");
                string farmTwo = NewFarm(http, token, "FarmTwo");

                // Removes FarmTwo by id; the phone must then offer only FarmOne and leave no
                // queued change behind.
                var answers = (string[])Run(nameof(MainOnlineApp.RemoveFarm), server.Url, server.Email, server.Password, farmTwo);

                Assert.Equal(new[] { "FarmOne", "" }, answers);
                // The server must also have marked FarmTwo deleted or dropped it, leaving FarmOne
                // as the only live farm.
                Assert.Equal(new[] { "FarmOne" }, LiveFarms(http, token).Keys);
            }
        }

        [Fact]
        public void FarmDeletedOnTheServerWhileSelectedLeavesTheOthersToPickFrom()
        {
            using (var server = new RunningServer())
            using (var http = new HttpClient { BaseAddress = new Uri(server.Url) })
            {
                string token = AccessToken(http, server);
                string farmOne = NewFarm(http, token, "FarmOne");
                string farmTwo = NewFarm(http, token, "FarmTwo");

                // The DELETE URL is built by appending to server.Url, which therefore ends in a
                // slash. FarmOne, created first, is expected to be the farm selected right after
                // sign-in.
                var answers = (string[])Run(nameof(MainOnlineApp.ReselectFarm), server.Url, server.Email, server.Password, server.Url + "farms/" + farmOne);

                // Expected: FarmOne selected before the deletion, a reselect screen of kind
                // SwitchFarm, FarmTwo as its only farm, and FarmTwo selected afterwards.
                Assert.Equal(new[] { farmOne, "SwitchFarm", "FarmTwo", farmTwo }, answers);
            }
        }

        [Fact]
        public void OrganisationDeletedOnTheServerTakesItsFarmsOffThePhone()
        {
            using (var server = new RunningServer())
            using (var http = new HttpClient { BaseAddress = new Uri(server.Url) })
            {
                string token = AccessToken(http, server);
                NewFarm(http, token, "FarmOne");
                string organization = (string)Send(http, HttpMethod.Get, "organizations", token)["items"].Single()["id"];

                // Deleting the account's only organisation must leave the phone with no farms, so
                // the second answer is empty.
                var answers = (string[])Run(nameof(MainOnlineApp.DeleteOrganisation), server.Url, server.Email, server.Password, server.Url + "organizations/" + organization);

                Assert.Equal(new[] { "FarmOne", "" }, answers);
            }
        }

        /// <summary>
        /// With a house right on House 1 the phone keeps that house once the all-houses right is
        /// deleted; without one it keeps none.
        /// </summary>
        [Theory]
        [InlineData(true, "House 1")]
        [InlineData(false, "")]
        public void AllHousesRightNarrowedOrDeletedOnTheServerLeavesTheGrantedHousesOnThePhone(bool keepHouseOne, string housesLeft)
        {
            using (var server = new RunningServer())
            using (var http = new HttpClient { BaseAddress = new Uri(server.Url) })
            {
                string token = AccessToken(http, server);
                string farm = NewFarm(http, token, "FarmOne");
                // The index from Select gives the two houses priorities 1 and 2, both parented to
                // the farm.
                string[] houses = new[] { "House 1", "House 2" }.Select((name, i) => (string)Send(http, HttpMethod.Post, "locations", token, Json(new JObject
                {
                    ["id"] = Guid.NewGuid().ToString(), ["farmId"] = farm, ["name"] = name, ["parentId"] = farm, ["priority"] = i + 1, ["locationType"] = 0, ["productionType"] = 1
                }))["id"]).ToArray();
                // Single assumes the account is the only member of its organisation; the rights
                // below are granted to that membership.
                string member = (string)Send(http, HttpMethod.Get, "organizations/users", token)["items"].Single()["id"];
                string allHouses = (string)Send(http, HttpMethod.Post, "accessrights", token, Json(new JObject { ["accessType"] = 4, ["orgUserId"] = member, ["contextId"] = farm }))["id"];
                // The house right is passed as a JSON string because Run's arguments are strings;
                // an empty string tells NarrowHouseAccess to skip the POST.
                string oneHouse = keepHouseOne ? new JObject { ["accessType"] = 5, ["orgUserId"] = member, ["contextId"] = houses[0] }.ToString() : "";

                var answers = (string[])Run(nameof(MainOnlineApp.NarrowHouseAccess), server.Url, server.Email, server.Password, server.Url + "accessrights", oneHouse, server.Url + "accessrights/" + allHouses);

                Assert.Equal(new[] { "House 1, House 2", housesLeft }, answers);
            }
        }

        [Fact]
        public void AccountCreatedOnTheWelcomeScreenGetsItsOrganisationAndAConfirmationMail()
        {
            using (var server = new RunningServer())
            using (var http = new HttpClient { BaseAddress = new Uri(server.Url) })
            {
                // Account creation runs without signing in; the answer is "created" or the error's
                // text.
                Assert.Equal("created", Run(nameof(MainOnlineApp.CreateAccount), server.Url, "new@example.test", "Str0ng!Passw0rd#2026", "NewOrg"));

                string token = Token(http, "new@example.test", "Str0ng!Passw0rd#2026");
                Assert.Equal("NewOrg", (string)Send(http, HttpMethod.Get, "organizations", token)["items"].Single()["name"]);
                // The server writes a line beginning with MAIL confirm and the address; exactly
                // one such line must exist for the new account.
                Assert.StartsWith("MAIL confirm new@example.test ", server.Lines("MAIL confirm").Single());
            }
        }

        [Fact]
        public void OwnPasswordAndThenOwnEmailAreChangedOnTheServerAndEachSignsOut()
        {
            using (var server = new RunningServer())
            using (var http = new HttpClient { BaseAddress = new Uri(server.Url) })
            {
                var answers = (string[])Run(nameof(MainOnlineApp.ChangePasswordAndEmail), server.Url, server.Email, server.Password, "N3w!Secret#Pass2027", "renamed@example.test");

                // Each answer is an error followed by the access token, so an empty string means
                // the change succeeded and signed the app out; the third answer is empty only when
                // no user rows are stored.
                Assert.Equal(new[] { "", "", "" }, answers);
                // The server must accept the new e-mail with the new password.
                Assert.NotNull(Token(http, "renamed@example.test", "N3w!Secret#Pass2027"));
            }
        }

        [Fact]
        public void OrganisationDetailsChangedOnThePhoneReachTheServer()
        {
            using (var server = new RunningServer())
            using (var http = new HttpClient { BaseAddress = new Uri(server.Url) })
            {
                string token = AccessToken(http, server);
                NewFarm(http, token, "FarmOne");

                Assert.Equal("", Run(nameof(MainOnlineApp.ChangeOrganisationDetails), server.Url, server.Email, server.Password, "Mill Road 5"));

                JToken organization = Send(http, HttpMethod.Get, "organizations", token)["items"].Single();
                // Only the street changes; the organisation keeps its name.
                Assert.Equal(("Farm Organisation", "Mill Road 5"), ((string)organization["name"], (string)organization["street"]));
            }
        }

        [Fact]
        public void RefreshedPushTokenIsRegisteredOnTheServer()
        {
            using (var server = new RunningServer())
            {
                // Passes once the app logs the server's acceptance of the refreshed push token.
                Assert.Equal("registered", Run(nameof(MainOnlineApp.RefreshPushToken), server.Url, server.Email, server.Password));
            }
        }
    }

    public static partial class MainOnlineApp
    {
        /// <summary>Signs in; fails with the sign-in's error.</summary>
        static void SignIn(InProcessApp app, string email, string password)
        {
            // Waits until the app is online, not just signed in; the thrown message carries the
            // result's text.
            MilezoEventArgs signIn = app.SignInAndWaitUntilOnline(email, password);
            if (signIn.HasError) throw new InvalidOperationException("Sign-in failed: " + signIn);
        }

        /// <summary>Waits until the sync service has sent every queued change; answers the errors of those it could not.</summary>
        static string Uploaded(InProcessApp app)
        {
            // Each call to Queued opens a fresh readable unit of work, so every poll sees the
            // change table as it is now.
            IDatabaseService db = app.Container.GetInstance<IDatabaseService>();
            List<MasterChangeInfo> Queued()
            {
                using (DatabaseUnitOfWork uow = db.CreateReadable()) return uow.Db.Connection.Table<MasterChangeInfo>().ToList();
            }
            // All over an empty table is true, so an app with nothing queued passes at once.
            InProcessApp.WaitUntil(() => Queued().All(c => c.Status != (int)ChangesStatus.Pending), "the upload");
            // Every row still in the table contributes "resource: message", not only the failed
            // ones, so an empty answer means the table holds no rows once nothing is pending.
            return string.Join("; ", Queued().Select(c => c.ResourceType + ": " + c.ErrorMessage));
        }

        /// <summary>The result, when it is the success that the screens act on; else fails with it.</summary>
        static T Ok<T>(System.Threading.Tasks.Task<T> task) where T : MilezoEventArgs
        {
            // Wait blocks on the task; any result that is not a success, including an error
            // reported without an exception, stops the job with its State.
            T result = Wait(task);
            if (!result.IsSuccess) throw new InvalidOperationException(result.State + ": " + result);
            return result;
        }

        /// <summary>
        /// The farm setup wizard of a signed-in user without a farm: the farm page, a house and a
        /// silo linked to it added in wizard mode, then the wizard's tick; answers the farm's,
        /// house's and silo's ids and the upload's errors.
        /// </summary>
        public static string[] SetUpFarm(string folder, string serverUrl, string email, string password)
        {
            // The wizard's data collects the farm, houses and silos in memory until SetupFarm
            // stores them; the house and silo controllers write into it because their WizardData
            // is set first.
            return OnApp(folder, serverUrl, app =>
            {
                SignIn(app, email, password);
                var wizard = app.Container.GetInstance<FarmWizardController>();
                FarmWizardData data = Ok(wizard.GetWizardData()).Data;
                data.FarmData.GetProperty("name").Value = "FarmOne";

                var house = app.Container.GetInstance<HouseAddController>();
                house.WizardData = data;
                // The house form is saved with its defaults, which adds exactly one location to
                // the wizard's data.
                Ok(house.SetData(Ok(house.GetData()).Data));

                var silo = app.Container.GetInstance<SiloAddController>();
                silo.WizardData = data;
                SiloEditData siloForm = Ok(silo.GetData()).Data;
                siloForm.SiloModelData.GetProperty("capacity").Value = "12000";
                // The link needs the silo's id from its form and the single house just added; a
                // second house would make Single throw.
                siloForm.SiloLocations.Add(new SiloLocation { SiloId = siloForm.SiloModelData.Model.Id, LocationId = data.Locations.Single().Id });
                Ok(silo.SetData(siloForm));

                // Only the tick commits the wizard, after which its changes are queued and
                // Uploaded waits for them.
                Ok(wizard.SetupFarm(data));
                return new[] { data.FarmData.Model.Id, data.Locations.Single().Id, data.Silos.Single().Id, Uploaded(app) };
            });
        }

        /// <summary>
        /// Chooses the organisation and its first farm on the organisation selection screens, then the
        /// second farm on the farm selection screen; answers the organisations, the organisation's
        /// farms, the selected organisation and farm, the farms offered then and the farm selected last.
        /// </summary>
        public static string[] SwitchOrganisationAndFarm(string folder, string serverUrl, string email, string password, string organizationName, string firstFarm, string secondFarm)
        {
            // The organisation list and the organisation's farms come from the server, not the
            // phone's database, because the signed-in account has not selected that organisation
            // yet.
            return OnApp(folder, serverUrl, app =>
            {
                SignIn(app, email, password);
                var settings = app.Container.GetInstance<ApplicationSettings>();
                var organizations = Ok(app.Container.GetInstance<OrganizationSelectionController>().GetOrganizationInfoFromServer()).Data.OrganizationList.Objs;
                string organizationId = organizations.Single(o => o.Name == organizationName).Id;

                var farmsOfOrganization = app.Container.GetInstance<OrganizationSelectionFarmController>();
                var farms = Ok(farmsOfOrganization.GetFarmInfoFromServer(organizationId)).Data.Objs;
                Ok(farmsOfOrganization.SetSelectedFarm(farms.Single(f => f.Name == firstFarm).Id));
                // Copied into an array at once because the settings object keeps changing; the
                // later farm selection overwrites SelectedFarm.
                string[] selected = { settings.SelectedOrganization, settings.SelectedFarm };

                var selection = app.Container.GetInstance<FarmSelectionController>();
                // Each row of FarmData holds the farm in its first cell's Obj.
                var offered = Ok(selection.GetFarm()).Data.FarmData.Select(p => p[0].Obj).ToList();
                Ok(selection.SetSelectedFarm(offered.Single(f => f.Name == secondFarm).Id));

                return new[]
                {
                    string.Join(", ", organizations.Select(o => o.Name).OrderBy(n => n)), string.Join(", ", farms.Select(f => f.Name).OrderBy(n => n)),
                    selected[0], selected[1], string.Join(", ", offered.Select(f => f.Name).OrderBy(n => n)), settings.SelectedFarm
                };
            });
        }

        /// <summary>
        /// Picks a farm in the left menu's farm list, then the other one with the server out of reach
        /// (an address nothing listens on); answers for each switch "loaded" or "failed".
        /// </summary>
        public static string[] SwitchFarmInTheLeftMenu(string folder, string serverUrl, string email, string password, string farm, string otherFarm)
        {
            // The first switch goes to the real server; the second runs after the server address
            // is changed, so only its load can fail.
            return OnApp(folder, serverUrl, app =>
            {
                SignIn(app, email, password);
                var farmList = app.Container.GetInstance<FarmSelectionViewController>();
                MilezoEventArgs reached = Wait(farmList.SetSelectedFarm(farm));
                // Port 1 on the loopback address is used as an address where nothing listens.
                app.Container.GetInstance<ApplicationSettings>().ServerUrl = "http://127.0.0.1:1/";
                MilezoEventArgs unreached = Wait(farmList.SetSelectedFarm(otherFarm));
                // Only HasError decides the answer; any other state counts as loaded.
                return new[] { reached, unreached }.Select(r => r.HasError ? "failed" : "loaded").ToArray();
            });
        }

        /// <summary>
        /// Removes the farm on the farm selection's edit screen and saves; answers the farms still
        /// offered and the upload's errors.
        /// </summary>
        public static string[] RemoveFarm(string folder, string serverUrl, string email, string password, string farmId)
        {
            return OnApp(folder, serverUrl, app =>
            {
                SignIn(app, email, password);
                var selection = app.Container.GetInstance<FarmSelectionController>();
                // SaveFarmData takes the current farm data together with the ids to remove, here
                // the single farm given.
                Ok(selection.SaveFarmData(Ok(selection.GetFarm()).Data, new List<string> { farmId }));
                // Names are joined in the order the controller lists them, unsorted, which is fine
                // for the single farm expected.
                string offered = string.Join(", ", Ok(selection.GetFarm()).Data.FarmData.Select(p => p[0].Obj.Name));
                return new[] { offered, Uploaded(app) };
            });
        }

        /// <summary>
        /// With the selected farm deleted on the server (the DELETE request given), syncs from the
        /// left menu and picks a farm on the reselect screen; answers the farm selected before, the
        /// reselect screen's kind, its farms and the farm selected after.
        /// </summary>
        public static string[] ReselectFarm(string folder, string serverUrl, string email, string password, string deleteRequest)
        {
            // The farm selected straight after sign-in is kept as before, then deleted on the
            // server.
            return OnApp(folder, serverUrl, app =>
            {
                SignIn(app, email, password);
                var settings = app.Container.GetInstance<ApplicationSettings>();
                string before = settings.SelectedFarm;
                DeleteOnServerAndSync(app, deleteRequest);
                var reselect = app.Container.GetInstance<FarmReselectController>();
                FarmReselectData data = null;
                // Polls the reselect data until it excludes the deleted farm; `== true` turns a
                // null list into false, so waiting goes on while Datas is still null. The last
                // data read is kept in data for the lines below.
                InProcessApp.WaitUntil(() => (data = Ok(reselect.GetData()).Data).Datas?.All(d => d.Obj.Id != before) == true, "the deletion to reach the phone");
                // Single requires exactly one farm to be left to pick from.
                Ok(reselect.SetSelectedFarm(data.Datas.Single().Obj.Id));
                return new[] { before, data.Type.ToString(), data.Datas.Single().Obj.Name, settings.SelectedFarm };
            });
        }

        /// <summary>
        /// With the organisation deleted on the server (the DELETE request given), syncs from the left
        /// menu; answers the farms stored before and those left once the phone has handled the deletion.
        /// </summary>
        public static string[] DeleteOrganisation(string folder, string serverUrl, string email, string password, string deleteRequest)
        {
            return OnApp(folder, serverUrl, app =>
            {
                SignIn(app, email, password);
                var farms = app.Container.GetInstance<FarmManager>();
                IDatabaseService db = app.Container.GetInstance<IDatabaseService>();
                string Farms()
                {
                    // Reads through FarmManager on a fresh readable unit of work, so before and
                    // after each reflect the stored farms at that moment.
                    using (DatabaseUnitOfWork uow = db.CreateReadable()) return string.Join(", ", farms.GetAllQuery(uow).Select(f => f.Name));
                }
                string before = Farms(), after = null;
                // Registered after the app's own listeners, so it hears the deletion once they have handled it.
                var deleted = new Listener(e => { if (e.Datas.Any(d => d.ChangeType == ChangesSubType.Delete)) after = Farms(); });
                // Listens on the organisations resource; only an event carrying a Delete change
                // sets after, so other updates during the sync are ignored.
                app.Container.GetInstance<IDataChangedNotifier>().RegisterDataUpdateListener("organizations", deleted);
                DeleteOnServerAndSync(app, deleteRequest);
                InProcessApp.WaitUntil(() => after != null, "the deletion to reach the phone");
                // Keeps the listener reachable until the wait is over, so it cannot be collected
                // while the deletion is awaited.
                GC.KeepAlive(deleted);
                return new[] { before, after };
            });
        }

        /// <summary>
        /// With a house right created on the server (the POST request and its body, none when empty) and
        /// the farm's all-houses right deleted (the DELETE request), syncs from the left menu; answers the
        /// houses the screens show before and those left once the phone has handled the changed rights.
        /// </summary>
        public static string[] NarrowHouseAccess(string folder, string serverUrl, string email, string password, string postRequest, string body, string deleteRequest)
        {
            return OnApp(folder, serverUrl, app =>
            {
                SignIn(app, email, password);
                IDatabaseService db = app.Container.GetInstance<IDatabaseService>();
                string Houses()
                {
                    // Reads locations from the merged database and sorts their names, so before
                    // and after compare as fixed strings.
                    using (DatabaseUnitOfWork uow = db.CreateReadable()) return string.Join(", ", uow.MergedDb.Connection.Table<Location>().ToList().Select(l => l.Name).OrderBy(n => n));
                }
                string before = Houses(), after = null;
                // Registered after the app's own listeners, so it hears the changed rights once they have handled them.
                var changed = new Listener(e => { if (e.Datas.Any(d => d.ChangeType == ChangesSubType.Delete)) after = Houses(); });
                // The listener is attached to access rights, and only a delete among them takes
                // the after reading.
                app.Container.GetInstance<IDataChangedNotifier>().RegisterDataUpdateListener("accessrights", changed);
                if (body != "")
                {
                    // Posts the house right with the signed-in app's own token, so it is granted
                    // before the all-houses right goes.
                    using (var http = new HttpClient()) Send(http, HttpMethod.Post, postRequest, app.Container.GetInstance<ApplicationSettings>().AccessToken, Json(JObject.Parse(body)));
                }
                // The all-houses right is deleted last, so the phone sees the narrowed rights in
                // the same sync.
                DeleteOnServerAndSync(app, deleteRequest);
                InProcessApp.WaitUntil(() => after != null, "the changed rights to reach the phone");
                GC.KeepAlive(changed);
                return new[] { before, after };
            });
        }

        /// <summary>Sends the DELETE request as the signed-in user, then syncs from the left menu.</summary>
        static void DeleteOnServerAndSync(InProcessApp app, string deleteRequest)
        {
            using (var http = new HttpClient())
            {
                var request = new HttpRequestMessage(HttpMethod.Delete, deleteRequest);
                request.Headers.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("bearer", app.Container.GetInstance<ApplicationSettings>().AccessToken);
                // Send is synchronous; EnsureSuccessStatusCode throws on any non-success status,
                // so a refused delete stops the job before the sync.
                http.Send(request).EnsureSuccessStatusCode();
            }

            // Starts the same sync as the left menu's button; callers poll for its effect rather
            // than relying on this call to finish it.
            app.Container.GetInstance<LeftMenuController>().StartSyncNow();
        }

        /// <summary>
        /// Adapts a delegate to IDataChangedListener so a job can register a lambda with the
        /// notifier.
        /// </summary>
        sealed class Listener : IDataChangedListener
        {
            readonly Action<DataChangedEventArgs> mOnChanged;
            public Listener(Action<DataChangedEventArgs> onChanged) => mOnChanged = onChanged;
            public void OnDataChanged(DataChangedEventArgs e) => mOnChanged(e);
        }

        /// <summary>Creates the account on the create account screens' controller; answers "created" or the error.</summary>
        public static string CreateAccount(string folder, string serverUrl, string email, string password, string organizationName)
        {
            // OnApp answers a string array, hence the single-element array and the [0] that unwrap
            // it.
            return OnApp(folder, serverUrl, app =>
            {
                // No sign-in first: the create account screens are used before any account exists.
                var created = Wait(app.Container.GetInstance<CreateAccountController>().CreateAccount(new AddUserData { OrganizationName = organizationName, Email = email, Password = password }));
                return new[] { created.HasError ? created.ToString() : "created" };
            })[0];
        }

        /// <summary>
        /// Changes the password on its screens' controller, signs in with the new one and changes the
        /// e-mail; answers, for each change, its error and the access token left, then the stored users.
        /// </summary>
        public static string[] ChangePasswordAndEmail(string folder, string serverUrl, string email, string password, string newPassword, string newEmail)
        {
            return OnApp(folder, serverUrl, app =>
            {
                var settings = app.Container.GetInstance<ApplicationSettings>();
                SignIn(app, email, password);
                var changed = Wait(app.Container.GetInstance<ChangePasswordController>().ChangePassword(password, newPassword));
                // Error text followed by the access token left after the change; an empty string
                // shows the change succeeded and signed the app out.
                string afterPassword = (changed.HasError ? changed.ToString() : "") + settings.AccessToken;

                // Signs in again with the new password; the old one would no longer be accepted.
                SignIn(app, email, newPassword);
                // The e-mail change needs the current password, which is now the new one.
                changed = Wait(app.Container.GetInstance<ChangeEmailController>().ChangeEmail(newEmail, newPassword));
                string afterEmail = (changed.HasError ? changed.ToString() : "") + settings.AccessToken;
                using (DatabaseUnitOfWork uow = app.Container.GetInstance<IDatabaseService>().CreateReadable())
                {
                    // Counts users in the merged database; any stored user row yields "users
                    // left".
                    return new[] { afterPassword, afterEmail, uow.MergedDb.Connection.Table<User>().Count() == 0 ? "" : "users left" };
                }
            });
        }

        /// <summary>Sets the street on the organisation details screen's controller; answers the upload's errors.</summary>
        public static string ChangeOrganisationDetails(string folder, string serverUrl, string email, string password, string street)
        {
            return OnApp(folder, serverUrl, app =>
            {
                SignIn(app, email, password);
                var details = app.Container.GetInstance<OrganizationDetailsController>();
                var form = Ok(details.GetData()).Data;
                form.GetProperty("street").Value = street;
                // Marks street as changed on the form before it is saved.
                form.SetDirty("street");
                // Saving queues the organisation change that Uploaded then waits for.
                Ok(details.SetData(form));
                return new[] { Uploaded(app) };
            })[0];
        }

        /// <summary>
        /// Has the Firebase stand-in issue a new token to the signed-in app; answers "registered" once
        /// the app reports the server's acceptance of it.
        /// </summary>
        public static string RefreshPushToken(string folder, string serverUrl, string email, string password)
        {
            return OnApp(folder, serverUrl, app =>
            {
                SignIn(app, email, password);
                var log = new StringWriter();
                TextWriter error = Console.Error;
                // Standard error is redirected into a synchronized writer so that log lines
                // written from other threads are collected without interleaving.
                Console.SetError(TextWriter.Synchronized(log));
                try
                {
                    // Has the push channel issue a new token, which the app is expected to
                    // register with the server.
                    Firebase.Messaging.PushChannel.RefreshToken();
                    // Success is recognised only by the app's log message, so the wait depends on
                    // that exact text.
                    InProcessApp.WaitUntil(() => log.ToString().Contains("Notification register successful."), "the registration");
                }
                finally
                {
                    // Restores the original standard error even when the wait times out or throws.
                    Console.SetError(error);
                }
                return new[] { "registered" };
            })[0];
        }
    }
}
