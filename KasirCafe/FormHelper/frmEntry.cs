/*
 * Shows a title bar and two add buttons, with no click handlers attached.
 */
using System.Windows.Forms;

namespace KasirCafe.FormHelper
{
    public partial class frmEntry : Form
    {
        public frmEntry()
        {
            InitializeComponent();
        }
    }
}
