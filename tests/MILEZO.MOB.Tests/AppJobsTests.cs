using System.IO;
using Xunit;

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
                string screen = app.WaitFor("== WelcomeActivity");

                Assert.Contains("welcome_btn_signin", screen);
                Assert.Contains("\"TRY DEMO\"", screen);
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
                app.Do("home");
                app.WaitFor("\"Exit Demo\"");
                app.Do("click text=Exit Demo");
                app.WaitFor("Do you want to exit the demo?");
                app.Do("click button1");

                app.WaitFor("== WelcomeActivity");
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
                for (int i = 0; i < 10; i++) app.Do("click welcome_invi_view");
                app.WaitFor("welcome_img_settings");
                app.Do("click welcome_img_settings");
                app.WaitFor("== InitialSettingsActivity");
                app.Do("type desc=serverurl.input " + server.Url);
                app.Do("menu welcome_initialsettings_menu_save");
                app.WaitFor("== WelcomeActivity");
                app.Do("click welcome_btn_signin");
                app.WaitFor("== SignInActivity");
                app.Do("type desc=signin_txt_username.input " + server.Email);
                app.Do("type desc=signin_txt_password.input " + server.Password);
                app.Do("click signin_btn_signin");

                // The first sign-in of an account asks for the profile ("tell me more").
                Assert.Contains("\"Tell me more\"", app.WaitFor("== TellMeMoreActivity"));
            }
        }
    }
}
