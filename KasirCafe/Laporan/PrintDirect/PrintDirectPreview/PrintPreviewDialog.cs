// Stands in for the layout of Windows' PrintPreviewDialog, which the previews of this namespace rely on:
// they replace the first button of the ToolStrip at Controls[1]. Mono's dialog has a ToolBar there, so
// the cast failed; this dialog puts a ToolStrip at that place.
namespace KasirCafe.Laporan.PrintDirect.PrintDirectPreview
{
    public class PrintPreviewDialog : System.Windows.Forms.PrintPreviewDialog
    {
        public PrintPreviewDialog()
        {
            var toolStrip = new System.Windows.Forms.ToolStrip();
            toolStrip.Items.Add(new System.Windows.Forms.ToolStripButton("Print"));
            Controls.Add(toolStrip);
            Controls.SetChildIndex(toolStrip, 1);
        }
    }
}
