/*
 * Drives the sleep-record viewer: score, result, diary, graph and aggregate screens, the advice
 * window, checkbox and memo edits, CSV export and printing. Most handlers share
 * current_sleep_index and current_sleep_data: back and next buttons move the index within
 * sleep.sleep_data, reload the record and re-run that screen's Initialize or Draw method. The
 * graph screen adds gurafu_kikan (0 daily, 1 weekly, 2 monthly, 3 weekday, as set by the period
 * buttons) and gurafu_time, which back and next move by a record, a Saturday or a month. Printing
 * first runs a builder for the current screen, then opens a landscape preview whose page handler
 * draws printBox.Image and whose begin-print handler sends real printing through a printer dialog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.IO;

namespace SleepScan
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Steps an hour value along the ladder 2, 4, 6, 12, 24. With '-' a value moves up to the
        /// next rung (3 → 4, 4 → 6, 12 → 24), and 24 becomes 99. With '+' it moves down (5 → 4, 12
        /// → 6, 25 → 24). Each branch tests a half-open range, so a value sitting on a rung always
        /// moves a full step. Values outside the ranges, ',' and any other operator return the hour
        /// unchanged.
        /// </summary>
        int GetHour(int hour, char oper)
        {
            switch (oper)
            {
                // Lower bounds are inclusive here, so an exact rung such as 6 is promoted to 12
                // rather than left in place; 1 or below and anything above 24 fall through
                // unchanged.
                case '-':
                    if (2 <= hour && hour < 4)
                    {
                        return 4;
                    }
                    if (4 <= hour && hour < 6)
                    {
                        return 6;
                    }
                    if (6 <= hour && hour < 12)
                    {
                        return 12;
                    }
                    if (12 <= hour && hour < 24)
                    {
                        return 24;
                    }
                    if (hour == 24)
                    {
                        return 99;
                    }
                    return hour;

                // Upper bounds are inclusive here, mirroring the '-' case: 6 drops to 4, 7 drops
                // to 6, and 2 or less or anything above 25 is returned as is.
                case '+':
                    if (2 < hour && hour <= 4)
                    {
                        return 2;
                    }
                    if (4 < hour && hour <= 6)
                    {
                        return 4;
                    }
                    if (6 < hour && hour <= 12)
                    {
                        return 6;
                    }
                    if (12 < hour && hour <= 24)
                    {
                        return 12;
                    }
                    if (24 < hour && hour <= 25)
                    {
                        return 24;
                    }
                    return hour;

                case ',':
                default:
                    return hour;
            }
        }

        /**
        * 睡眠点数(メニュー)のメニューをクリック
        * @param sender
        * @param e
        */
        private void PopupMenuSleepTensui_Click(Object sender, EventArgs e)
        {
            // Picking the screen already shown only closes the popup menu; otherwise the score
            // screen is rebuilt for current_sleep_data before the menu state is refreshed.
            if (currentgamen_id == GAMENID.MENU_TENSUI)
                SetPopupMenuShowState(false);
            else
            {
                InitializeTensuu();
                UpdateMenuState();
            }
        }

        /**
        * 睡眠点数(戻る)をクリック
        * @param sender
        * @param e
        */
        private void Tensui_mae_Click(Object sender, EventArgs e)
        {
            // Steps to the previous entry of sleep.sleep_data; at index 0 the click does nothing,
            // so the index never goes negative.
            if (current_sleep_index > 0)
            {
                current_sleep_index--;
                // Index and record are updated together, so later handlers that read either one
                // see the same entry.
                current_sleep_data = sleep.sleep_data[current_sleep_index];

                InitializeTensuu();
            }
        }

        /**
        * 睡眠点数(進む)をクリック
        * @param sender
        * @param e
        */
        private void Tensui_tughi_Click(Object sender, EventArgs e)
        {
            // Count - 1 is the last valid index, so with 5 records and index 4 the click is
            // ignored; an empty list also fails the test, since -1 > index is false for any
            // non-negative index.
            if (sleep.sleep_data.Count - 1 > current_sleep_index)
            {
                current_sleep_index++;
                current_sleep_data = sleep.sleep_data[current_sleep_index];

                InitializeTensuu();
            }
        }

        /**
        * アドバイスボタンをクリック
        * @param sender
        * @param e
        */
        private void tensuu_btnSleepAdviceClick(Object sender, EventArgs e)
        {
            // An advice window still open for the same record object (reference comparison) is
            // only brought to the front; a window showing another record is closed and replaced.
            if (frmAdvice != null && !frmAdvice.IsDisposed)
            {
                if (frmAdvice.data == current_sleep_data)
                {
                    frmAdvice.Activate();
                    return;
                }
                frmAdvice.Close();
            }
            // The advice arrays are stored on the record before the new window receives it, so
            // they are already in place when the window gets its data.
            CreateSleepAdvice();
            frmAdvice = new FrmSleepAdvice();
            frmAdvice.data = current_sleep_data;
            frmAdvice.Show();
        }

        /**
        * アドバイスのタイトルと内容を作成
        */
        private void CreateSleepAdvice()
        {
            int rand = 0;
            Random random = new Random(DateTime.Now.Millisecond);
            // Three fixed slots; any slot the lookups do not fill keeps its empty string, so the
            // record carries three-element title and note arrays.
            string[] title = { "", "", "" };
            string[] adviceNote = { "", "", "" };

            // A non-zero G01 takes titles and notes from Common.GetTitle and Common.GetNote,
            // copied by position. Otherwise each Advice entry supplies its title and one of its
            // notes.
            if (current_sleep_data.G01 != 0)
            {
                List<Advicetitle> titles = Common.GetTitle(current_sleep_data);
                List<Advicenotes> notes = Common.GetNote(current_sleep_data);
                for (int i = 0; i < titles.Count; i++)
                {
                    title[i] = titles[i].Title;
                }
                for (int i = 0; i < notes.Count; i++)
                {
                    adviceNote[i] = notes[i].Note;
                }
            }
            else
            {
                List<Advice> adviceAll = Common.GetAdvice(current_sleep_data);

                for (int i = 0; i < adviceAll.Count; i++)
                {
                    // No == -1 means a random note: Next(0, Count) returns 0 to Count - 1, so with
                    // 4 notes rand is 0–3. Any other No is used directly as the note index.
                    rand = (adviceAll[i].No == -1) ? random.Next(0, adviceAll[i].Notes.Count) : adviceAll[i].No;
                    title[i] = adviceAll[i].Title;
                    adviceNote[i] = adviceAll[i].Notes[rand];
                }
            }
            // The arrays on the record are replaced. Opening advice again after its window was
            // closed therefore rebuilds it and may pick different random notes.
            current_sleep_data.adviceTitle = title;
            current_sleep_data.adviceNote = adviceNote;
        }

        /**
        * 睡眠結果(メニュー)のメニューをクリック
        * @param sender
        * @param e
        */
        private void PopupMenuAnalysisResult_Click(Object sender, EventArgs e)
        {
            // Same toggle as the score menu, here for the analysis-result screen.
            if (currentgamen_id == GAMENID.MENU_RESULT)
                SetPopupMenuShowState(false);
            else
            {
                InitializeResult();
                UpdateMenuState();
            }
        }

        /**
        * 睡眠結果(戻る)をクリック
        * @param sender
        * @param e
        */
        private void result_mae_Click(Object sender, EventArgs e)
        {
            // Same bounds as the score screen's back button; only the result screen is rebuilt.
            if (current_sleep_index > 0)
            {
                current_sleep_index--;
                current_sleep_data = sleep.sleep_data[current_sleep_index];

                InitializeResult();
            }
        }

        /**
        * 睡眠結果(進む)をクリック
        * @param sender
        * @param e
        */
        private void result_tughi_Click(Object sender, EventArgs e)
        {
            // Stops at the last record, as on the score screen.
            if (sleep.sleep_data.Count - 1 > current_sleep_index)
            {
                current_sleep_index++;
                current_sleep_data = sleep.sleep_data[current_sleep_index];

                InitializeResult();
            }
        }

        /**
        * 睡眠結果(メモを保存)をクリック
        * @param sender
        * @param e
        */
        private void memo_Click(Object sender, EventArgs e)
        {
            // The memo is saved through sleep.SaveMemo and mirrored into the in-memory record, so
            // the file and the screen agree without reloading.
            if (current_sleep_data != null)
            {
                sleep.SaveMemo(current_sleep_data.file_path, ctl_Result.textBoxMemo.Text);
                current_sleep_data.memo = ctl_Result.textBoxMemo.Text;


                // When results are configured to be stored on the PC, the memo file is also copied
                // to the user's SD folder. Without a card only a prompt appears; the local save
                // above has already happened.
                if (ConfigControl.IsSdResultDataStorePC())
                {
                    if (ConfigControl.IsExistSD())
                    {
                        String userpath = ConfigControl.GetSleepFilePathInSD(selectUserIndex);
                        String src = "";
                        // dest keeps only the file name after the last backslash and places it
                        // under the SD user folder. For a path with no backslash, LastIndexOf
                        // returns -1, so Substring(0) keeps the whole path.
                        String dest = userpath + "\\" + current_sleep_data.file_path.Substring(current_sleep_data.file_path.LastIndexOf('\\') + 1);

                        // The data-file extension, checking SLEEPDATA_EXP before SLEEPDATA_EXPS,
                        // is swapped for .memo on both sides, so the memo sidecar rather than the
                        // data file is copied.
                        if (dest.Contains(Sleep.SLEEPDATA_EXP))
                        {
                            dest = dest.Replace(Sleep.SLEEPDATA_EXP, ".memo");
                            src = current_sleep_data.file_path.Replace(Sleep.SLEEPDATA_EXP, ".memo");
                        }
                        else if (dest.Contains(Sleep.SLEEPDATA_EXPS))
                        {
                            dest = dest.Replace(Sleep.SLEEPDATA_EXPS, ".memo");
                            src = current_sleep_data.file_path.Replace(Sleep.SLEEPDATA_EXPS, ".memo");
                        }

                        // The source's attributes are adjusted through Common.ChangeFileAttributes
                        // before it is copied with the overwrite argument set. Any exception from
                        // either call is caught and discarded, so the handler ends without a
                        // message.
                        try
                        {
                            Common.ChangeFileAttributes(src);
                            Common.FileCopy(src, dest, true);
                        }
                        catch
                        {
                        }
                    }
                    else
                    {
                        Common.ShowMessageBox("SDメモリーカードを入れてください。");
                    }
                }
            }
            
        }

        /// <summary>
        /// 睡眠結果のチェックボックスをクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkbox_Click(Object sender, EventArgs e)
        {
            if (current_sleep_data != null)
            {
                // chkStatus is a bit set: drink 1, sport 2, nap 4, sickness 8. Checking adds the
                // box's bit and unchecking subtracts it. For example, drink and nap give 5, and
                // clearing nap then gives 1.
                int chkstatus = current_sleep_data.chkStatus;
                // The cast throws for a sender that is not a UserControl1. A UserControl1 other
                // than the four result boxes leaves the value unchanged but is still saved.
                MyCheckBox.UserControl1 chk = (MyCheckBox.UserControl1)sender;

                // The bits are kept with + and -, which relies on each box's bit being added on
                // check and removed on uncheck in turn.
                if (chk.GetCheck())
                {
                    if (chk == ctl_Result.chkDrink)
                        ++chkstatus;

                    if (chk == ctl_Result.chkSport)
                        chkstatus += 2;

                    if (chk == ctl_Result.chkNap)
                        chkstatus += 4;

                    if (chk == ctl_Result.chkSickness)
                        chkstatus += 8;
                }
                else
                {
                    if (chk == ctl_Result.chkDrink)
                        --chkstatus;

                    if (chk == ctl_Result.chkSport)
                        chkstatus -= 2;

                    if (chk == ctl_Result.chkNap)
                        chkstatus -= 4;

                    if (chk == ctl_Result.chkSickness)
                        chkstatus -= 8;
                }
                // Saved as a decimal string via sleep.SaveChkStatus, then cached on the record.
                sleep.SaveChkStatus(current_sleep_data.file_path, chkstatus.ToString());
                current_sleep_data.chkStatus = chkstatus;


                // Same SD mirroring as the memo handler, with .chk as the sidecar extension.
                if (ConfigControl.IsSdResultDataStorePC())
                {
                    if (ConfigControl.IsExistSD())
                    {
                        String userpath = ConfigControl.GetSleepFilePathInSD(selectUserIndex);
                        String src = "";
                        String dest = userpath + "\\" + current_sleep_data.file_path.Substring(current_sleep_data.file_path.LastIndexOf('\\') + 1);

                        if (dest.Contains(Sleep.SLEEPDATA_EXP))
                        {
                            dest = dest.Replace(Sleep.SLEEPDATA_EXP, ".chk");
                            src = current_sleep_data.file_path.Replace(Sleep.SLEEPDATA_EXP, ".chk");
                        }
                        else if (dest.Contains(Sleep.SLEEPDATA_EXPS))
                        {
                            dest = dest.Replace(Sleep.SLEEPDATA_EXPS, ".chk");
                            src = current_sleep_data.file_path.Replace(Sleep.SLEEPDATA_EXPS, ".chk");
                        }
                        try
                        {
                            Common.ChangeFileAttributes(src);
                            Common.FileCopy(src, dest, true);
                        }
                        catch
                        {
                        }
                    }
                    else
                    {
                        Common.ShowMessageBox("SDメモリーカードを入れてください。");
                    }
                }
            }
        }

        /// <summary>
        /// Writes the record's src text verbatim to the chosen path. StreamWriter(path) overwrites
        /// an existing file and encodes as UTF-8 without a byte-order mark. Cancelling the dialog
        /// writes nothing.
        /// </summary>
        private void CSV_Click(Object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();

            saveFileDialog.Filter = "CSV Files (*.csv)|*.csv";
            // RestoreDirectory puts the process's current directory back after the dialog closes.
            saveFileDialog.RestoreDirectory = true;

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                System.IO.StreamWriter sw = new System.IO.StreamWriter(saveFileDialog.FileName);
                sw.Write(current_sleep_data.src);
                sw.Close();
            }
        }

        /**
        * 睡眠日誌(メニュー)をクリック
        * @param sender
        * @param e
        */
        private void PopupMenuSleepNissi_Click(Object sender, EventArgs e)
        {
            // The diary is built only when records exist, and flag_checknull is set only then; the
            // menu state is updated either way.
            if (currentgamen_id == GAMENID.MENU_NISSI)
                SetPopupMenuShowState(false);
            else
            {
                if (sleep.sleep_data.Count > 0)
                {
                    InitializeNisshi();
                    flag_checknull = true;
                }
                UpdateMenuState();
            }
        }

        /**
        * 睡眠日誌(戻る)をクリック
        * @param sender
        * @param e
        */
        private void nissimae_Click(Object sender, EventArgs e)
        {
            if (current_sleep_index > 0)
            {
                current_sleep_index--;
                current_sleep_data = sleep.sleep_data[current_sleep_index];

                // A record starting before 13:00 is filed under the previous day. A01 at 02:30 on
                // the 5th gives nissi_time 02:30 on the 4th, while 22:00 on the 4th stays on the
                // 4th, so a night crossing midnight keeps one date.
                nissi_time = current_sleep_data.A01;

                if (13 > nissi_time.Hour)
                    nissi_time = nissi_time.AddDays(-1);

                // Redraws the diary from nissi_time without re-running the screen initializer.
                DrawNissi();
            }
        }

        /**
        * 睡眠日誌(進む)をクリック
        * @param sender
        * @param e
        */
        private void nissitugi_Click(Object sender, EventArgs e)
        {
            // Forward counterpart, stopping at the last record and applying the same 13:00 rule.
            if (sleep.sleep_data.Count - 1 > current_sleep_index)
            {
                current_sleep_index++;
                current_sleep_data = sleep.sleep_data[current_sleep_index];

                nissi_time = current_sleep_data.A01;

                if (13 > nissi_time.Hour)
                    nissi_time = nissi_time.AddDays(-1);

                DrawNissi();
            }
        }

        /**
        * 推移グラフ(メニュー)をクリック
        * @param sender
        * @param e
        */
        private void PopupMenuSuiiGraph_Click(Object sender, EventArgs e)
        {
            // Same pattern as the diary menu: build only with data, then refresh the menu state.
            if (currentgamen_id == GAMENID.MENU_GURAFU)
                SetPopupMenuShowState(false);
            else
            {
                if (0 < sleep.sleep_data.Count)
                {
                    InitializeGurafu();
                    flag_checknull = true;
                }
                UpdateMenuState();
            }
        }

        /**
        * 推移グラフ(戻る)をクリック
        * @param sender
        * @param e
        */
        private void gurafumae_Click(Object sender, EventArgs e)
        {
            // Daily mode steps to the previous record and rebuilds the screen with
            // InitializeGurafu. Weekly and monthly modes only move gurafu_time and redraw, bounded
            // by the first record's date.
            if (gurafu_kikan == 0)
            {
                if (current_sleep_index > 0)
                {
                    current_sleep_index--;
                    current_sleep_data = sleep.sleep_data[current_sleep_index];

                    gurafu_time = current_sleep_data.A01;

                    if (13 > gurafu_time.Hour)
                        gurafu_time = gurafu_time.AddDays(-1);

                    InitializeGurafu();
                }
            }
            else if (gurafu_kikan == 1)
            {
                // first is the first record's date under the same 13:00 rule as gurafu_time, so
                // both sides compare as night-of dates.
                DateTime first = sleep.sleep_data[0].A01;

                if (13 > sleep.sleep_data[0].A01.Hour)
                {
                    first = first.AddDays(-1);
                }

                // Both dates go to the Saturday strictly before them. If the first record's
                // Saturday is not earlier, the shown week already holds the first record and the
                // click is ignored. For example, first on Wed 10th and gurafu_time on Fri 12th
                // both give Sat 6th, so nothing moves.
                DateTime prev_first_sat = GetPrevSaturday(first);
                DateTime prev_mon = GetPrevSaturday(gurafu_time);

                if (prev_first_sat >= prev_mon)
                    return;

                // gurafu_time now sits on a Saturday, so each further weekly back click moves
                // exactly seven days.
                gurafu_time = prev_mon;
                DrawGurafu();
            }
            else if (gurafu_kikan == 2)
            {
                DateTime first = sleep.sleep_data[0].A01;

                if (13 > sleep.sleep_data[0].A01.Hour)
                {
                    first = first.AddDays(-1);
                }
                // Stops only when the year matches and the first record's month is the same or
                // later. AddMonths clamps the day, so 31 March becomes 28 or 29 February.
                if (first.Year == gurafu_time.Year && first.Month >= gurafu_time.Month)
                    return;
                gurafu_time = gurafu_time.AddMonths(-1);
                DrawGurafu();
            }
        }

        /**
        * 推移グラフ(進む)をクリック
        * @param sender
        * @param e
        */
        private void gurafutugi_Click(Object sender, EventArgs e)
        {
            // Forward mirror of the back button. Only daily mode checks against the last record;
            // weekly and monthly modes move gurafu_time forward and redraw without a bound.
            if (gurafu_kikan == 0)
            {
                if (sleep.sleep_data.Count - 1 > current_sleep_index)
                {
                    current_sleep_index++;
                    current_sleep_data = sleep.sleep_data[current_sleep_index];

                    gurafu_time = current_sleep_data.A01;

                    if (13 > gurafu_time.Hour)
                        gurafu_time = gurafu_time.AddDays(-1);

                    InitializeGurafu();
                }
            }
            else if (gurafu_kikan == 1)
            {
                // From a Saturday this gives the next Saturday seven days on; from a Friday it
                // gives the next day.
                gurafu_time = GetNextSaturday(gurafu_time);
                DrawGurafu();
            }
            else if (gurafu_kikan == 2)
            {
                gurafu_time = gurafu_time.AddMonths(1);
                DrawGurafu();
            }
        }

        /// <summary>
        /// The do-while subtracts a day before the first test. A Saturday input therefore returns
        /// the Saturday a week earlier, and any other day returns the most recent Saturday before
        /// it, within 7 steps; the time of day is kept.
        /// </summary>
        private DateTime GetPrevSaturday(DateTime src)
        {
            do
            {
                src = src.AddDays(-1);
            }
            while (src.DayOfWeek != DayOfWeek.Saturday);
            return src;
        }
        /// <summary>
        /// Forward mirror: at least one day ahead, so a Saturday yields the following Saturday.
        /// </summary>
        private DateTime GetNextSaturday(DateTime src)
        {
            do
            {
                src = src.AddDays(1);
            }
            while (src.DayOfWeek != DayOfWeek.Saturday);
            return src;
        }

        /**
        * 推移グラフ(一日毎)をクリック
        * @param sender
        * @param e
        */
        private void gurafu_itinitiClick(Object sender, EventArgs e)
        {
            // The daily, weekly and monthly views use the back and next arrows; only the weekday
            // view hides them.
            ctl_gurafu.picBoxMae.Visible = true;
            ctl_gurafu.picBoxTugi.Visible = true;
            switch (gurafu_kikan)
            {
                // A month view is first snapped to day 1 of its month by formatting and parsing
                // the date.
                case 2:
                    //月なら月の初日からにする
                    gurafu_time = DateTime.Parse(string.Format("{0}/{1:00}/{2:00}", gurafu_time.Year, gurafu_time.Month, 1));
                    break;
                case 1:
                    //週なら直前の日曜日からにする
                    while (gurafu_time.DayOfWeek != DayOfWeek.Sunday)
                    {
                        gurafu_time = gurafu_time.AddDays(-1);
                    }
                    break;
            }
            //昼１２時での日付が２点状態の古いものの場合
            DateTime first = sleep.sleep_data[0].A01;

            if (13 > sleep.sleep_data[0].A01.Hour)
            {
                first = first.AddDays(-1);
            }

            if (first > gurafu_time) gurafu_time = first;
            gurafu_kikan = 0;
            // The daily view opens on the current record's night, using the same 13:00 rule as the
            // back and next buttons.
            gurafu_time = current_sleep_data.A01;
            if (13 > gurafu_time.Hour)
                gurafu_time = gurafu_time.AddDays(-1);
            DrawGurafu();
        }

        /**
        * 推移グラフ(一週毎)をクリック
        * @param sender
        * @param e
        */
        private void gurafu_syuuClick(Object sender, EventArgs e)
        {
            ctl_gurafu.picBoxMae.Visible = true;
            ctl_gurafu.picBoxTugi.Visible = true;
            switch (gurafu_kikan)
            {
                case 2:
                    //月なら月初直前の日曜日からにする
                    gurafu_time = DateTime.Parse(string.Format("{0}/{1:00}/{2:00}", gurafu_time.Year, gurafu_time.Month, 1));
                    while (gurafu_time.DayOfWeek != DayOfWeek.Sunday)
                    {
                        gurafu_time = gurafu_time.AddDays(-1);
                    }
                    break;
            }
            // gurafu_time is taken from the current record. If its Saturday-bounded week is not
            // later than the first record's, it is replaced by the first record's date, so the
            // week view starts there.
            gurafu_time = current_sleep_data.A01;
            if (13 > gurafu_time.Hour)
                gurafu_time = gurafu_time.AddDays(-1);
            DateTime first = sleep.sleep_data[0].A01;
            if (13 > sleep.sleep_data[0].A01.Hour)
            {
                first = first.AddDays(-1);
            }
            DateTime prev_first_sat = GetPrevSaturday(first);
            DateTime prev_mon = GetPrevSaturday(gurafu_time);

            if (prev_first_sat >= prev_mon)
                gurafu_time = first;

            // The mode is set after gurafu_time, so DrawGurafu reads both already updated.
            gurafu_kikan = 1;
            DrawGurafu();
        }

        /**
        * 推移グラフ(一ヶ月毎)をクリック
        * @param sender
        * @param e
        */
        private void gurafu_tukiClick(Object sender, EventArgs e)
        {
            ctl_gurafu.picBoxMae.Visible = true;
            ctl_gurafu.picBoxTugi.Visible = true;
            // The month view starts from the current record's night. The back button compares only
            // year and month, so the day of the month is carried along.
            gurafu_kikan = 2;
            gurafu_time = current_sleep_data.A01;
            if (13 > gurafu_time.Hour)
                gurafu_time = gurafu_time.AddDays(-1);
            DrawGurafu();
        }

        /**
        * 推移グラフ(曜日毎)をクリック
        * @param sender
        * @param e
        */
        private void gurafu_youbiClick(Object sender, EventArgs e)
        {
            // The weekday view has no period to step through, so both arrows are hidden; choosing
            // any other view shows them again.
            ctl_gurafu.picBoxMae.Visible = false;
            ctl_gurafu.picBoxTugi.Visible = false;

            gurafu_kikan = 3;
            DrawGurafu();
        }

        /// <summary>
        /// Both arrow handlers only redraw with the current mode and gurafu_time.
        /// </summary>
        private void gurafu_maeClick(Object sender, EventArgs e)
        {
            DrawGurafu();
        }
        private void gurafu_tugiClick(Object sender, EventArgs e)
        {
            DrawGurafu();
        }

        /**
        * 睡眠データ集計 (メニュー) Click
        * @callee Menu(popupメニュー)
        */
        private void PopupMenuDataTotalize_Click(Object sender, EventArgs e)
        {
            // The aggregate screen is built only when there is data; the menu state is updated
            // either way.
            if (currentgamen_id == GAMENID.MENU_DATA)
                SetPopupMenuShowState(false);
            else
            {
                if (0 < sleep.sleep_data.Count)
                    InitializeData();

                UpdateMenuState();
            }
        }

        /**
        * (集計画面) 睡眠時間が一番長い睡眠データをクリック
        * @param sender
        * @param e
        */
        private void datasyuukei_JikanSaityouClick(Object sender, EventArgs e)
        {
            // Jumps to the record data_syuukei marked as longest and opens it with
            // InitializeSutenji. Index and record are both set, so back and next continue from
            // this record.
            current_sleep_index = data_syuukei.JikanLongestIndex;
            current_sleep_data = sleep.sleep_data[current_sleep_index];
            InitializeSutenji();
        }

        /**
        * (集計画面) 睡眠時間が一番短い睡眠データをクリック
        * @param sender
        * @param e
        */
        private void datasyuukei_JikanSaitanClick(Object sender, EventArgs e)
        {
            // Same jump for the shortest record.
            current_sleep_index = data_syuukei.JikanShortestIndex;
            current_sleep_data = sleep.sleep_data[current_sleep_index];
            InitializeSutenji();
        }

        /**
        * (集計画面) 睡眠データの中で得点が一番高い睡眠データをクリック
        * @param sender
        * @param e
        */
        private void datasyuukei_TensuSaikouClick(Object sender, EventArgs e)
        {
            // Score extremes open on the score screen instead, via InitializeTensuu.
            current_sleep_index = data_syuukei.TensuHighestIndex;
            current_sleep_data = sleep.sleep_data[current_sleep_index];
            InitializeTensuu();
        }

        /**
        * (集計画面) 睡眠データの中で得点が一番低い睡眠データをクリック
        * @param sender
        * @param e
        */
        private void datasyuukei_TensuSaiteiClick(Object sender, EventArgs e)
        {
            current_sleep_index = data_syuukei.TensuLowestIndex;
            current_sleep_data = sleep.sleep_data[current_sleep_index];
            InitializeTensuu();
        }

        /**
        * (集計画面) アラート数をクリック
        * @param sender
        * @param e
        */
        private void datasyuukei_GotoAlertClick(Object sender, EventArgs e)
        {
            // Switches the aggregate view to its alert listing.
            InitializeDataAlert();
        }

        /**
        * (集計画面) データ数をクリック
        * @param sender
        * @param e
        */
        private void datasyuukei_GotoDataClick(Object sender, EventArgs e)
        {
            // Rebuilds the aggregate screen.
            InitializeData();
        }


        private void Print_Click(Object sender, EventArgs e)
        {
            // Printing needs a selected record; with none the click does nothing.
            if (current_sleep_data != null)
            {
                NewPrint();
            }
        }

        private void NewPrint()
        {
            // The builder for the current screen runs before the document exists, because
            // Document_PrintPage draws printBox.Image, which PrintGraph, for one, replaces.
            // Screens not listed return before any print document is made.
            switch (currentgamen_id)
            {
                case GAMENID.MENU_SUTENJI:
                case GAMENID.MENU_TENSUI:
                case GAMENID.MENU_RESULT:
                    PrintSleepReport();
                    break;
                case GAMENID.MENU_GURAFU:
                    PrintGraph();
                    break;
                case GAMENID.MENU_NISSI:

                    PrintSleepRhythm();
                    break;
                default:
                    return;
            }

            PrintDocument pd = new PrintDocument();
            // Landscape with margins of 10, in the hundredths of an inch that PrintDocument
            // margins use.
            pd.DefaultPageSettings.Landscape = true;
            pd.DefaultPageSettings.Margins.Top = 10;
            pd.DefaultPageSettings.Margins.Bottom = 10;
            pd.DefaultPageSettings.Margins.Left = 10;
            pd.DefaultPageSettings.Margins.Right = 10;

            PrintPreviewDialog printPreviewDialog1 = new PrintPreviewDialog();

            printPreviewDialog1.Document = pd;

            // PrintPage renders the page; BeginPrint intercepts real printing started from the
            // preview's print button.
            printPreviewDialog1.Document.PrintPage += new PrintPageEventHandler(Document_PrintPage);
            printPreviewDialog1.Document.BeginPrint += new PrintEventHandler(Document_BeginPrint);

            printPreviewDialog1.Height = 728;
            printPreviewDialog1.Width = 1024;

            // Modal, so NewPrint returns only after the preview is closed.
            printPreviewDialog1.ShowDialog();



        }

        private void Document_BeginPrint(object sender, PrintEventArgs e)
        {
            try
            {
                PrintDocument doc = sender as PrintDocument;
                // While the preview renders, IsPreview is true and nothing happens. The preview's
                // print button starts a non-preview job, which is cancelled and replaced by a
                // printer dialog. On OK the same document is printed with BeginPrint detached, so
                // this handler does not cancel the nested Print, and it is reattached for later
                // prints.
                if (doc != null && !doc.PrintController.IsPreview)
                {
                    e.Cancel = true;
                    ctl_kekka.printDialog1.Document = doc;
                    // Removing before adding leaves PrintPage attached once, since NewPrint
                    // already attached it to this document.
                    ctl_kekka.printDialog1.Document.PrintPage -= new PrintPageEventHandler(Document_PrintPage);
                    ctl_kekka.printDialog1.Document.PrintPage += new PrintPageEventHandler(Document_PrintPage);
                    if (ctl_kekka.printDialog1.ShowDialog() == DialogResult.OK)
                    {
                        doc.BeginPrint -= Document_BeginPrint;
                        ctl_kekka.printDialog1.Document.Print();
                        doc.BeginPrint += Document_BeginPrint;
                    }
                }
            }
            catch (Exception)
            {
                // Any failure, including from the printer dialog or Print, ends in a message
                // instead of leaving the print event.
                Common.ShowMessageBox("ファイルを印刷できませんでした。");
            }
        }

        private void Document_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Draws the prepared image at the page origin.
            e.Graphics.DrawImage(printBox.Image, 0, 0);
        }

        private PictureBox PrintGraph()
        {
            // start is 14 days before the current record, and the header shows start to start +
            // 13, a 14-day span.
            DateTime start = current_sleep_data.A01.AddDays(-13 - 1);
            // Left axis: num = 13 hour labels 0, 2, … 24, rising from y 895 by 48, so 24 sits at
            // 895 − 12 × 48 = 319. Right axis: index = 11 score labels 0 to 100 by 10, rising from
            // y 895 by 58, so 100 sits at 315.
            int index = 11, num = 13, first = 0, step = 2;
            double xfirst = 277, yfirst = 895;
            double ystep = 48, xstep = 2 * ystep;
            int second = 0;
            int secondStep = 10;
            double xsecondFirst = 1618, ysecondFirst = 895;
            double secondyStep = 58, secondxStep = 2 * secondyStep;
            // Score points and bars share baseline y 909 (xpie) and column origin x 295. Each
            // column is 90 wide, or 180 when there are 7 boxes; that layout also loads the second
            // background image and shifts captions by 60.
            double ypie = 580, xpie = 909, xpieFirst = 295, xpieStep = 90;
            int captionOffsetX = 0;
            if (boxes.Length == 7)
            {
                xpieStep *= 2;
                captionOffsetX = 60;
            }
            // ypiefactor gives 5.8 px per score point, so a score of 50 plots at 909 − 290 = 619.
            // xpiefactor scales bar values by 580 / 1440 ≈ 0.403 px per unit, so 1440 units fill
            // the 580 px plot height.
            double ypiefactor = ypie / 100;
            double xpiefactor = ypie / 1440;
            string[] sleepTitleNames = { "覚　醒", "R E M", "浅睡眠", "深睡眠" };
            StringFormat sfr = new StringFormat();
            sfr.Alignment = StringAlignment.Far;
            Brush b = new SolidBrush(grey89Color);
            Brush blue = new SolidBrush(blue236Color);
            Brush red = new SolidBrush(red232Color);

            // Text and shapes are drawn straight onto the image taken from resources;
            // Document_PrintPage later prints that image.
            printBox = new PictureBox();
            printBox.SizeMode = PictureBoxSizeMode.AutoSize;
            if (boxes.Length == 7)
            {
                printBox.Image = (Image)(resources.GetObject("PrintGraph2"));
            }
            else
            {
                printBox.Image = (Image)(resources.GetObject("PrintGraph"));
            }
            Graphics bitmapg = Graphics.FromImage(printBox.Image);
            try
            {
                bitmapg.DrawString("推移グラフ", font22B, b, new Point(80, 165));
                bitmapg.DrawString(ctl_gurafu.lblTitle.Text, font18, b, new Point(355, 170));
                bitmapg.DrawString(String.Format("{0,4}年{1:00}月{2:00}日～{3:00}月{4:00}日  ID: {5}", start.Year, start.Month, start.Day, start.AddDays(13).Month, start.AddDays(13).Day, currentUser.name), font14, b, new RectangleF(458, 178, 1215, 30), sfr);
                bitmapg.DrawString("時間", font10, b, new Point(240, 270));
                bitmapg.DrawString("点数", font10, b, new Point(1570, 270));

                bitmapg.DrawString("(%)", font14, b, 1570.0f, 1085.0f);

                // DirectionRightToLeft makes each axis number end at its x, so labels of different
                // widths line up on the right.
                StringFormat strFormat = new StringFormat(StringFormatFlags.DirectionRightToLeft);

                for (int i = 0; i < num; i++)
                {
                    int hour = first + (i * step);
                    Font font = fontMUG12;
                    Brush brush = b;
                    int px = (int)(xfirst);
                    int py = (int)(yfirst - (i * ystep));
                    bitmapg.DrawString(hour.ToString(), font, brush, px, py, strFormat);
                }

                for (int i = 0; i < index; i++)
                {
                    int score = second + (i * secondStep);
                    Font font = fontMUG12;
                    Brush brush = b;
                    int px = (int)(xsecondFirst);
                    int py = (int)(ysecondFirst - (i * secondyStep));
                    bitmapg.DrawString(score.ToString(), font, brush, px, py, strFormat);
                }

                Point[] scorePoints = new Point[boxes.Length];
                for (int i = 0; i < boxes.Length; i++)
                {
                    // Each score point sits at the centre of its column: with 14 boxes x = 295 +
                    // 90i + 45 (340, 430, …), with 7 boxes x = 295 + 180i + 90.
                    scorePoints[i].X = (int)(xpieFirst) + i * (int)(xpieStep) + (int)(xpieStep / 2);
                    scorePoints[i].Y = (int)(xpie) - Convert.ToInt32(boxes[i].Point * ypiefactor);
                    Brush bbrush = boxes[i].DateTimeCaptionBrush;
                    bitmapg.DrawString(boxes[i].DateTimeCaption, fontMUG10, bbrush, (float)(308 + (i * xpieStep) + captionOffsetX), 918);
                    // PrintPercentage rounds each share separately, and deep sleep takes the
                    // remainder, so the four printed values add to 100; with no data all four are
                    // 0.
                    double wakingPercentage = PrintPercentage(boxes[i], boxes[i].D1);
                    double remPercentage = PrintPercentage(boxes[i], boxes[i].D3);
                    double lightPercentage = PrintPercentage(boxes[i], boxes[i].D5);
                    double deepPercentage;
                    if (boxes[i].Sum() == 0)
                        deepPercentage = 0;
                    else
                        deepPercentage = 100 - wakingPercentage - remPercentage - lightPercentage;
                    // Percentage rows sit 37 px apart at 980–1091, level with the row labels drawn
                    // from 982. In the 7-box layout each column shifts right by 60 − 17 = 43.
                    bitmapg.DrawString(wakingPercentage.ToString("00"), font10, bbrush, (float)(325 + (i * xpieStep) + (captionOffsetX == 0 ? 0 : captionOffsetX - 17)), 980);
                    bitmapg.DrawString(remPercentage.ToString("00"), font10, bbrush, (float)(325 + (i * xpieStep) + (captionOffsetX == 0 ? 0 : captionOffsetX - 17)), 1017);
                    bitmapg.DrawString(lightPercentage.ToString("00"), font10, bbrush, (float)(325 + (i * xpieStep) + (captionOffsetX == 0 ? 0 : captionOffsetX - 17)), 1054);
                    bitmapg.DrawString(deepPercentage.ToString("00"), font10, bbrush, (float)(325 + (i * xpieStep) + (captionOffsetX == 0 ? 0 : captionOffsetX - 17)), 1091);
                    // Bar width is 40 in a 90 column or 100 in a 180 column, centred by
                    // PrintRectangle.
                    PrintRectangle(bitmapg, boxes[i], i, (float)(xpiefactor), boxes.Length == 7 ? 180 : 90, boxes.Length == 7 ? 100 : 40);
                    bitmapg.FillEllipse(b, scorePoints[i].X - 3.5f, scorePoints[i].Y - 3.5f, 7, 7);

                    // Axis captions go beside the first bar's top and beside the last score point.
                    if (i == 0)
                        bitmapg.DrawString("睡眠時間", font10B, b, 310, 870 - boxes[i].Height);
                    else if (i == boxes.Length - 1)
                        bitmapg.DrawString("睡眠点数", font10B, b, 1430, scorePoints[i].Y - 35);
                }
                // The markers are joined in box order into one polyline. DrawLines needs at least
                // two points, so boxes must hold two or more.
                using (Pen pen = new System.Drawing.Pen(b, 2f)) bitmapg.DrawLines(pen, scorePoints);

                // Stage names are drawn twice: as the bar legend from y 778 every 36 px, and as
                // the labels of the percentage rows from y 982 every 37 px.
                for (int i = 0; i < sleepTitleNames.Length; i++)
                {
                    bitmapg.DrawString(sleepTitleNames[i], font10, b, new PointF(156, 778 + (i * 36)));
                    bitmapg.DrawString(sleepTitleNames[i], font10, b, new PointF(190, 982 + (i * 37)));
                }
            }
            finally
            {
                // The Graphics and brushes are disposed even if drawing throws; printBox and its
                // image stay alive for printing.
                if (bitmapg != null)
                    bitmapg.Dispose();
                b.Dispose();
                blue.Dispose();
                red.Dispose();
            }
            printBox.Refresh();
            return printBox;
        }

        /// <summary>
        /// Stacks one column bottom-up from y 909: deep (D7), light (D5), REM (D3), then waking
        /// (D1), each height being value × pie. x centres the bar as 295 + (space − width)/2 + idx
        /// × space; idx 2 in the 14-box layout gives 295 + 25 + 180 = 500. An empty box draws
        /// nothing.
        /// </summary>
        private void PrintRectangle(Graphics g, PicBox box, int idx, float pie, float space, float width)
        {
            if (box.Sum() > 0)
            {
                double D1 = pie * box.D1;
                double D3 = pie * box.D3;
                double D5 = pie * box.D5;
                double D7 = pie * box.D7;

                float x = 295f + (space - width) / 2 + (idx * space); ;

                g.FillRectangle(new SolidBrush(Common.deepSleep_Color), x, (float)(909f - D7), width, (float)D7);
                g.FillRectangle(new SolidBrush(Common.lightSleep_Color), x, (float)(909 - D7 - D5), width, (float)D5);
                g.FillRectangle(new SolidBrush(Common.REM_Color), x, (float)(909 - D7 - D5 - D3), width, (float)D3);
                g.FillRectangle(new SolidBrush(Common.wakingUp_Color), x, (float)(909 - D7 - D5 - D3 - D1), width, (float)D1);
            }
        }

        /// <summary>
        /// Returns data as a whole percentage of box.Sum(), or 0 when either is zero. Math.Round
        /// rounds halves to even, so 90 of 480 (18.75) gives 19 and 60 of 480 (12.5) gives 12.
        /// </summary>
        private double PrintPercentage(PicBox box, double data)
        {
            if (box.Sum() == 0 || data == 0)
                return 0;
            return Math.Round((data * 100) / box.Sum());
        }
    }
}
