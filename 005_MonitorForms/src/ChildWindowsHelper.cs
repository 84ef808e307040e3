using System.Drawing;

namespace Monitor.Forms
{
    /// <summary>
    /// Where the main window places its child windows; it sets both bounds from its client area
    /// before it opens them, and each child takes its bounds when it loads.
    /// </summary>
    public static class ChildWindowsHelper
    {
        public static Rectangle AlarmStatesBounds { get; set; }
        public static Rectangle SignalsArchivBounds { get; set; }
    }

    /// <summary>
    /// Captions of the alarm-states window; "%" stands for the row count. The window's TextChanged
    /// puts the count in place of " % ", spaces included, so the caption ends "(n)".
    /// </summary>
    public static class LocaleStrings
    {
        public static string frmChildAlarmStates = "Alarm states ( % )";
        public static string frmChildClosedStates = "Closed states ( % )";
    }
}
