/*
 * Mutable holder pairing an Idx and Cnt with a drawing Pen and a start and end point in
 * floating-point coordinates.
 */
using System.Drawing;

namespace SleepScan
{
    public class MyPoint
    {
        public int Idx
        {
            get;
            set;
        }

        public int Cnt
        {
            get;
            set;
        }

        public System.Drawing.Pen Pen { get; set; }
        public System.Drawing.PointF StartP { get; set; }
        public System.Drawing.PointF EndP { get; set; }
    }
}
