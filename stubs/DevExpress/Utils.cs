// Stand-in for DevExpress WinForms (DevExpress.Utils, DevExpress.Data, DevExpress.XtraEditors.Mask):
// only the members the plug-in calls, built on Windows Forms. Styling settings are kept and
// applied where Windows Forms can show them; format and mask strings are kept and never parsed.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum FormatType { None, Numeric, DateTime }

    public class FormatInfo
    {
        public string FormatString { get; set; } = "";
        public FormatType FormatType { get; set; }
    }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBackColor { get; set; }
    }

    public class AppearanceObject
    {
        Font font;
        Color foreColor, backColor;
        internal Action Changed;

        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public Font Font { get { return font; } set { font = value; Changed?.Invoke(); } }
        public Color ForeColor { get { return foreColor; } set { foreColor = value; Changed?.Invoke(); } }
        public Color BackColor { get { return backColor; } set { backColor = value; Changed?.Invoke(); } }
        public Color BackColor2 { get; set; }
        public Color BorderColor { get; set; }

        // An empty colour gives the control back its default colour.
        internal void ApplyTo(Control c)
        {
            if (font != null) c.Font = font;
            c.ForeColor = foreColor;
            c.BackColor = backColor;
        }
    }
}

namespace DevExpress.Data
{
    public static class CurrencyDataController
    {
        public static bool DisableThreadingProblemsDetection { get; set; }
    }
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, DateTime, Numeric, RegEx }

    public class MaskProperties
    {
        public string EditMask { get; set; } = "";
        public MaskType MaskType { get; set; }
    }
}
