/*
 * Builds a data folder as the program leaves it, then checks two things. The startup splash must
 * load it into the Global objects, and the login form's fields must resolve to a user. Prepare
 * writes the configuration, one item and two users. The splash test runs FmInitLoad modally, and
 * the login test passes FmLogin's properties to Users.GetUser.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Pos.Data;
using Pos.Define;
using ThermalSeller;
using Xunit;

namespace Tests.ThermalSeller
{
    public class StartTests
    {
        // A data folder as the program leaves it: restaurant mode with 3 tables, printer Zero (the
        // default), one item, an active cashier "ana" and an inactive "pera", both with password 1234.
        private static string Prepare()
        {
            // The Guid in the name keeps every call's folder apart.
            string root = Path.Combine(Path.GetTempPath(), "ts_start_" + Guid.NewGuid().ToString("N"));
            string data = root + "\\Data";
            cConfiguration config = new cConfiguration();
            config.LoadConfiguration(data);
            config.ApplicationSettings.RestaurantMode = true;
            config.ApplicationSettings.TableCount = 3;
            config.Save();
            DbThermal db = new DbThermal();
            db.Load(data);
            cItem item = new cItem();
            item.Plu = 7;
            item.Name = "Hleb";
            db.Items.UpdateItem(ref item);
            foreach (string name in new[] { "ana", "pera" })
            {
                cUser user = new cUser();
                user.Name = user.UserName = name;
                user.SetPassword("1234");
                user.Type = UserType.Kasir;
                // Only ana is active, so pera's correct password must still be rejected.
                user.Status = name == "ana" ? UserStatus.Aktivan : UserStatus.Neaktivan;
                db.Users.UpdateUser(ref user);
            }
            return root;
        }

        [Fact]
        public void SplashLoadsThePreparedFolder()
        {
            Global.LocalFolder = Prepare();
            Global.Configuration = new cConfiguration();   // the splash loads it once per run
            using (Timer watchdog = new Timer())
            using (FmMain main = new FmMain())
            using (FmInitLoad splash = new FmInitLoad(main, Global.LocalFolder + "\\" + Global.LogoFileName))
            {
                // A load error waits in a message box; closing it makes the test fail, not hang.
                watchdog.Interval = 60000;
                // Closes the top-most open form, which is the waiting box, so ShowDialog returns
                // and the assertion fails.
                watchdog.Tick += (s, e) => Application.OpenForms[Application.OpenForms.Count - 1].Close();
                watchdog.Start();
                Assert.Equal(DialogResult.OK, splash.ShowDialog());
            }
            // The splash connects the global printer; it is closed before the checks.
            Global.ThermalPrinter.Disconnect("", "");
            Assert.Equal("Hleb", Global.dbThermal.Items.FindByPlu(7).Name);
            Assert.Equal(1, Global.dbThermal.Users.ActiveCount);
            // Three tables, as the restaurant configuration prepared.
            Assert.Equal(3, Global.Sell.TablesToShow.Rows.Count);
        }

        [Theory]
        [InlineData(false, "ana", "1234", true)]
        [InlineData(false, "ana", "4321", false)]
        [InlineData(false, "pera", "1234", false)]
        [InlineData(true, "nobody", "1234", true)]
        public void LoginTurnsNameAndPasswordIntoUser(bool restaurant, string name, string pass, bool found)
        {
            DbThermal db = new DbThermal();
            db.Load(Prepare() + "\\Data");
            cApplicationSettings settings = new cApplicationSettings();
            // Default settings from an empty table, then only the restaurant flag is set.
            settings.Init(new DsConfiguration().TbApplicationSettings);
            settings.RestaurantMode = restaurant;
            using (FmLogin login = new FmLogin())
            {
                login.Init(settings);
                login.Controls["textBoxUser"].Text = name;
                login.Controls["textBoxPass"].Text = pass;
                // In restaurant mode the typed name does not decide the result: "nobody" with 1234
                // is expected to return ana.
                cUser user = db.Users.GetUser(login.UserName, login.Password, restaurant);
                Assert.Equal(found, user != null);
                if (found)
                {
                    user.EcrNumber = login.EcrNumber;
                    Assert.Equal("ana", user.UserName);
                    // The register number comes from the login form, not from the stored user.
                    Assert.Equal("001", user.EcrNumber);
                }
            }
        }
    }
}
