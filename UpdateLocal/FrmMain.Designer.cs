namespace UpdateLocal
{
    partial class FrmMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.pbLoading = new AxataModernUI.Controls.AxataProgressIndicator();
            this.lblproses = new AxataModernUI.Controls.AxataLabel();
            this.lblJudulProgresbar = new AxataModernUI.Controls.AxataLabel();
            this.SuspendLayout();
            // 
            // pbLoading
            // 
            this.pbLoading.AnimationSpeed = 97;
            this.pbLoading.AutoStart = true;
            this.pbLoading.CircleColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.pbLoading.Location = new System.Drawing.Point(13, 9);
            this.pbLoading.Name = "pbLoading";
            this.pbLoading.Percentage = 0F;
            this.pbLoading.Size = new System.Drawing.Size(54, 54);
            this.pbLoading.Style = AxataModernUI.Style.AxataColorStyle.Red;
            this.pbLoading.StyleManager = null;
            this.pbLoading.TabIndex = 1;
            this.pbLoading.Theme = AxataModernUI.Style.AxataThemeStyle.Light;
            // 
            // lblproses
            // 
            this.lblproses.BackColor = System.Drawing.Color.Transparent;
            this.lblproses.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.lblproses.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.lblproses.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lblproses.Location = new System.Drawing.Point(106, 38);
            this.lblproses.Name = "lblproses";
            this.lblproses.Size = new System.Drawing.Size(335, 23);
            this.lblproses.Style = AxataModernUI.Style.AxataColorStyle.Red;
            this.lblproses.StyleManager = null;
            this.lblproses.TabIndex = 4;
            this.lblproses.Text = "axataLabel2";
            this.lblproses.Theme = AxataModernUI.Style.AxataThemeStyle.Light;
            this.lblproses.UseCompatibleTextRendering = true;
            // 
            // lblJudulProgresbar
            // 
            this.lblJudulProgresbar.BackColor = System.Drawing.Color.Transparent;
            this.lblJudulProgresbar.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.lblJudulProgresbar.Font = new System.Drawing.Font("Segoe UI Black", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblJudulProgresbar.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lblJudulProgresbar.Location = new System.Drawing.Point(103, 7);
            this.lblJudulProgresbar.Name = "lblJudulProgresbar";
            this.lblJudulProgresbar.Size = new System.Drawing.Size(338, 39);
            this.lblJudulProgresbar.Style = AxataModernUI.Style.AxataColorStyle.Red;
            this.lblJudulProgresbar.StyleManager = null;
            this.lblJudulProgresbar.TabIndex = 3;
            this.lblJudulProgresbar.Text = "axataLabel1";
            this.lblJudulProgresbar.Theme = AxataModernUI.Style.AxataThemeStyle.Light;
            this.lblJudulProgresbar.UseCompatibleTextRendering = true;
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(450, 68);
            this.ControlBox = false;
            this.Controls.Add(this.lblproses);
            this.Controls.Add(this.lblJudulProgresbar);
            this.Controls.Add(this.pbLoading);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmMain";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private AxataModernUI.Controls.AxataProgressIndicator pbLoading;
        private AxataModernUI.Controls.AxataLabel lblproses;
        private AxataModernUI.Controls.AxataLabel lblJudulProgresbar;
       

    }
}
