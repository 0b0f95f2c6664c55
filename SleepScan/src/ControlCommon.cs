/*
 * Holds seven Label fields, including btnDataExist, so they can be handed around as one object.
 */
using System.Windows.Forms;

namespace SleepScan
{
    class ControlCommon
    {
        public Label lblOK;
        public Label lblAnalysis;
        public Label lblCancel;
        public Label lblReturn;
        public Label lblDelete;
        public Label btnDataExist;
        public Label lblTabTitle;
    }
}
