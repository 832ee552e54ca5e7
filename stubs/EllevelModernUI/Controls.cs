// Stand-in for the EllevelModernUI control library (not served): the forms point at AxataForm;
// only EllevelDataGridView is left, a plain DataGridView.
using System.Windows.Forms;

namespace EllevelModernUI.Controls
{
    public class EllevelDataGridView : DataGridView { }
}
