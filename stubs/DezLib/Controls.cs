// Stands in for the DezLib control library (DezLib.Controls), which is not served:
// plain WinForms subclasses with only the members KasirCafe sets or calls. The colour and style
// properties only keep their value; the controls draw as their WinForms base. Like DezLib's,
// they accept Color.Transparent as BackColor.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DezLib.Controls
{
    public class DungeonLabel : Label
    {
        public DungeonLabel() { SetStyle(ControlStyles.SupportsTransparentBackColor, true); }
    }

    public class DungeonComboBox : ComboBox
    {
        public DungeonComboBox() { SetStyle(ControlStyles.SupportsTransparentBackColor, true); }
        /// <summary>Mono's inner edit box refuses a transparent colour: it shows the window colour instead.</summary>
        public override Color BackColor { get => base.BackColor; set => base.BackColor = value.A < 255 ? SystemColors.Window : value; }
        public Color ColorA { get; set; }
        public Color ColorB { get; set; }
        public Color ColorC { get; set; }
        public Color ColorD { get; set; }
        public Color ColorE { get; set; }
        public Color ColorF { get; set; }
        public Color ColorG { get; set; }
        public Color ColorH { get; set; }
        public Color ColorI { get; set; }
        public Color HoverSelectionColor { get; set; }
        private int startIndex;
        /// <summary>The item first shown: selects it when the items are already there.</summary>
        public int StartIndex { get => startIndex; set { startIndex = value; if (value >= 0 && value < Items.Count) SelectedIndex = value; } }
        /// <summary>The forms set DrawMode OwnerDrawFixed and draw nothing themselves: the item text is drawn here.</summary>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0) TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font, e.Bounds, e.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            base.OnDrawItem(e);
        }
    }

    public class DungeonButtonLeft : Button
    {
        public DungeonButtonLeft() { SetStyle(ControlStyles.SupportsTransparentBackColor, true); }
        public Color BorderColor { get; set; }
        public Color InactiveColorA { get; set; }
        public Color InactiveColorB { get; set; }
        public Color PressedColorA { get; set; }
        public Color PressedColorB { get; set; }
        public Color PressedContourColorA { get; set; }
        public Color PressedContourColorB { get; set; }
        public StringAlignment TextAlignment { get; set; }
    }

    public class DungeonTextBox : TextBox
    {
        public DungeonTextBox() { SetStyle(ControlStyles.SupportsTransparentBackColor, true); }
        public Color BorderColor { get; set; }
        public Color EdgeColor { get; set; }
        public bool NumericOnly { get; set; }
        public HorizontalAlignment TextAlignment { get => TextAlign; set => TextAlign = value; }
        /// <summary>The inner text box (here the control itself).</summary>
        public TextBox DungeonTB => this;
    }

    public class DungeonNumeric : NumericUpDown
    {
        public DungeonNumeric() { SetStyle(ControlStyles.SupportsTransparentBackColor, true); }
        /// <summary>Mono's inner edit box refuses a transparent colour: it shows the window colour instead.</summary>
        public override Color BackColor { get => base.BackColor; set => base.BackColor = value.A < 255 ? SystemColors.Window : value; }
        public enum _TextAlignment { Near, Center }
        public Color BackColorA { get; set; }
        public Color BackColorB { get; set; }
        public Color BorderColor { get; set; }
        public Color ButtonForeColorA { get; set; }
        public Color ButtonForeColorB { get; set; }
        public _TextAlignment TextAlignment { get; set; }
    }

    public class Panel : System.Windows.Forms.Panel
    {
        public Panel() { SetStyle(ControlStyles.SupportsTransparentBackColor, true); }
        public Color EdgeColor { get; set; }
        public SmoothingMode SmoothingType { get; set; }
    }

    public class CheckBox : System.Windows.Forms.CheckBox
    {
        public CheckBox() { SetStyle(ControlStyles.SupportsTransparentBackColor, true); }
        public delegate void CheckedChangedEventHandler(object sender);
        public new event CheckedChangedEventHandler CheckedChanged;
        protected override void OnCheckedChanged(System.EventArgs e)
        {
            base.OnCheckedChanged(e);
            CheckedChanged?.Invoke(this);
        }

        public Color CheckedBackColor { get; set; }
        public Color CheckedBorderColor { get; set; }
        public Color CheckedDisabledColor { get; set; }
        public Color CheckedEnabledColor { get; set; }
        public bool Enable { get => Enabled; set => Enabled = value; }
    }

    public class TabPage : TabControl
    {
        public TabPage() { SetStyle(ControlStyles.SupportsTransparentBackColor, true); }
    }

    public class HopeCheckBox : System.Windows.Forms.CheckBox
    {
        public HopeCheckBox() { SetStyle(ControlStyles.SupportsTransparentBackColor, true); }
        public Color CheckedColor { get; set; }
        public Color DisabledColor { get; set; }
        public Color DisabledStringColor { get; set; }
        public Color EnabledCheckedColor { get; set; }
        public Color EnabledStringColor { get; set; }
        public Color EnabledUncheckedColor { get; set; }
        public bool Enable { get => Enabled; set => Enabled = value; }
    }

    public class HopeRadioButton : RadioButton
    {
        public HopeRadioButton() { SetStyle(ControlStyles.SupportsTransparentBackColor, true); }
        public Color CheckedColor { get; set; }
        public Color DisabledColor { get; set; }
        public Color DisabledStringColor { get; set; }
        public Color EnabledCheckedColor { get; set; }
        public Color EnabledStringColor { get; set; }
        public Color EnabledUncheckedColor { get; set; }
        public bool Enable { get => Enabled; set => Enabled = value; }
    }

    public class HopePictureBox : PictureBox
    {
        public HopePictureBox() { SetStyle(ControlStyles.SupportsTransparentBackColor, true); }
    }

    public class HopeGroupBox : GroupBox
    {
        public HopeGroupBox() { SetStyle(ControlStyles.SupportsTransparentBackColor, true); }
        public Color BorderColor { get; set; }
        public Color LineColor { get; set; }
        public bool ShowText { get; set; }
        public Color ThemeColor { get; set; }
    }

    public class HopeSwitch : System.Windows.Forms.CheckBox
    {
        public HopeSwitch() { SetStyle(ControlStyles.SupportsTransparentBackColor, true); }
        public Color BaseColor { get; set; }
        public Color BaseOffColor { get; set; }
        public Color BaseOnColor { get; set; }
    }

    public class ForeverGroupBox : GroupBox
    {
        public ForeverGroupBox() { SetStyle(ControlStyles.SupportsTransparentBackColor, true); }
        public Color ArrowColorF { get; set; }
        public Color ArrowColorH { get; set; }
        public Color BaseColor { get; set; }
        public bool ShowArrow { get; set; }
        public bool ShowText { get; set; }
        public Color TextColor { get; set; }
    }

    public class ForeverTabPage : TabControl
    {
        public ForeverTabPage() { SetStyle(ControlStyles.SupportsTransparentBackColor, true); }
    }
    public class PoisonDataGridView : DataGridView
    {
        public PoisonDataGridView() { SetStyle(ControlStyles.SupportsTransparentBackColor, true); }
    }
    public class RichTextBoxEdit : RichTextBox
    {
        public RichTextBoxEdit() { SetStyle(ControlStyles.SupportsTransparentBackColor, true); }
    }
    public class AloneProgressBar : ProgressBar
    {
        public AloneProgressBar() { SetStyle(ControlStyles.SupportsTransparentBackColor, true); }
    }
}
