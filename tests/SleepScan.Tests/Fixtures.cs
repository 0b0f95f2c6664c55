using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace SleepScan.Tests
{
    // Data already on the PC: a user's cfg and the sample card's nights, analysed by the
    // analysis library the program calls, in the layout the program reads.
    static class Fixtures
    {
        public const string Name = "taro", Pass = "pw1", Sex = "man";
        public static readonly DateTime Birth = new DateTime(1980, 1, 1);

        public static UserConfig StoredUser(App app)
        {
            var cfg = new UserConfig(false);
            cfg.SetCID(Guid.NewGuid().ToString("N"), Common.GetBaseFolder() + "\\" + ConfigControl.PATH_INFO);
            cfg.data[0] = new UserData { id = 0, name = Name, pass = Pass, sex = Sex, birth = Birth };
            Assert(cfg.Update());
            Form1.sDPath(cfg.GetSleepFilePath(0));
            foreach (var dat in Directory.GetFiles(Ui.RepoDir("stubs/sdcard"), "*.dat"))
                Form1.Execute(dat);
            return cfg;
        }

        // J8's path: view without a card, pick the user by sex and birth date, enter the password.
        public static void LoginWithoutCard(App app, string name, string pass)
        {
            app.Click("btn_SdRead_Cognizance");
            app.Click(Sex == "man" ? "radio2" : "radio1");
            ((ComboBox)app["year"]).SelectedItem = Birth.Year.ToString();
            ((ComboBox)app["month"]).SelectedItem = Birth.Month.ToString();
            ((ComboBox)app["day"]).SelectedItem = Birth.Day.ToString();
            app.Click("btn_Certification");
            var users = (ComboBox)app["userlist"];
            users.SelectedItem = users.Items.Cast<ComboBoxUserItem>().First(u => u.Text == name);
            app["newpassword"].Text = pass;
            app.Click("btn_Check");
        }

        // J4 and J10 on a started App: registers Name on the blank sample card with auto-analysis on,
        // logs in and lets the analysis run; the rejected recording goes to the card's error\User1
        // (キャンセル on the error list). Ends on the stage chart with the three nights loaded.
        public static void RegisteredWithNights(App app)
        {
            app.WaitFor("btn_NewLogin");
            app.Click("btn_NewLogin");
            app["usermei"].Text = Name;
            app["newpassword"].Text = Pass;
            app["newpasswordkakunin"].Text = Pass;
            app.Click(Sex == "man" ? "radio2" : "radio1");
            ((ComboBox)app["year"]).SelectedItem = Birth.Year.ToString();
            ((ComboBox)app["month"]).SelectedItem = Birth.Month.ToString();
            ((ComboBox)app["day"]).SelectedItem = Birth.Day.ToString();
            Ui.Click((Control)Ui.Get(Ui.Get(app.Form, "ctl_loginInfo"), "chkAutoAnalysis"));
            app.Click("btn_OK");
            app.WaitFor("btn_UserLogin");
            app["newpassword"].Text = Pass;
            app.Click("btn_UserLogin");
            app.WaitFor("btn_ErrDelete");
            app.Click("btn_Cancel");
            Ui.WaitFor(() => Ui.Get(app.Form, "currentgamen_id").ToString() == "MENU_SUTENJI");
        }

        static void Assert(bool ok) { if (!ok) throw new InvalidOperationException("fixture"); }
    }
}
