// Stand-in for the AxataModernUI control library: the style enums (names the code sets) and the
// type of the controls' StyleManager property.
namespace AxataModernUI.Style
{
    public enum AxataColorStyle { Azure, Teal, Red, Green }
    public enum AxataThemeStyle { Light, Dark }
    public enum AxataProgressBarSize { Regular, Medium }
    public enum AxataProgressBarWeight { Regular, Normal }
}

namespace AxataModernUI.Components
{
    /// <summary>Type of the controls' StyleManager property (the code sets it to null).</summary>
    public class AxataStyleManager : System.ComponentModel.Component { }
}
