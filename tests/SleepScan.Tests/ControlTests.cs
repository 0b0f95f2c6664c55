/*
 * Unit tests for four custom WinForms controls (a calendar, a block progress bar, a check box and
 * a radio button), each built on its own without a form. Clicks are raised by calling the
 * protected OnClick through reflection, and each test then reads back the control's state, the
 * date it handed out or the images it shows.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace SleepScan.Tests
{
    public class ControlTests
    {
        // Raises Click on a control as a mouse click would (Control.OnClick is protected).
        static void Click(Control c)
        {
            // Invoking the MethodInfo taken from typeof(Control) still dispatches to a subclass's
            // override, so the control's own click handling runs as it would for a real click.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });
        }

        [Fact]
        public void L1_CalendarHandsClickedDateAndClampsMonth()
        {
            var cal = new MyCalendar.UserControl1("result");
            DateTime got = default;
            cal.DayClick = d => got = d;
            // Cell names carry a two-digit index from 00 to 41 over a six-week grid, and cell k
            // holds the month's first day plus k minus its start cell. For September 2015, which
            // starts in cell 2, day41 gives 41 − 2 = 39 days after 1 September, which is 10
            // October.
            Func<string, DateTime> clickCell = n => { Click(cal.Controls[n]); return got; };

            cal.SetMonth(2015, 9); // September 2015 starts on a Tuesday (cell 2)
            Assert.Equal(new DateTime(2015, 8, 30), clickCell("day00"));
            Assert.Equal(new DateTime(2015, 9, 1), clickCell("day02"));
            Assert.Equal(new DateTime(2015, 10, 1), clickCell("day32"));
            Assert.Equal(new DateTime(2015, 10, 10), clickCell("day41"));

            cal.SetMonth(2009, 1); // below MIN_MONTH 2010/04 (starts on a Thursday, cell 4)
            Assert.Equal(new DateTime(2010, 4, 1), clickCell("day04"));

            // The sleep date also bounds the month from below. At 03:00 the date counts for 28
            // February, so asking for January 2014 shows February 2015 rather than March.
            cal.SetSleepDate(new DateTime(2015, 3, 1, 3, 0, 0)); // before 13:00: night of Feb 28
            cal.SetMonth(2014, 1);
            Assert.Equal(new DateTime(2015, 2, 1), clickCell("day00")); // February 2015 starts on a Sunday
        }

        [Fact]
        public void L2_ProgressBarFillsOneBlockPerFiveCounts()
        {
            var bar = new MyProgressBar.UserControl1();
            // The 20 block boxes are the PictureBoxes other than the base pictureBox1; a filled one has an image.
            var blocks = bar.Controls.OfType<PictureBox>().Where(p => p.Name != "pictureBox1").ToList();
            Func<int> filled = () => blocks.Count(p => p.Image != null);
            Assert.Equal(20, blocks.Count);
            // One block is filled per whole five counts. 14 fills 14 / 5 = 2 blocks, one more
            // count makes 15 and 3 blocks, 100 fills all 20, and 0 empties them.
            bar.SetCount(14);
            Assert.Equal(2, filled());
            bar.AddCount(1);
            Assert.Equal(3, filled());
            bar.SetCount(100);
            Assert.Equal(20, filled());
            bar.SetCount(0);
            Assert.Equal(0, filled());
        }

        [Fact]
        public void L3_CheckBoxTogglesBeforeClickHandlersUnlessDisabled()
        {
            var chk = new MyCheckBox.UserControl1("checkGrey");
            var seen = new System.Collections.Generic.List<bool>();
            // The handler records GetCheck at the moment Click is raised, so seen shows whether
            // the box had already toggled when its subscribers ran.
            chk.Click += (s, e) => seen.Add(((MyCheckBox.UserControl1)s).GetCheck());
            var off = chk.BackgroundImage;
            Assert.NotNull(off);

            Click(chk);
            Assert.True(chk.GetCheck());
            Assert.NotSame(off, chk.BackgroundImage);
            Click(chk);
            Assert.False(chk.GetCheck());

            chk.SetEnable(false);
            Click(chk);
            Assert.False(chk.GetCheck());
            chk.SetCheck(true); // the host still sets a disabled box
            Assert.True(chk.GetCheck());
            // The third entry comes from the disabled click: Click is still raised but the state
            // stays false. The later SetCheck adds no entry, so it raises no Click.
            Assert.Equal(new[] { true, false, false }, seen);
        }

        [Fact]
        public void L4_RadioIsUncheckedAtFirstAndKeepsItsSetState()
        {
            var radio = new MyRadio.UserControl1();
            Assert.False(radio.GetCheck());
            var off = radio.BackgroundImage;
            radio.SetCheck(true);
            // A click on a checked radio leaves it checked; only SetCheck turns it off.
            Click(radio);
            Assert.True(radio.GetCheck());
            Assert.NotSame(off, radio.BackgroundImage);
            radio.SetCheck(false);
            Assert.False(radio.GetCheck());
        }
    }
}
