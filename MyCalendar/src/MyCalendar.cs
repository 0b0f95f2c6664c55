/*
 * Declares a delegate type for void handlers taking a single DateTime.
 */
using System;
using System.Windows.Forms;

namespace MyCalendar {
    public delegate void DlgtDayClick(DateTime dtClickDay);
}
