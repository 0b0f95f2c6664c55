/*
 * Drives the administrator flows through the running app: a wrong and then a right login, opening
 * a stored user's newest night, CSV export, and a password change. The constructor turns on admin
 * login and sets a known password, and Dispose restores the earlier password and the user.config
 * bytes. The static helpers walk the screens by control name through App and Ui.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SleepScan.Properties;
using Xunit;

namespace SleepScan.Tests
{
    // The administrator's jobs, with the switch on. J32's Settings.Save() writes user.config in the
    // folder Mono's settings provider fixed at the process start (the real home): kept as it was.
    public class AdminTests : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so this captures the value that was
        /// set before the constructor replaces it, and Dispose can restore it.
        /// </summary>
        readonly string pass = Settings.Default.AdminPass;
        /// <summary>
        /// Finds the file that the settings provider writes by reading a private static field
        /// through reflection; if that type or field is missing, the initializer throws.
        /// </summary>
        readonly string userConfig = Path.Combine((string)typeof(System.Configuration.LocalFileSettingsProvider).Assembly
            .GetType("System.Configuration.CustomizableFileSettingsProvider").GetField("userLocalPath", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null), "user.config");
        readonly byte[] saved;

        public AdminTests()
        {
            // The file's bytes are kept, or null if the file does not exist, so Dispose can either
            // restore the file or delete the one a test's save creates.
            saved = File.Exists(userConfig) ? File.ReadAllBytes(userConfig) : null;
            Setting.IsAdminLogin = true;
            Settings.Default.AdminPass = AdminPass;   // the shipped default is a placeholder to be changed
        }

        const string AdminPass = "admin1";

        public void Dispose()
        {
            Setting.IsAdminLogin = false;
            Settings.Default.AdminPass = pass;
            // Restores the exact bytes saved at construction; if no file existed before, it
            // deletes whatever a save wrote.
            if (saved != null) File.WriteAllBytes(userConfig, saved); else File.Delete(userConfig);
        }

        // J8's path with the administrator entry, as the admin settings hold sex and birth date.
        static void AdminLogin(App app, string password)
        {
            // Steps run in screen order: sex and birth date are entered before certification, and
            // the user list is read after certification.
            app.WaitFor("btn_SdRead_Cognizance");
            app.Click("btn_SdRead_Cognizance");
            SexAndBirth(app);
            app.Click("btn_Certification");
            var users = (ComboBox)app["userlist"];
            users.SelectedItem = users.Items.Cast<ComboBoxUserItem>().First(u => u.Text == Settings.Default.AdminName);
            app["newpassword"].Text = password;
            app.Click("btn_Check");
        }

        static void SexAndBirth(App app)
        {
            // radio2 stands for "man" and radio1 for any other stored value; the date boxes match
            // the number's plain text, so month 3 selects "3".
            app.Click(Settings.Default.AdminSex == "man" ? "radio2" : "radio1");
            ((ComboBox)app["year"]).SelectedItem = Settings.Default.AdminBirth.Year.ToString();
            ((ComboBox)app["month"]).SelectedItem = Settings.Default.AdminBirth.Month.ToString();
            ((ComboBox)app["day"]).SelectedItem = Settings.Default.AdminBirth.Day.ToString();
        }

        static DataGridView Users(App app) { return (DataGridView)app["lstViewUsers"]; }

        [Fact]
        public void J9_AdminLoginShowsUserListOrRefusesWrongPassword()
        {
            using (var app = new App(card: false))
            {
                Fixtures.StoredUser(app);
                var form = app.Start();
                AdminLogin(app, "wrong");
                Assert.True(((Label)Ui.Get(form, "label2")).Visible);

                app["newpassword"].Text = AdminPass;
                app.Click("btn_Check");
                Assert.Equal(Fixtures.Name, Users(app).Rows[0].Cells[0].Value);
            }
        }

        // Opens the first user of the list as the list's own CellClick does.
        static void OpenUser(App app)
        {
            // Calls the grid's protected OnCellClick for cell (0, 0), then pumps messages so the
            // handlers it starts finish before the test checks the form.
            Ui.Call(Users(app), "OnCellClick", new DataGridViewCellEventArgs(0, 0));
            Ui.Pump();
        }

        [Fact]
        public void J31_AdminOpensUsersNewestNightAndLogsOutToList()
        {
            using (var app = new App(card: false))
            {
                Fixtures.StoredUser(app);
                var form = app.Start();
                AdminLogin(app, AdminPass);
                OpenUser(app);
                // The form is expected to hold the fixture's newest night and to be on the
                // MENU_SUTENJI screen.
                Assert.Equal(new DateTime(2026, 12, 5, 23, 0, 0), ((SleepData)Ui.Get(form, "current_sleep_data")).A01);
                Assert.Equal(GAMENID.MENU_SUTENJI, Ui.Get(form, "currentgamen_id"));

                app.Click("menu_logout");
                Assert.Equal(1, Users(app).Rows.Count);
            }
        }

        [Fact]
        public void J21_CsvExportWritesTheNightsText()
        {
            using (var app = new App(card: false))
            {
                Fixtures.StoredUser(app);
                var form = app.Start();
                AdminLogin(app, AdminPass);
                OpenUser(app);
                // Index 2 is the third entry of the popup menu's label array.
                Ui.Click(((Label[])Ui.Get(Ui.Get(form, "ctl_PopupMenu"), "popupMenu"))[2]);   // 分析結果
                var csv = Path.Combine(app.Pc, "night.csv");
                // The export click waits on a save dialog. This timer ticks on the UI thread every
                // 300 ms, finds the first visible form other than the main one, fills in the path
                // and presses Save, and the click can then return.
                var timer = new Timer { Interval = 300 };
                timer.Tick += (s, e) =>
                {
                    var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form && f.Visible);
                    if (dialog == null) return;
                    timer.Stop();
                    // Mono's save dialog: the editable combo box is the file name, then Save.
                    dialog.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = csv;
                    dialog.Controls.OfType<Button>().First(b => b.Text == "Save").PerformClick();
                };
                timer.Start();
                app.Click("result_btn_csv");
                timer.Dispose();
                Assert.Equal(((SleepData)Ui.Get(form, "current_sleep_data")).src, File.ReadAllText(csv));
            }
        }

        [Fact]
        public void J32_NextAdminLoginTakesTheChangedPassword()
        {
            using (var app = new App(card: false))
            {
                Fixtures.StoredUser(app);
                var form = app.Start();
                AdminLogin(app, AdminPass);
                app.Click("btn_ChangeAdminInfo");
                // The confirmation box may be absent on a submission, so app.Has guards it.
                foreach (var p in new[] { AdminPass, "new1" })   // the current data, then the new
                {
                    app["usermei"].Text = Settings.Default.AdminName;
                    SexAndBirth(app);
                    app["newpassword"].Text = p;
                    if (app.Has("newpasswordkakunin")) app["newpasswordkakunin"].Text = p;
                    app.Click("btn_OK");
                }
                app.WaitFor("lstViewUsers");
                Assert.DoesNotContain("new1", Settings.Default.AdminPass);   // stored as a salted hash
                Assert.NotNull(new AdminConfig().ComparePassword(Settings.Default.AdminName, "new1"));

                app.Click("btn_Logout");
                // After logout the old password must be refused, as label2 shows, and the new one
                // must open the user list.
                AdminLogin(app, AdminPass);
                Assert.True(((Label)Ui.Get(form, "label2")).Visible);
                app["newpassword"].Text = "new1";
                app.Click("btn_Check");
                Assert.True(app.Has("lstViewUsers"));
            }
        }
    }
}
