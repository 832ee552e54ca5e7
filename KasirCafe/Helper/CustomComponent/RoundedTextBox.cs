/*
 * A masked text box clipped to a rounded window region and drawn with a rounded, anti-aliased
 * border. OnResize rebuilds both the clipping region and the outline path at the new size, and
 * OnPaint fills and strokes the path built by the latest resize. The pen and fill brush are
 * created once in the constructor and reused for every paint.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing.Drawing2D;

namespace KasirCafe.Helper.CustomComponent
{
    public class RoundedTextBox : MaskedTextBox
    {
        GraphicsPath Shape;
        [DllImport("gdi32.dll", EntryPoint = "CreateRoundRectRgn")]
        private static extern IntPtr CreateRoundRectRgn
        (
              int nLeftRect, // x-coordinate of upper-left corner
              int nTopRect, // y-coordinate of upper-left corner
              int nRightRect, // x-coordinate of lower-right corner
              int nBottomRect, // y-coordinate of lower-right corner
              int nheightRect, // width of ellipse
              int nweightRect
        );
        [DllImport("gdi32.dll", EntryPoint = "DeleteObject")]
        private static extern bool DeleteObject(IntPtr hObject);
        Pen P1;
        readonly SolidBrush B1;
        private Color _BorderColor = Color.FromArgb(180, 180, 180);

        public RoundedTextBox()
        {
            InitializeComponent();
            P1 = new Pen(_BorderColor);
            // The fill brush takes the back colour at construction, so later BackColor changes do
            // not reach the fill.
            B1 = new SolidBrush(this.BackColor);
            // Keeps the control at least 150 by 30 pixels.
            this.MinimumSize = new Size(150, 30);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // The region runs from (2,3) to the full width and height with 5 by 5 corner ellipses.
            // DeleteObject then frees the GDI handle once the Region has been built from it.
            IntPtr hRgn = CreateRoundRectRgn(2, 3, this.Width, this.Height, 5, 5);
            this.Region = Region.FromHrgn(hRgn);
            DeleteObject(hRgn);
            // Disposes the previous path before replacing it on every resize.
            if (Shape != null) Shape.Dispose();
            Shape = new GraphicsPath();
            // Four 10 by 10 arcs placed clockwise from the top-left corner. At the minimum 150 by
            // 30 size they sit at (0,0), (139,0), (139,19) and (0,19), and CloseAllFigures joins
            // them with straight edges.
            Shape.AddArc(0, 0, 10, 10, 180, 90);
            Shape.AddArc(Width - 11, 0, 10, 10, -90, 90);
            Shape.AddArc(Width - 11, Height - 11, 10, 10, 0, 90);
            Shape.AddArc(0, Height - 11, 10, 10, 90, 90);
            Shape.CloseAllFigures();
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Draws into an off-screen bitmap, which is copied to the control in one step and then
            // disposed together with its Graphics.
            Bitmap B = new Bitmap(this.Width, this.Height);
            Graphics G = Graphics.FromImage(B);
            G.SmoothingMode = SmoothingMode.AntiAlias;
            G.Clear(this.BackColor);
            G.FillPath(B1, Shape);
            G.DrawPath(P1, Shape);
            e.Graphics.DrawImage(B, 0, 0);
            G.Dispose();
            B.Dispose();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private System.ComponentModel.IContainer components = null;
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
