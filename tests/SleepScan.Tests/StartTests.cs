/*
 * Start-up tests. J1 runs Program.Main twice in a fresh working directory and records which
 * windows appear and what the update config file holds. J8 logs in without a card against nights
 * already stored on the PC. The working directory and the Common.IsUpdated and IsFirst statics are
 * saved and restored in finally, because later tests run in the same process and see them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SleepScan.Tests
{
    public class StartTests
    {
        [Fact]
        public void J1_FirstStartAsksTwiceThenWaitsForCard_LaterStartsStraightUp()
        {
            var cwd = Environment.CurrentDirectory;
            bool updated = Common.IsUpdated, first = Common.IsFirst;
            try
            {
                // An empty working directory has no update config file yet, which makes the first
                // Main run a first start.
                Environment.CurrentDirectory = Ui.TempDir();
                using (new App(card: false))
                {
                    // On a first start both update windows appear before Form1, and Main then
                    // writes UpdateFile=1.
                    Assert.Equal(new[] { "UpdateForm2", "UpdateForm", "Form1" }, RunMain());
                    Assert.Equal("UpdateFile=1", File.ReadAllText(Common.UPDATE_CONFIG_FILENAME).Trim());
                    // With UpdateFile=2 the next Main goes straight to Form1.
                    File.WriteAllText(Common.UPDATE_CONFIG_FILENAME, "UpdateFile=2\n");
                    Assert.Equal(new[] { "Form1" }, RunMain());
                }
            }
            finally
            {
                Environment.CurrentDirectory = cwd;
                Common.IsUpdated = updated;
                Common.IsFirst = first;
            }
        }

        // Runs Program.Main; a timer ticking inside its modal loops answers each window in turn
        // (old analysis method, then OK) and closes the main window once it waits for the card.
        // Any other window (a message box) is recorded by its text and closed, so a test fails, not hangs.
        static List<string> RunMain()
        {
            var seen = new List<string>();
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // The most recently opened visible form is the one on top of the modal stack, so
                // it is the one to answer.
                var f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Visible);
                if (f == null) return;
                if (f is UpdateForm2) Ui.Click(f, "btnCancel");
                else if (f is UpdateForm) Ui.Click(f, "btnOK");
                else if (!(f is Form1)) { seen.Add(f.Text); f.Close(); return; }
                else if (((Label)Ui.Get(f, "label3")).Text != "SDメモリーカードを入れてください" || !Ui.Has(f, "btn_SdRead_Cognizance")) return;
                else f.Close();
                // A window that stays open over several ticks is recorded only once.
                if (seen.LastOrDefault() != f.GetType().Name) seen.Add(f.GetType().Name);    // once per window
            };
            timer.Start();
            // Main blocks in its own message loops here while the timer above drives them; the
            // finally disposes the timer even if Main throws.
            try { Ui.Call(typeof(Program), "Main"); }
            finally { timer.Dispose(); }
            return seen;
        }

        [Fact]
        public void J8_ViewWithoutCardShowsNewestNightOrRefusesWrongPassword()
        {
            using (var app = new App(card: false))
            {
                Fixtures.StoredUser(app);
                var form = app.Start();
                Fixtures.LoginWithoutCard(app, Fixtures.Name, "wrong");
                // After the wrong password, label2 becomes visible and no night is shown.
                Assert.True(((System.Windows.Forms.Label)Ui.Get(form, "label2")).Visible);

                app["newpassword"].Text = Fixtures.Pass;
                app.Click("btn_Check");
                // With the right password, the newest stored night (12/05 23:00) is loaded on the
                // stage chart screen.
                var night = (SleepData)Ui.Get(form, "current_sleep_data");
                Assert.Equal(new System.DateTime(2026, 12, 5, 23, 0, 0), night.A01);
                Assert.Equal(GAMENID.MENU_SUTENJI, Ui.Get(form, "currentgamen_id"));
            }
        }
    }
}
