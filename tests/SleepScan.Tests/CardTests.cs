/*
 * Runs the SD card journeys against App's card and PC folders: finding a blank card, retrying
 * after it is removed, registering, logging in, analysing chosen or all recordings, deleting a
 * rejected one, syncing PC and card copies, four-user cards, and inheriting PC data onto a second
 * card. The static helpers act by control name and read private members through Ui.Get. Each test
 * disposes its App at the end.
 */
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace SleepScan.Tests
{
    public class CardTests
    {
        /// <summary>
        /// Reads a private member of the ctl_loginInfo control on the current form and casts it to
        /// T; a wrong type throws InvalidCastException.
        /// </summary>
        static T Info<T>(App app, string name) { return (T)Ui.Get(Ui.Get(app.Form, "ctl_loginInfo"), name); }

        static string[] Files(string dir, string pattern)
        {
            // Returns bare file names from the whole tree in sorted order, so assertions do not
            // depend on the subfolder or the listing order; a missing folder gives an empty array
            // rather than throwing.
            return Directory.Exists(dir) ? Directory.GetFiles(dir, pattern, SearchOption.AllDirectories).Select(Path.GetFileName).OrderBy(f => f).ToArray() : new string[0];
        }

        /// <summary>
        /// Takes the first directory under the card's fixed data folder and appends the subpath. If
        /// there is no such directory, index 0 throws.
        /// </summary>
        static string CardUser(App app, string sub) { return Directory.GetDirectories(Path.Combine(app.Card, "BRARAVIA/SL503"))[0] + "/" + sub; }

        // Fills the new-user screen, ticks the named options, clicks OK.
        static void Register(App app, string name, string pass, string pass2, params string[] options)
        {
            app["usermei"].Text = name;
            app["newpassword"].Text = pass;
            app["newpasswordkakunin"].Text = pass2;
            foreach (var o in options) Ui.Click(Info<Control>(app, o));
            Ui.Click(app.Form, "btn_OK");
        }

        static void Login(App app, string pass)
        {
            app["newpassword"].Text = pass;
            app.Click("btn_UserLogin");
        }

        static void Tick(App app, params int[] items)
        {
            var list = (CheckedListBox)app["checkedListBox"];
            // Indexes are positions in the recordings list; the helper only sets checks and leaves
            // other items unchanged.
            foreach (var i in items) list.SetItemChecked(i, true);
        }

        static int Nights(App app) { return ((System.Collections.ICollection)Ui.Get(Ui.Get(app.Form, "sleep"), "sleep_data")).Count; }

        static bool OnChart(App app) { return Ui.Get(app.Form, "currentgamen_id").ToString() == "MENU_SUTENJI"; }

        [Fact]
        public void J2_BlankCardIsFoundAndOffersRegistration()
        {
            using (var app = new App())
            {
                app.Start();
                app.WaitFor("btn_NewLogin");
                Assert.True(app.Has("btn_DataInherit"));
            }
        }

        [Fact]
        public void J3_CardGoneDuringCheckShowsRetry_RetryFindsIt()
        {
            using (var app = new App())
            {
                // Moving the card folder away and back simulates pulling out and inserting the
                // card.
                var away = app.Card + "-away";
                Directory.Move(app.Card, away);
                app.Start();
                Ui.WaitFor(() => Ui.Get(app.Form, "sdReadThread") != null);
                Directory.Move(away, app.Card);
                Thread.Sleep(500);                  // the poller finds the card and waits for the UI thread
                // The folder vanishes between the poller finding it and the check reading it,
                // which must lead to the retry button.
                Directory.Move(app.Card, away);     // pulled out before the check runs
                app.WaitFor("btn_SdRetryRead");
                Directory.Move(away, app.Card);
                app.Click("btn_SdRetryRead");
                app.WaitFor("btn_NewLogin");
            }
        }

        [Fact]
        public void J4_RegisterOnBlankCard_MismatchRefused_DoneScreen_Login()
        {
            using (var app = new App())
            {
                app.Start();
                app.WaitFor("btn_NewLogin");
                app.Click("btn_NewLogin");
                // Mismatched passwords are refused, as lblTitle2 becoming visible shows, and only
                // the confirmation box is then corrected.
                Register(app, "hanako", "pw1", "pw2");
                Assert.True(Info<Label>(app, "lblTitle2").Visible);
                app["newpasswordkakunin"].Text = "pw1";
                Ui.Click(app.Form, "btn_OK");
                // lblID ends with the name, because the finish screen prefixes a fixed caption to
                // user.name.
                Assert.EndsWith("hanako", app["lblID"].Text);
                app.WaitFor("btn_UserLogin");
                // Registration writes exactly one config file on the card and one on the PC.
                Assert.Single(Files(app.Card, "SL500.cfg"));
                Assert.Single(Files(app.Pc, "SL500.cfg"));
                Login(app, "pw1");
                app.WaitFor("btn_Analysis");        // auto-analysis off: the list of recordings
                Assert.Equal(4, ((CheckedListBox)app["checkedListBox"]).Items.Count);
            }
        }

        [Fact]
        public void J10_J11_AutoAnalysis_RejectedKeptInCardErrorFolder()
        {
            using (var app = new App())
            {
                app.Start();
                Fixtures.RegisteredWithNights(app);
                // Three of the card's four recordings become nights, each with one .spd file on
                // the PC and none on the card.
                Assert.Equal(3, Nights(app));
                Assert.Equal(3, Files(app.Pc, "*.spd").Length);
                Assert.Empty(Files(app.Card, "*.spd"));
                // Accepted .dat files move to analyzed/User1 and the rejected one to error/User1,
                // so no file is left directly in the card's root.
                Assert.Equal(new[] { "S1AC0582.dat", "S1AC1BE4.dat", "T1AC1095.dat" }, Files(CardUser(app, "analyzed/User1"), "*.dat"));
                Assert.Equal(new[] { "T1AC218E.dat" }, Files(CardUser(app, "error/User1"), "*.dat"));
                Assert.Empty(Directory.GetFiles(app.Card));
            }
        }

        [Fact]
        public void J10_ChosenRecordings_StoredOnCard_RawDeleted()
        {
            using (var app = new App())
            {
                app.Start();
                app.WaitFor("btn_NewLogin");
                app.Click("btn_NewLogin");
                // With chkDataDelete and chkDataStore ticked, the analysed raw files must leave
                // the card, and their .spd results must appear on both the PC and the card user's
                // folder.
                Register(app, "jiro", "pw", "pw", "chkDataDelete", "chkDataStore");
                app.WaitFor("btn_UserLogin");
                Login(app, "pw");
                app.WaitFor("btn_Analysis");
                Tick(app, 0, 2);
                app.Click("btn_Analysis");
                Ui.WaitFor(() => OnChart(app));
                Assert.Equal(2, Nights(app));
                Assert.True(app.Has("btn_dataexist"));
                Assert.Equal(2, Files(app.Pc, "*.spd").Length);
                Assert.Equal(Files(app.Pc, "*.spd"), Files(CardUser(app, "User1"), "*.spd"));
                Assert.Equal(new[] { "T1AC1095.dat", "T1AC218E.dat" }, Files(app.Card, "*.dat"));
                app.Click("btn_dataexist");         // 未解析データあり: the rest are offered again
                Assert.Equal(2, ((CheckedListBox)app["checkedListBox"]).Items.Count);
            }
        }

        [Fact]
        public void J12_RejectedRecordingDeletedFromErrorList()
        {
            using (var app = new App())
            {
                app.Start();
                app.WaitFor("btn_NewLogin");
                app.Click("btn_NewLogin");
                // With chkAutoAnalysis ticked, login analyses at once and shows btn_ErrDelete for
                // the rejected recording.
                Register(app, "saburo", "pw", "pw", "chkAutoAnalysis");
                app.WaitFor("btn_UserLogin");
                Login(app, "pw");
                app.WaitFor("btn_ErrDelete");
                Tick(app, 0);
                // Deleting the ticked error recording removes its .dat from anywhere on the card,
                // and the app then moves on to the chart.
                app.Click("btn_ErrDelete");
                Ui.WaitFor(() => OnChart(app));
                Assert.Empty(Files(app.Card, "T1AC218E.dat"));
            }
        }

        [Fact]
        public void J6_LogoutLoginAgain_WrongPasswordRefused_PcAndCardSynchronised()
        {
            using (var app = new App())
            {
                app.Start();
                app.WaitFor("btn_NewLogin");
                app.Click("btn_NewLogin");
                Register(app, "shiro", "pw", "pw", "chkAutoAnalysis", "chkDataStore");
                app.WaitFor("btn_UserLogin");
                Login(app, "pw");
                app.WaitFor("btn_ErrDelete");
                app.Click("btn_Cancel");
                app.Click("menu_logout");
                app.WaitFor("btn_UserLogin");
                var pc = Directory.GetFiles(app.Pc, "*.spd", SearchOption.AllDirectories).OrderBy(f => f).ToArray();
                var card = Directory.GetFiles(app.Card, "*.spd", SearchOption.AllDirectories).OrderBy(f => f).ToArray();
                // Removes a different .spd on each side, the first on the PC and the second on the
                // card in sorted path order, so the next login must fill a gap in each direction.
                File.Delete(pc[0]);
                File.Delete(card[1]);
                Login(app, "bad");
                Assert.True(((Label)Ui.Get(app.Form, "label2")).Visible);
                Login(app, "pw");
                Ui.WaitFor(() => OnChart(app));
                Assert.Equal(3, Nights(app));
                Assert.Equal(3, Files(app.Card, "*.spd").Length);
            }
        }

        [Fact]
        public void J7_FourUserCard_EachUserSeesOwnNights()
        {
            using (var app = new App())
            {
                app.Start();
                app.WaitFor("btn_NewLogin");
                app.Click("btn_NewLogin");
                // chkFourUser splits the card into slots, each with its own registered or
                // unregistered button named by slot number.
                Register(app, "ichi", "p1", "p1", "chkFourUser");
                app.WaitFor("btn_unregist4-2");
                // Slot 1 analyses one recording and slot 2 analyses two; the counts of 2 and then
                // 1 show that each slot keeps its own nights.
                app.Click("btn_registered4-1");
                Login(app, "p1");
                app.WaitFor("btn_Analysis");
                Tick(app, 0);
                app.Click("btn_Analysis");
                Ui.WaitFor(() => OnChart(app));
                app.Click("menu_logout");
                app.WaitFor("btn_unregist4-2");
                app.Click("btn_unregist4-2");
                Register(app, "ni", "p2", "p2");
                app.WaitFor("btn_registered4-2");
                app.Click("btn_registered4-2");
                Login(app, "p2");
                app.WaitFor("btn_Analysis");
                Tick(app, 0, 1);
                app.Click("btn_Analysis");
                Ui.WaitFor(() => OnChart(app));
                Assert.Equal(2, Nights(app));
                app.Click("menu_logout");
                app.WaitFor("btn_registered4-1");
                app.Click("btn_registered4-1");
                Login(app, "p1");
                app.WaitFor("btn_Analysis");
                app.Click("btn_Cancel");
                Assert.Equal(1, Nights(app));
            }
        }

        [Fact]
        public void J5_InheritPcDataOntoSecondBlankCard()
        {
            using (var app = new App())
            {
                app.Start();
                Fixtures.RegisteredWithNights(app);
                app.Click("menu_logout");
                app.WaitFor("btn_UserLogin");
                // Pointing the SdCardPath setting at a new empty folder acts as inserting a second
                // blank card, and btn_Return makes the app read it.
                var second = Ui.TempDir();
                Ui.SetSetting("SdCardPath", second);
                app.Click("btn_Return");
                app.WaitFor("btn_DataInherit");
                app.Click("btn_DataInherit");
                app.Click(Fixtures.Sex == "man" ? "radio2" : "radio1");
                ((ComboBox)app["year"]).SelectedItem = Fixtures.Birth.Year.ToString();
                app.Click("btn_Certification");
                app["newpassword"].Text = Fixtures.Pass;
                app.Click("btn_Inherit");
                app.WaitFor("btn_UserLogin");
                // Inheriting writes the user's config file onto the new card, and logging in there
                // shows all three nights from the PC.
                Assert.Single(Files(second, "SL500.cfg"));
                Login(app, Fixtures.Pass);
                Ui.WaitFor(() => OnChart(app));
                Assert.Equal(3, Nights(app));
            }
        }
    }
}
