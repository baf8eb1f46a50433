/*
 * Drives the app through whole user flows, one fresh app per test. Each step sends a command to
 * the app with Do, then waits with WaitFor for text on the screen before the next step. The
 * assertions check the screen text that WaitFor returns. Tests that need account data first create
 * it on the server over HTTP with the ServerRequests helpers, so the data is there before the app
 * signs in. SignIn is shared by those tests: from the welcome screen it sets the server address
 * and submits the credentials.
 */
using System;
using System.IO;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using Xunit;
using static MILEZO.MOB.Tests.ServerRequests;

namespace MILEZO.MOB.Tests
{
    /// <summary>
    /// The jobs as a user does them, from the app's start on its host program.
    /// </summary>
    public class AppJobsTests
    {
        [Fact]
        public void StartShowsTheWelcomeScreenToSomeoneNotSignedIn()
        {
            using (var app = new RunningApp())
            {
                // WaitFor returns the screen text that matched, so the asserts below check exactly
                // the welcome screen that appeared.
                string screen = app.WaitFor("== WelcomeActivity");

                Assert.Contains("welcome_btn_signin", screen);
                Assert.Contains("\"TRY DEMO\"", screen);
                // The local database file must already exist at first start, with nobody signed
                // in.
                Assert.True(File.Exists(Path.Combine(app.DataFolder, "files", "local_3.db")));
            }
        }

        [Fact]
        public void TryDemoShowsTheDemoFarmsHouses()
        {
            using (var app = new RunningApp())
            {
                app.WaitFor("== WelcomeActivity");
                app.Do("click welcome_lbl_trydemo");

                app.WaitFor("== HousesActivity");
                // The wait is on the last house's name. The returned screen must also list the
                // first house.
                Assert.Contains("House 1 (Broiler)", app.WaitFor("House 4 (Layer)"));
            }
        }

        [Fact]
        public void ExitDemoFromTheLeftMenuReturnsToWelcomeAndEmptiesTheDemoFarm()
        {
            using (var app = new RunningApp())
            {
                app.WaitFor("== WelcomeActivity");
                app.Do("click welcome_lbl_trydemo");
                app.WaitFor("House 4 (Layer)");
                // "home" opens the left menu, and the wait confirms the Exit Demo row is shown
                // before it is clicked.
                app.Do("home");
                app.WaitFor("\"Exit Demo\"");
                app.Do("click text=Exit Demo");
                app.WaitFor("Do you want to exit the demo?");
                // button1 is the dialog's positive button, so this confirms the exit.
                app.Do("click button1");

                app.WaitFor("== WelcomeActivity");
                // The database is read directly after the exit: an empty Location table shows the
                // demo farm's data was removed, not only hidden.
                using (var db = new SQLite.SQLiteConnection(Path.Combine(app.DataFolder, "files", "local_3.db")))
                {
                    Assert.Equal(0, db.ExecuteScalar<int>("select count(*) from Location"));
                }
            }
        }

        [Fact]
        public void SignInAgainstTheServerSetInTheInitialSettings()
        {
            using (var server = new RunningServer())
            using (var app = new RunningApp())
            {
                // The settings icon shows once the logo is tapped ten times.
                Assert.DoesNotContain("welcome_img_settings", app.WaitFor("== WelcomeActivity"));
                SignIn(app, server);

                // The first sign-in of an account asks for the profile ("tell me more").
                Assert.Contains("\"Tell me more\"", app.WaitFor("== TellMeMoreActivity"));
            }
        }

        [Fact]
        public void UndoOfAHouseDeleteAfterDoneInTheFarmWizardIsIgnored()
        {
            using (var server = new RunningServer())
            using (var app = new RunningApp())
            {
                app.WaitFor("== WelcomeActivity");
                SignIn(app, server);
                app.WaitFor("== TellMeMoreActivity");
                app.Do("click userdetail_btn_skip");
                app.WaitFor("farm_setup_btn_setup");
                app.Do("click farm_setup_btn_setup");
                app.WaitFor("name.input");
                app.Do("type desc=name.input FarmOne");
                app.Do("click farm_wizard_btn_next");
                // No names are typed. Each pass picks the first production type, and the wait
                // checks the name the app gave the new house, in order.
                foreach (string house in new[] { "1-Räumlichkeit", "2-Räumlichkeit" })
                {
                    app.WaitFor("house_list_btnadd");
                    app.Do("click house_list_btnadd");
                    app.WaitFor("productiontype");
                    app.Do("click desc=productiontype");
                    app.Do("click desc=EnumSelectionScreen_Chk_Enum1");
                    app.Do("menu house_details_menu_save");
                    app.WaitFor("house_list_view_row_text1 TextView \"" + house + "\"");
                }
                app.Do("menu house_list_menu_edit");
                app.WaitFor("house_list_edit_row_text1");
                // Removing the first house shows an undo snackbar. Saving with Done before tapping
                // its action is the order under test.
                app.Do("click desc=house_list_edit_remove_0");
                app.WaitFor("snackbar_action");
                app.Do("menu house_list_menu_save");
                app.WaitFor("house_list_view_row_text1");
                // The undo is tapped only after the list is back in view mode, so it acts after
                // the edit was saved.
                app.Do("click snackbar_action");

                // Done already dropped the edit copies, so the undo is ignored instead of crashing:
                // the snackbar is gone and only the second house is listed.
                string screen = app.Screen();
                Assert.DoesNotContain("snackbar_action", screen);
                Assert.DoesNotContain("1-Räumlichkeit", screen);
                Assert.Contains("\"2-Räumlichkeit\"", screen);
            }
        }

        [Fact]
        public void OrderHistoryOpenedInLandscapeShowsItsTabs()
        {
            using (var server = new RunningServer())
            using (var http = new HttpClient { BaseAddress = new Uri(server.Url) })
            using (var app = new RunningApp())
            {
                // The account's farm with a silo, which the silo screen's order rows need.
                string token = AccessToken(http, server);
                // The silo is posted with its farm before the app signs in, so the app's first
                // load brings it.
                Send(http, HttpMethod.Post, "silos", token, Json(new JObject
                {
                    ["id"] = Guid.NewGuid().ToString(), ["farmId"] = NewFarm(http, token, "Hill farm"), ["name"] = "Silo A", ["capacity"] = 20000, ["priority"] = 0
                }));
                app.WaitFor("== WelcomeActivity");
                SignIn(app, server);
                app.WaitFor("== TellMeMoreActivity");
                app.Do("click userdetail_btn_skip");
                app.WaitFor("== FarmSetupActivity");
                app.Do("home");
                app.Do("click text=Silo Management");
                app.WaitFor("== SiloOverviewActivity");
                // The device is turned to landscape before the orders open from the right menu.
                app.Do("rotate");
                app.Do("menu mnu_rightmenu");
                app.WaitFor("right_menu_row_text TextView \"Orders\"");
                // The Orders row is awaited first so the right menu's list is filled before row 9
                // of it is picked.
                app.Do("pick RightMenu_RecyclerView 9");

                // The tab line lists the tab titles joined by "|", so both tabs must be present in
                // this order.
                Assert.Contains("TabLyt TabLayout tabs Recent Orders|Order History", app.WaitFor("== OrderHistoryActivity"));
            }
        }

        /// <summary>From the welcome screen: the server address set in the initial settings, then the sign-in.</summary>
        private static void SignIn(RunningApp app, RunningServer server)
        {
            // welcome_invi_view takes the taps that reveal the settings icon, which the wait
            // confirms.
            for (int i = 0; i < 10; i++) app.Do("click welcome_invi_view");
            app.WaitFor("welcome_img_settings");
            app.Do("click welcome_img_settings");
            app.WaitFor("== InitialSettingsActivity");
            // The typed URL is the test server's own, so the sign-in below goes to it and not to a
            // default address.
            app.Do("type desc=serverurl.input " + server.Url);
            app.Do("menu welcome_initialsettings_menu_save");
            app.WaitFor("== WelcomeActivity");
            app.Do("click welcome_btn_signin");
            app.WaitFor("== SignInActivity");
            app.Do("type desc=signin_txt_username.input " + server.Email);
            app.Do("type desc=signin_txt_password.input " + server.Password);
            // SignIn does not wait after submitting. Each caller waits for the screen it expects
            // next.
            app.Do("click signin_btn_signin");
        }
    }
}
