/*
 * UI tests of the viewer screens on the stored sample nights, plus two checks that need no login:
 * alert counting over a month end and the report's stage drawing. Each test builds its own App and
 * enters either through Viewer (no card, J8's login) or through CardLogin (the stored cfg copied
 * onto the sample card, then a password login). Helpers read private fields of Form1 and its child
 * controls through Ui.Get. Modal starts a timer that acts on dialogs while the program sits in a
 * modal loop, and each test stops that timer right after the call that opened the dialog.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SleepScan.Tests
{
    // J23-J30, J33 and their slips, on the stored sample nights (12/01 restless, 12/03, 12/05).
    public class View2Tests
    {
        static T Get<T>(object o, string name) { return (T)Ui.Get(o, name); }
        static SleepData Night(Form1 f) { return Get<SleepData>(f, "current_sleep_data"); }
        /// <summary>
        /// Index 4 opens the screen that uses ctl_gurafu and index 5 the one that uses ctl_data, as
        /// the tests below use them.
        /// </summary>
        static Label Popup(Form1 f, int i) { return Get<Label[]>(Ui.Get(f, "ctl_PopupMenu"), "popupMenu")[i]; }
        static Label Menu(Form1 f, string name) { return Get<Label>(Ui.Get(f, "ctl_menu"), name); }
        static void Click(Control c) { Ui.Click(c); Ui.Pump(); }

        // Hands every open window but Form1 to act while the program waits on a modal one.
        static Timer Modal(Action<Form> act)
        {
            var t = new Timer { Interval = 100 };
            // act runs again on each tick for every form still open, so it must cope with being
            // called more than once. The list is copied first because act may close forms, which
            // changes OpenForms.
            t.Tick += (s, e) => { foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && !(f is Form1)).ToList()) act(f); };
            t.Start();
            return t;
        }

        /// <summary>
        /// CardLogin copies this file to the same relative place on the card.
        /// </summary>
        static string PcCfg(App app, UserConfig cfg) { return Path.Combine(app.Pc, "BRARAVIA", "SL503", cfg.CID, "SL500.cfg"); }

        static UserConfig Stored(App app, bool alert)
        {
            var cfg = Fixtures.StoredUser(app);
            // The line is appended before any login, so the stored cfg is read with alerts turned
            // on.
            if (alert) File.AppendAllText(PcCfg(app, cfg), "Alert Enable = Yes;\n");
            return cfg;
        }

        // J8's way in, on the stage chart of 12/05.
        static Form1 Viewer(App app, bool alert = false)
        {
            Stored(app, alert);
            var form = app.Start();
            Fixtures.LoginWithoutCard(app, Fixtures.Name, Fixtures.Pass);
            return form;
        }

        // The stored user's cfg also on the card (no raw recordings on it); logs in with the password.
        static UserConfig CardLogin(App app, bool alert = false)
        {
            var cfg = Stored(app, alert);
            foreach (var dat in Directory.GetFiles(app.Card, "*.dat")) File.Delete(dat);
            var dir = Path.Combine(app.Card, "BRARAVIA", "SL503", cfg.CID);
            Directory.CreateDirectory(dir);
            // Only the cfg goes onto the card, under the same CID folder as on the PC.
            File.Copy(PcCfg(app, cfg), Path.Combine(dir, "SL500.cfg"));
            app.Start();
            app.WaitFor("btn_UserLogin");
            Get<TextBox>(Ui.Get(app.Form, "ctl_loginInfo"), "txtPassword").Text = Fixtures.Pass;
            app.Click("btn_UserLogin");
            // Returns only once a current night has been loaded after the login.
            Ui.WaitFor(() => Night(app.Form) != null);
            return cfg;
        }

        // A short night in the PC user folder (data.md's .spd form).
        static void ExtraNight(UserConfig cfg, DateTime a01, int score)
        {
            // The file is named S plus A01's timestamp and put in the user's PC sleep folder, with
            // '/' for the same reason as elsewhere. InvariantCulture keeps the date separators and
            // the number in the same form as the other sample files on any machine culture.
            File.WriteAllText(Path.Combine(cfg.GetSleepFilePath(0).Replace('\\', '/'), a01.ToString("'S'yyyyMMddHHmmss") + ".spd"),
                string.Format(System.Globalization.CultureInfo.InvariantCulture, "A01,{0:yyyy/MM/dd HH:mm:ss}\nA02,{1:yyyy/MM/dd HH:mm:ss}\nB01,{2}\nC03,1\nD05,2\nE02,1\nSTAGE,2222\n", a01, a01.AddMinutes(2), score));
        }

        [Fact]
        public void J23_GraphShowsDaysWeeksMonthsWeekdaysAndTips()
        {
            using (var app = new App(card: false))
            {
                var form = Viewer(app);
                Click(Popup(form, 4));
                var g = Ui.Get(form, "ctl_gurafu");
                var boxes = Get<PicBox[]>(form, "boxes");
                // From box 9 on, the day view shows the sample nights 12/01, 12/03 and 12/05 with
                // points 75, 85 and 100, and 0 on the days with no night.
                Assert.Equal(new[] { 75, 0, 85, 0, 100 }, boxes.Skip(9).Select(b => b.Point));
                Click(Get<Label>(g, "picBoxSyuu"));
                // Both the week and the month view end on 86, which matches the integer average of
                // 75, 85 and 100 (260 / 3).
                Assert.Equal(86, Get<PicBox[]>(form, "boxes").Last().Point);
                Click(Get<Label>(g, "picBoxTuki"));
                Assert.Equal(86, Get<PicBox[]>(form, "boxes").Last().Point);
                Click(Get<Label>(g, "picBoxYoubi"));
                boxes = Get<PicBox[]>(form, "boxes");
                // In the weekday view the boxes run Sunday first. 12/01/2026 is a Tuesday, 12/03 a
                // Thursday and 12/05 a Saturday, so their points land at indexes 2, 4 and 6.
                Assert.Equal(new[] { 0, 0, 75, 0, 85, 0, 100 }, boxes.Select(b => b.Point));
                // OnMouseEnter is protected, so it is raised by reflection; hovering the Saturday
                // box must show the tip box.
                typeof(Control).GetMethod("OnMouseEnter", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(boxes[6], new object[] { EventArgs.Empty });
                Assert.True(Get<PicBox>(g, "tipBox").Visible);
            }
        }

        [Fact]
        public void J24_TotalsJumpToTheNightAndPageOnFromIt()
        {
            using (var app = new App(card: false))
            {
                var form = Viewer(app);
                Click(Popup(form, 5));
                var d = Ui.Get(form, "ctl_data");
                // There are three nights in total, and the shortest sleep is the one on 12/01.
                Assert.Equal("3回", Get<Label>(d, "labelSokuteiKaisu_data").Text);
                Assert.Equal("(2026年12月01日)", Get<Label>(d, "labelSuiminJikanSaitan_data1").Text);
                // The jump button opens the 12/01 night. btn_backday then moves to 12/03, the next
                // stored night, because 12/02 has none.
                Click(Get<Label>(d, "btnSuiminJikanSaitan"));
                Assert.Equal(1, Night(form).A01.Day);
                app.Click("btn_backday");
                Assert.Equal(3, Night(form).A01.Day);
            }
        }

        [Fact]
        public void J25_AlertsListTheMonthAndLeaveTheNightAndOneShownDay()
        {
            using (var app = new App(card: false))
            {
                var form = Viewer(app, alert: true);
                Click(Popup(form, 5));
                var d = Ui.Get(form, "ctl_data");
                Click(Get<Label>(d, "btnSuiminJikanAlert"));
                Assert.Equal(GAMENID.MENU_DATA_ALERT, Ui.Get(form, "currentgamen_id"));
                Assert.Equal("アラート回数 ： 1回", Get<DataGridView>(d, "dgvAlert").Rows[1].Cells[1].Value);
                var cal = Get<MyCalendar.UserControl1>(d, "userControl");
                // The delegate is called directly for two days, and the list keeps only one
                // displayed date, so the second pick replaces the first. Going to the data then
                // opens the 12/03 night.
                cal.dlgtDayClick(new DateTime(2026, 12, 1));
                cal.dlgtDayClick(new DateTime(2026, 12, 3));
                Ui.Pump();
                Assert.Single(Get<System.Collections.Generic.List<DateTime>>(cal, "listDispDate"));
                Click(Get<Label>(d, "btnGotoData"));
                Assert.Equal(GAMENID.MENU_DATA, Ui.Get(form, "currentgamen_id"));
                Assert.Equal(3, Night(form).A01.Day);
            }
        }

        // A run of alert nights over a month's end counts in the month it ran in, and again from the
        // new month's first night.
        [Fact]
        public void Alerts_RunOverMonthEndCountsInEachMonth()
        {
            // sokutei_hiduke is 1 November plus 28, 29 and 30 days, so 11/29, 11/30 and 12/01, all
            // with E03 = -2. November counts a run of 2, and December starts a new run of 1 from
            // its first night; December is listed first.
            var nights = new[] { 28, 29, 30 }.Select(d => new SleepData { sokutei_hiduke = new DateTime(2026, 11, 1).AddDays(d), E03 = -2 }).ToList();
            var months = new DataAlertList().GetDataAlertList(nights).dataAlertList;
            Assert.Equal(new[] { "2026/12", "2026/11" }, months.Select(m => m.dateMonth));
            Assert.Equal(new[] { 1, 2 }, months.Select(m => m.E03SerialAlertTotal));
        }

        // The report's stage chart leaves unmeasured (0) epochs blank.
        [Fact]
        public void Report_StageChartSkipsUnmeasuredEpochs()
        {
            using (var app = new App(card: false))
            using (var bmp = new System.Drawing.Bitmap(800, 300))
            using (var g = System.Drawing.Graphics.FromImage(bmp))
            {
                var form = Viewer(app);
                var night = Night(form);
                // The first four epochs become "2200", so epochs 2 and 3 are 0. The test passes if
                // drawing them does not throw.
                night.stage = "2200" + night.stage.Substring(4);
                // DrawPrintStage is private and is found by name and its nine arguments.
                Ui.Call(form, "DrawPrintStage", g, 100, 700, 250, 40, 260, night, 0, 0);
            }
        }

        [Fact]
        public void J26_ReportGraphAndRhythmPreviewAndPrintToPdf()
        {
            // Counts the PDFs under $HOME/PDF before and after, and expects one new file per
            // print.
            var pdf = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
            Func<int> count = () => Directory.Exists(pdf) ? Directory.GetFiles(pdf, "*.pdf").Length : 0;
            using (var app = new App(card: false))
            {
                var form = Viewer(app);
                int before = count(), previews = 0;
                var t = Modal(f =>
                {
                    var p = f as PrintPreviewDialog;
                    if (p == null) { f.AcceptButton.PerformClick(); return; }    // the print dialog: OK
                    previews++;
                    var doc = p.Document;
                    p.Close();
                    // What the preview's print button does on .NET (a stub under Mono, whose preview
                    // also leaves its own print controller on the document).
                    doc.PrintController = new System.Drawing.Printing.StandardPrintController();
                    // BeginInvoke runs Print after the tick handler returns, from Form1's message
                    // loop rather than inside the timer callback.
                    form.BeginInvoke((Action)doc.Print);
                });
                // -1 prints the stage chart already shown, and 4 and 3 first open other popup
                // screens. Each print is given a second of pumping.
                foreach (var screen in new[] { -1, 4, 3 })
                {
                    if (screen >= 0) Click(Popup(form, screen));
                    Click(Menu(form, "lblPrint"));
                    Ui.Pump(1000);
                }
                t.Stop();
                foreach (var f in Application.OpenForms.Cast<Form>().Where(f => !(f is Form1)).ToList()) f.Dispose();   // Mono's hidden print status windows
                // One preview must appear per print.
                Assert.Equal(3, previews);
                // The PDF files can appear after the previews close, so the test waits for them.
                Ui.WaitFor(() => count() >= before + 3);
            }
        }

        [Fact]
        public void J27_DeleteTickedNightFromPc()
        {
            using (var app = new App())
            {
                var cfg = CardLogin(app);
                Click(Menu(app.Form, "lblDelete"));
                var list = Get<CheckedListBox>(Ui.Get(app.Form, "ctl_Delete"), "chkLstSpdFileList");
                Assert.Equal(3, list.Items.Count);
                // Ticks the entry whose text holds the 12/01 date.
                list.SetItemChecked(list.Items.IndexOf(list.Items.Cast<string>().First(s => s.Contains("12月01日"))), true);
                // Setting DialogResult to Yes on each modal window answers the confirmation and
                // closes it.
                var t = Modal(f => f.DialogResult = DialogResult.Yes);
                app.Click("btn_ErrDelete");
                t.Stop();
                Assert.Equal(2, list.Items.Count);
                // The deleted file is the 12/01 night in User1, next to the PC cfg.
                Assert.False(File.Exists(Path.Combine(Path.GetDirectoryName(PcCfg(app, cfg)), "User1", "S20261201233000.spd")));
            }
        }

        [Fact]
        public void J28_TriviaShowsTopicsOfEachHeading()
        {
            using (var app = new App())
            {
                CardLogin(app);
                Click(Menu(app.Form, "lblMametisiki"));
                var m = Ui.Get(app.Form, "ctl_mame");
                Click(Get<Label>(m, "labelDaiKoumoku2"));
                // Topic 12 under the second heading; its trimmed text must become the shown title.
                var topic = Get<Label[]>(m, "labelSyouKoumoku")[12];
                Click(topic);
                Assert.Equal(GAMENID.MENU_MAME, Ui.Get(app.Form, "currentgamen_id"));
                Assert.Equal(topic.Text.Trim(), Get<Label>(m, "labelSyouKoumokuTitle").Text);
            }
        }

        [Fact]
        public void J29_UserSettingsSavedWithFinishWindowAlertsKept()
        {
            using (var app = new App())
            {
                var cfg = CardLogin(app, alert: true);
                Click(Menu(app.Form, "lblUserSetting"));
                var info = Ui.Get(app.Form, "ctl_loginInfo");
                Get<TextBox>(info, "txtUserName").Text = "jiro";
                Get<TextBox>(info, "txtPasswordKakunin").Text = Fixtures.Pass;
                string shown = null;
                // Reads lblID from the finish window and closes it; any other window is left
                // alone.
                var t = Modal(f => { if (f is FrmFinishEditUserSetting) { shown = Ui.Find(f, "lblID").Text; f.Close(); } });
                app.Click("btn_OK");
                t.Stop();
                Assert.EndsWith("jiro", shown);
                Assert.Equal(GAMENID.MENU_SUTENJI, Ui.Get(app.Form, "currentgamen_id"));
                // After the save, the alert line must still be present in both the PC copy and the
                // card copy of the cfg.
                foreach (var file in new[] { PcCfg(app, cfg), Path.Combine(app.Card, "BRARAVIA", "SL503", cfg.CID, "SL500.cfg") })
                    Assert.Contains("Alert Enable = Yes;", File.ReadAllText(file));
            }
        }

        [Fact]
        public void J30_LogoutReturnsToTheCardLogin()
        {
            using (var app = new App())
            {
                CardLogin(app);
                Click(Menu(app.Form, "lblLogout"));
                app.WaitFor("btn_UserLogin");
            }
        }

        [Fact]
        public void J33_HelpButtonOpensItsTopic()
        {
            using (var app = new App())
            {
                app.Start();
                app.WaitFor("btn_NewLogin");
                app.Click("btn_NewLogin");
                string title = null;
                // Records the help window's title, then clicks its close button.
                var t = Modal(f => { if (f is FrmUserHelp) { title = Ui.Find(f, "lblTitle").Text; Ui.Click(Ui.Find(f, "btnClose")); } });
                app.Click("btn_Help3");
                t.Stop();
                Assert.Equal("自動消去", title);
            }
        }

        [Fact]
        public void Totals_OldestNightAfterMidnightCountsForTheDayBefore()
        {
            using (var app = new App(card: false))
            {
                // 11/02 01:00 belongs to 11/01: shortest, lowest, and the only November night.
                ExtraNight(Stored(app, true), new DateTime(2026, 11, 2, 1, 0, 0), 10);
                var form = app.Start();
                Fixtures.LoginWithoutCard(app, Fixtures.Name, Fixtures.Pass);
                Click(Popup(form, 5));
                var d = Ui.Get(form, "ctl_data");
                Assert.Equal("(2026年11月01日)", Get<Label>(d, "labelSuiminJikanSaitan_data1").Text);
                Click(Get<Label>(d, "btnSuiminJikanAlert"));
                // The alert list must include a row for November, the month the after-midnight
                // night counts for.
                Assert.Contains("2026/11", Get<DataGridView>(d, "dgvAlert").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
            }
        }

        [Fact]
        public void Graph_PeriodButtonsCountANightAfterMidnightForTheDayBefore()
        {
            using (var app = new App(card: false))
            {
                // Sunday 2027-08-01 01:00 belongs to Saturday 07-31: last day, week and month of the window.
                ExtraNight(Stored(app, false), new DateTime(2027, 8, 1, 1, 0, 0), 50);
                var form = app.Start();
                Fixtures.LoginWithoutCard(app, Fixtures.Name, Fixtures.Pass);
                Click(Popup(form, 4));
                var g = Ui.Get(form, "ctl_gurafu");
                foreach (var b in new[] { "picBoxItiniti", "picBoxSyuu", "picBoxTuki" })
                {
                    Click(Get<Label>(g, b));
                    // With one night alone in the period, the last box of the day, week and month
                    // views is its own 50.
                    Assert.Equal(50, Get<PicBox[]>(form, "boxes").Last().Point);
                }
            }
        }
    }
}
