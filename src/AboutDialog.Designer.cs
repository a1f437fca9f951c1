namespace Jalbeno.ExportViewer
{
    partial class AboutDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutDialog));
            this.lblSeparator = new System.Windows.Forms.Label();
            this.pbJalbeno = new System.Windows.Forms.PictureBox();
            this.lblContactInformation = new DevExpress.XtraEditors.LabelControl();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.lblVersionAndCopyright = new DevExpress.XtraEditors.LabelControl();
            this.lblProductName = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.pbJalbeno)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSeparator
            // 
            resources.ApplyResources(this.lblSeparator, "lblSeparator");
            this.lblSeparator.BackColor = System.Drawing.Color.Black;
            this.lblSeparator.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblSeparator.Name = "lblSeparator";
            // 
            // pbJalbeno
            // 
            resources.ApplyResources(this.pbJalbeno, "pbJalbeno");
            this.pbJalbeno.Name = "pbJalbeno";
            this.pbJalbeno.TabStop = false;
            // 
            // lblContactInformation
            // 
            this.lblContactInformation.AllowHtmlString = true;
            resources.ApplyResources(this.lblContactInformation, "lblContactInformation");
            this.lblContactInformation.Appearance.Options.UseTextOptions = true;
            this.lblContactInformation.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lblContactInformation.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblContactInformation.Name = "lblContactInformation";
            this.lblContactInformation.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(this.lblContactInformation_HyperlinkClick);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblVersionAndCopyright
            // 
            this.lblVersionAndCopyright.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            resources.ApplyResources(this.lblVersionAndCopyright, "lblVersionAndCopyright");
            this.lblVersionAndCopyright.Name = "lblVersionAndCopyright";
            // 
            // lblProductName
            // 
            this.lblProductName.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblProductName.Appearance.Font")));
            this.lblProductName.Appearance.Options.UseFont = true;
            this.lblProductName.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            resources.ApplyResources(this.lblProductName, "lblProductName");
            this.lblProductName.Name = "lblProductName";
            // 
            // AboutDialog
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblVersionAndCopyright);
            this.Controls.Add(this.lblProductName);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblContactInformation);
            this.Controls.Add(this.lblSeparator);
            this.Controls.Add(this.pbJalbeno);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutDialog";
            ((System.ComponentModel.ISupportInitialize)(this.pbJalbeno)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblSeparator;
        private System.Windows.Forms.PictureBox pbJalbeno;
        private DevExpress.XtraEditors.LabelControl lblContactInformation;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private DevExpress.XtraEditors.LabelControl lblVersionAndCopyright;
        private DevExpress.XtraEditors.LabelControl lblProductName;
    }
}
