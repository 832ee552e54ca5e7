// Stand-in for the AxataModernUI control library: plain WinForms subclasses with only the
// members the code sets or calls.
using System.Drawing;
using System.Windows.Forms;
using AxataModernUI.Components;
using AxataModernUI.Style;

namespace AxataModernUI.Controls
{
    public enum EConversion { Normal }

    public class AxataForm : Form { }

    public class AxataLabel : Label
    {
        public AxataColorStyle Style { get; set; }
        public AxataThemeStyle Theme { get; set; }
        public AxataStyleManager StyleManager { get; set; }
    }

    public class AxataProgressBar : ProgressBar
    {
        public new AxataColorStyle Style { get; set; }
        public AxataThemeStyle Theme { get; set; }
        public AxataStyleManager StyleManager { get; set; }
        public ProgressBarStyle ProgressBarStyle { get => base.Style; set => base.Style = value; }
        public AxataProgressBarSize FontSize { get; set; }
        public AxataProgressBarWeight FontWeight { get; set; }
        public bool HideProgressText { get; set; }
        public ContentAlignment TextAlign { get; set; }
    }

    public class AxataProgressIndicator : Control
    {
        public AxataColorStyle Style { get; set; }
        public AxataThemeStyle Theme { get; set; }
        public AxataStyleManager StyleManager { get; set; }
        public bool AutoStart { get; set; }
        public Color CircleColor { get; set; }
        public int AnimationSpeed { get; set; }
        public float Percentage { get; set; }
    }

    public class AxataTextBoxSeparator : TextBox
    {
        public AxataColorStyle Style { get; set; }
        public AxataThemeStyle Theme { get; set; }
        public AxataStyleManager StyleManager { get; set; }
        public EConversion Conversion { get; set; }
        public bool AutoEnter { get; set; }
        public bool FocusSelectAllText { get; set; }
        public bool LetterOnly { get; set; }
        public bool NumericOnly { get; set; }
        public bool SelectionText { get; set; }
        public bool ThousandSeparator { get; set; }
        public bool UseCostumStyle { get; set; }
        public Color EnterFocusColor { get; set; }
        public Color LeaveFocusColor { get; set; }
    }
}
