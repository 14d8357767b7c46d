using System.ComponentModel;

namespace HomeAssistantControls
{
    partial class PrintPreviewForm
    {
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                DisposeEvents();
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.printPreviewControl = new System.Windows.Forms.PrintPreviewControl();
            this.panelToolbar = new System.Windows.Forms.Panel();
            this.panelPreview = new System.Windows.Forms.Panel();
            this.imageListIcons = new System.Windows.Forms.ImageList(this.components);
            this.panelPreview.SuspendLayout();
            this.SuspendLayout();
            // 
            // printPreviewControl
            // 
            this.printPreviewControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.printPreviewControl.Location = new System.Drawing.Point(0, 0);
            this.printPreviewControl.Margin = new System.Windows.Forms.Padding(0);
            this.printPreviewControl.Name = "printPreviewControl";
            this.printPreviewControl.Size = new System.Drawing.Size(446, 288);
            this.printPreviewControl.TabIndex = 0;
            this.printPreviewControl.UseAntiAlias = true;
            // 
            // panelToolbar
            // 
            this.panelToolbar.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelToolbar.Location = new System.Drawing.Point(0, 0);
            this.panelToolbar.Name = "panelToolbar";
            this.panelToolbar.Size = new System.Drawing.Size(446, 32);
            this.panelToolbar.TabIndex = 1;
            // 
            // panelPreview
            // 
            this.panelPreview.Controls.Add(this.printPreviewControl);
            this.panelPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPreview.Location = new System.Drawing.Point(0, 32);
            this.panelPreview.Name = "panelPreview";
            this.panelPreview.Size = new System.Drawing.Size(446, 288);
            this.panelPreview.TabIndex = 2;
            // 
            // imageListIcons
            // 
            this.imageListIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListIcons.ImageSize = new System.Drawing.Size(32, 32);
            this.imageListIcons.TransparentColor = System.Drawing.Color.Transparent;
            //
            // PrintPreviewForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(446, 320);
            this.Controls.Add(this.panelPreview);
            this.Controls.Add(this.panelToolbar);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MinimizeBox = false;
            this.Name = "PrintPreviewForm";
            this.Text = "PrintPreviewForm";
            this.Load += new System.EventHandler(this.PrintPreviewForm_Load);
            this.panelPreview.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PrintPreviewControl printPreviewControl;
        private System.Windows.Forms.Panel panelToolbar;
        private System.Windows.Forms.Panel panelPreview;
        private System.Windows.Forms.ImageList imageListIcons;
    }
}
