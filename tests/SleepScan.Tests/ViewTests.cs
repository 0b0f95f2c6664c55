/*
 * UI tests that drive the sleep-viewer form through the Ui and Fixtures helpers and check labels,
 * screen ids, files and chart pixels. Each test builds an App, seeds a stored user, starts the
 * form and logs in, either without a card or through the card login screen. Ctl, Night and Screen
 * read named controls and fields of the live form. Click always pumps after clicking, so each
 * assert sees the state the click left. Pixel colours are compared as ARGB ints against the
 * colours the app paints with.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SleepScan.Tests
{
    // Viewing jobs on the sample nights (12/01 23:30-05:30, 12/03 22:45-06:15, 12/05 23:00-07:00).
    public class ViewTests
    {
        /// <summary>
        /// Seeds the stored user and logs in without a card, so the form opens on the latest stored
        /// night, 12/05.
        /// </summary>
        static Form1 ViewStored(App app)
        {
            Fixtures.StoredUser(app);
            var form = app.Start();
            Fixtures.LoginWithoutCard(app, Fixtures.Name, Fixtures.Pass);
            return form;
        }

        // Taro's cfg (results kept on the card) and nights on the PC and the same on the card, as
        // a registration leaves them; no raw recordings left to analyse.
        static void StoredOnCard(App app)
        {
            // Turning on SdResultDataStore and saving it before copying makes the card login use
            // the stored nights on the card.
            var cfg = Fixtures.StoredUser(app);
            cfg.SdResultDataStore = true;
            cfg.Update();
            var pc = Path.Combine(app.Pc, "BRARAVIA/SL503");
            foreach (var f in Directory.GetFiles(pc, "*", SearchOption.AllDirectories))
            {
                // Substring(pc.Length + 1) strips the PC root and its separator, so each file
                // keeps its relative path under the card's BRARAVIA/SL503.
                var to = Path.Combine(app.Card, "BRARAVIA/SL503", f.Substring(pc.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(to));
                File.Copy(f, to);
            }
            // GetFiles without a SearchOption looks only at the top directory of the card, so the
            // copied tree is left as it is.
            foreach (var f in Directory.GetFiles(app.Card, "*.dat")) File.Delete(f);
        }

        /// <summary>
        /// Logs in with only the password filled in, then blocks until the screen id becomes
        /// MENU_SUTENJI, so the caller's next step runs on the menu screen.
        /// </summary>
        static void CardLogin(App app)
        {
            app.WaitFor("btn_UserLogin");
            Ctl<TextBox>(app, "ctl_loginInfo", "txtPassword").Text = Fixtures.Pass;
            app.Click("btn_UserLogin");
            Ui.WaitFor(() => Screen(app) == GAMENID.MENU_SUTENJI);
        }

        /// <summary>
        /// Two lookups: first the group control on the form, then the named member inside it; a
        /// wrong T throws InvalidCastException.
        /// </summary>
        static T Ctl<T>(App app, string group, string name) { return (T)Ui.Get(Ui.Get(app.Form, group), name); }
        static SleepData Night(App app) { return (SleepData)Ui.Get(app.Form, "current_sleep_data"); }
        static GAMENID Screen(App app) { return (GAMENID)Ui.Get(app.Form, "currentgamen_id"); }
        static void Click(Control c) { Ui.Click(c); Ui.Pump(); }

        // 結果表示 menu: 0 stage chart, 1 score, 2 results, 3 diary
        static void Menu(App app, int i) { Click(Ctl<Label[]>(app, "ctl_PopupMenu", "popupMenu")[i]); }

        /// <summary>
        /// Reads the colour of the group's pictureBoxBase image at (x, y); the cast throws if that
        /// image is not a Bitmap.
        /// </summary>
        static int Pixel(App app, string group, int x, int y)
        {
            return ((Bitmap)Ctl<PictureBox>(app, group, "pictureBoxBase").Image).GetPixel(x, y).ToArgb();
        }

        static readonly int Red = Common.wakingUp_Color.ToArgb();

        /// <summary>
        /// The 12/05 night is 23:00-07:00, so an 8-hour chart ends on 07:00.
        /// </summary>
        [Fact]
        public void J13_StageChartRunsToTheEndOfTheNight()
        {
            using (var app = new App(card: false))
            {
                ViewStored(app);
                Assert.Equal("2026年12月05日(Sat)", app["hiduke"].Text);
                Assert.Equal("07:00", Ctl<Label>(app, "ctl_kekka", "labelGurafuSyuuryou").Text);
                // awake at the end, up to 07:00 at the right end (x 706) of the chart
                Assert.Equal(Red, Pixel(app, "ctl_kekka", 700, 295));
            }
        }

        [Fact]
        public void J14_PreviousAndNextNightOnEachScreen()
        {
            using (var app = new App(card: false))
            {
                ViewStored(app);
                // Each tuple holds the menu index, the screen's group, its "previous night"
                // control and its "next night" control; the diary uses date up and down buttons
                // instead of picture boxes.
                var screens = new[] { Tuple.Create(0, "ctl_kekka", "picBoxMae", "picBoxTugi"), Tuple.Create(1, "ctl_Tensuu", "picBoxMae", "picBoxTugi"),
                    Tuple.Create(2, "ctl_Result", "picBoxMae", "picBoxTugi"), Tuple.Create(3, "ctl_nissi", "btnDateUp", "btnDateDown") };
                foreach (var s in screens)
                {
                    Menu(app, s.Item1);
                    var screen = Screen(app);
                    Click(Ctl<Label>(app, s.Item2, s.Item3));
                    // One step back from 12/05 lands on 12/03, since 12/04 has no night.
                    Assert.Equal(3, Night(app).A01.Day);
                    Assert.Equal(screen, Screen(app));
                    // The diary (index 3) is left out of the date-label check.
                    if (s.Item1 < 3) Assert.Contains("12月03日", app["hiduke"].Text);
                    // Stepping forward again returns to 12/05, so every pass of the loop starts
                    // from the same night.
                    Click(Ctl<Label>(app, s.Item2, s.Item4));
                    Assert.Equal(5, Night(app).A01.Day);
                }
            }
        }

        [Fact]
        public void J15_ZoomScrollToTheEndAndBack()
        {
            using (var app = new App(card: false))
            {
                var form = ViewStored(app);
                // The zoom shows a 6-hour window, so the 8-hour night needs the scroll bar.
                Click(Ctl<Label>(app, "ctl_kekka", "btnZoom"));
                Assert.Equal(6, Ui.Get(form, "NowHour"));
                var bar = Ctl<HScrollBar>(app, "ctl_kekka", "bar");
                Assert.True(bar.Visible);
                // Maximum - LargeChange + 1 is the highest value a user can reach with a WinForms
                // scroll bar.
                bar.Value = bar.Maximum - bar.LargeChange + 1;
                // Setting Value in code does not raise Scroll, so the handler is called directly
                // with EndScroll.
                Ui.Call(bar, "OnScroll", new ScrollEventArgs(ScrollEventType.EndScroll, bar.Value));
                // Scrolled fully right, the 6-hour window ends at 07:00 and so starts at 01:00.
                Assert.Equal("01:00", Ctl<Label>(app, "ctl_kekka", "labelGurafuKaishi").Text);
                Assert.Equal("07:00", Ctl<Label>(app, "ctl_kekka", "labelGurafuSyuuryou").Text);
                Assert.Equal(Red, Pixel(app, "ctl_kekka", 700, 295));

                // Zooming in from 6 hours goes back to 8, the length of the 23:00-07:00 night.
                Click(Ctl<Label>(app, "ctl_kekka", "btnZoomin"));
                Assert.Equal(8, Ui.Get(form, "NowHour"));
                Click(Ctl<Label>(app, "ctl_kekka", "btnZoom"));
                // Reset after zooming also returns to 8 hours and hides the bar again.
                Click(Ctl<Label>(app, "ctl_kekka", "btnZoomReset"));
                Assert.Equal(8, Ui.Get(form, "NowHour"));
                Assert.False(Ctl<HScrollBar>(app, "ctl_kekka", "bar").Visible);
            }
        }

        // 12/01 23:30-05:30 zoomed to 6 hours (23:00-05:00): its REM run 03:39-04:04 lies at 03:52
        // (x 120 + 4.87 h * 586 / 6), not squeezed to the left.
        [Fact]
        public void J15_ZoomedNightOffTheHourKeepsItsTimeScale()
        {
            using (var app = new App(card: false))
            {
                var form = ViewStored(app);
                // day02 is 12/01 (see J16), whose night starts off the hour, at 23:30.
                Click(Ui.Find(app["userControl11"], "day02"));
                Click(Ctl<Label>(app, "ctl_kekka", "btnZoom"));
                Assert.Equal(6, Ui.Get(form, "NowHour"));
                Assert.Equal("05:00", Ctl<Label>(app, "ctl_kekka", "labelGurafuSyuuryou").Text);
                // y 357 is the chart row where the REM run is drawn.
                Assert.Equal(Common.REM_Color.ToArgb(), Pixel(app, "ctl_kekka", 595, 357));
            }
        }

        [Fact]
        public void J16_CalendarDayShowsThatNightOnTheSameScreen()
        {
            using (var app = new App(card: false))
            {
                ViewStored(app);
                Click(Ui.Find(app["userControl11"], "day02"));     // December 2026 starts on a Tuesday: 12/01
                Assert.Equal(new DateTime(2026, 12, 1, 23, 30, 0), Night(app).A01);
                // Index 1 switches to the score screen before a second calendar pick, so the check
                // covers a screen other than the stage chart.
                Menu(app, 1);
                Click(Ui.Find(app["userControl11"], "day04"));
                Assert.Equal(3, Night(app).A01.Day);
                // Picking a calendar day keeps the current screen rather than returning to the
                // chart.
                Assert.Equal(GAMENID.MENU_TENSUI, Screen(app));
            }
        }

        [Fact]
        public void J17_ScoreScreenAndAdviceWindow()
        {
            using (var app = new App(card: false))
            {
                var form = ViewStored(app);
                Menu(app, 1);
                Assert.Equal("100", app["lblPoint_data"].Text);
                Assert.Equal("「 睡眠持続タイプ 」", app["lblSleepType"].Text);
                app.Click("tensuu_btn_advice");
                // frmAdvice is the form's field for the advice window opened by the button.
                var advice = (Form)Ui.Get(form, "frmAdvice");
                Assert.True(advice.Visible);
                Assert.All(new[] { "lblAdviceTitle1", "lblAdviceTitle2", "lblAdviceTitle3" }, n => Assert.NotEmpty(Ui.Find(advice, n).Text));
                Ui.Click(advice, "btnClose");
                // Closing the advice window must dispose it, not just hide it.
                Assert.True(advice.IsDisposed);
            }
        }

        [Fact]
        public void J18_ResultsScreenShowsTheNightsValues()
        {
            using (var app = new App(card: false))
            {
                ViewStored(app);
                Menu(app, 2);
                var values = Ctl<Label[]>(app, "ctl_Result", "lblTitle_data").Select(l => l.Text);
                // Eight result labels, read in array order.
                Assert.Equal(new[] { "07時27分00秒", "01時30分00秒", "33分00秒", "29分00秒", "11分00秒", "94回", "96%", "01時39分00秒" }, values);
            }
        }

        [Fact]
        public void J19_ConditionBoxesSavedCopiedToCardAndSeenAgain()
        {
            using (var app = new App())
            {
                StoredOnCard(app);
                app.Start();
                CardLogin(app);
                Menu(app, 2);
                Click(Ctl<Control>(app, "ctl_Result", "chkSport"));
                Click(Ctl<Control>(app, "ctl_Result", "chkNap"));
                // The check-box file sits beside the night's file, with backslashes turned to
                // slashes and the extension changed to .chk.
                var chk = Path.ChangeExtension(Night(app).file_path.Replace('\\', '/'), ".chk");
                // Exercise is bit 2 and nap is bit 4, so the two clicks give 2 + 4 = 6.
                Assert.Equal("6", File.ReadAllText(chk));
                // [0] picks the first directory under the card's BRARAVIA/SL503 and its User1
                // slot.
                var card = Directory.GetDirectories(Path.Combine(app.Card, "BRARAVIA/SL503"))[0];
                Assert.Equal("6", File.ReadAllText(Path.Combine(card, "User1", Path.GetFileName(chk))));

                app.Click("menu_logout");
                CardLogin(app);
                Menu(app, 2);
                // After logging out and in again, only the two boxes clicked above come back
                // checked.
                Assert.Equal(new[] { false, true, true, false }, new[] { "chkDrink", "chkSport", "chkNap", "chkSickness" }
                    .Select(n => Ctl<MyCheckBox.UserControl1>(app, "ctl_Result", n).GetCheck()));
            }
        }

        [Fact]
        public void J20_MemoSavedAndSeenAgain()
        {
            using (var app = new App(card: false))
            {
                ViewStored(app);
                Menu(app, 2);
                app["textBox1"].Text = "よく眠れた";
                app.Click("result_btn_SaveMemo");
                app.Click("menu_logout");
                // The memo must come back from the PC copy after logging out and in again.
                Fixtures.LoginWithoutCard(app, Fixtures.Name, Fixtures.Pass);
                Menu(app, 2);
                Assert.Equal("よく眠れた", app["textBox1"].Text);
            }
        }

        [Fact]
        public void J22_DiaryShowsTwoWeeksWithTheNights()
        {
            using (var app = new App(card: false))
            {
                ViewStored(app);
                Menu(app, 3);
                Assert.Equal(GAMENID.MENU_NISSI, Screen(app));
                // rows 11/22..12/05 (29 px each from y 97); 13:00 at x 107, 0.3 px a minute
                var night = Color.FromArgb(181, 220, 242).ToArgb();
                // 690 * 3 / 10 is 207 px, which is 690 minutes at 0.3 px a minute, 11.5 h after
                // 13:00, so 00:30; y 97 + 29 * 13 + 10 = 484 is 10 px into row 13.
                Assert.Equal(night, Pixel(app, "ctl_nissi", 107 + 690 * 3 / 10, 97 + 29 * 13 + 10));  // 12/05 00:30
                // Row 9 is 12/01, which has a night.
                Assert.Equal(night, Pixel(app, "ctl_nissi", 107 + 690 * 3 / 10, 97 + 29 * 9 + 10));   // 12/01
                // Row 10 is 12/02, with no night recorded, so it stays unpainted at 00:30.
                Assert.NotEqual(night, Pixel(app, "ctl_nissi", 107 + 690 * 3 / 10, 97 + 29 * 10 + 10)); // 12/02: none
            }
        }

        // A user of another recorder, viewed earlier in the same run, must not leave its slot
        // behind: the card login of slot 0 copies its check boxes to the card's User1.
        [Fact]
        public void Slip_CardLoginAfterAnotherSlotWritesToItsOwnSlot()
        {
            using (var app = new App())
            {
                StoredOnCard(app);
                // A second config with SdCardFourUsers set and its own new CID, holding user
                // "jiro" in data[1].
                var other = new UserConfig(false) { SdCardFourUsers = true };
                other.SetCID(Guid.NewGuid().ToString("N"), Common.GetBaseFolder() + "\\" + ConfigControl.PATH_INFO);
                other.data[1] = new UserData { id = 1, name = "jiro", pass = Fixtures.Pass, sex = Fixtures.Sex, birth = Fixtures.Birth };
                other.Update();
                var away = app.Card + "-away";
                // Moving the card folder away makes jiro's login go through the no-card path. The
                // folder is moved back before Taro's card login.
                Directory.Move(app.Card, away);
                app.Start();
                Fixtures.LoginWithoutCard(app, "jiro", Fixtures.Pass);
                Directory.Move(away, app.Card);
                app.Click("menu_logout");
                CardLogin(app);
                Menu(app, 2);
                // A modal dialog runs its own message loop, so this timer keeps ticking while the
                // click below is blocked in one.
                using (var t = new Timer { Interval = 100, Enabled = true })
                {
                    // a failed copy asks to retry: cancel it
                    t.Tick += (s, e) => { foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) f.DialogResult = DialogResult.Cancel; };
                    // The click writes the drink box, which starts the copy to the card.
                    Click(Ctl<Control>(app, "ctl_Result", "chkDrink"));
                }
                var card = Directory.GetDirectories(Path.Combine(app.Card, "BRARAVIA/SL503"))[0];
                // Only one .chk file may appear in User1, the one for Taro's night.
                Assert.Single(Directory.GetFiles(Path.Combine(card, "User1"), "*.chk"));
            }
        }

        // Exercise is bit 2, nap bit 4 (chkbox_Click): exercise alone leads the advice with
        // exercise or nap advice, before the three low scores.
        [Fact]
        public void Slip_AdviceReadsTheExerciseBox()
        {
            // chkStatus 2 sets only the exercise bit.
            var night = new SleepData { chkStatus = 2, B01 = 50, E03 = -1, E05 = -1, E06 = -1 };
            // The collection overload of Assert.Contains is used, so the first advice's Des must
            // equal one of the two strings exactly.
            Assert.Contains(Common.GetAdvice(night)[0].Des, new[] { "運動", "昼寝" });
        }

        // A night wrapped to the next diary row is drawn from epoch `start`: its run
        // of stage 0 white, its awake run red.
        [Fact]
        public void Slip_DiaryDrawsTheWrappedPartOfANight()
        {
            using (var app = new App(card: false))
            {
                var form = app.Start();
                // A 20 x 1 bitmap, wider than the 10-pixel rectangle.
                var bmp = new Bitmap(20, 1);
                using (var g = Graphics.FromImage(bmp))
                    Ui.Call(form, "DrawStage", g, new Rectangle(0, 0, 10, 1), 10, 1.0, "2222222222" + "00000" + "44444");
                // x 2 maps to index 12, a 0, so white. If drawing started at index 0, this pixel
                // would come from the leading 2s.
                Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(2, 0).ToArgb());
                // x 7 maps to index 17, a 4, which is drawn in the awake colour.
                Assert.Equal(Red, bmp.GetPixel(7, 0).ToArgb());
            }
        }
    }
}
