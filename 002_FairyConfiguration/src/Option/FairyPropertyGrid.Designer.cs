namespace Fairy.Configuration.Option
{
    partial class FairyPropertyGrid
    {
        private System.Windows.Forms.PropertyGrid propertyGridOption;
        private System.Windows.Forms.ContextMenuStrip cmsProperty;
        private System.Windows.Forms.ToolStripMenuItem menuItemReset;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem9;
        private System.Windows.Forms.ToolStripMenuItem menuItemDescription;
        private System.Windows.Forms.Label lblGenerateOption;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.ToolTip tipProperty;

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FairyPropertyGrid));
            this.propertyGridOption = new System.Windows.Forms.PropertyGrid();
            this.cmsProperty = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuItemReset = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemDescription = new System.Windows.Forms.ToolStripMenuItem();
            this.lblGenerateOption = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.tipProperty = new System.Windows.Forms.ToolTip(this.components);
            this.cmsProperty.SuspendLayout();
            this.SuspendLayout();
            // 
            // propertyGridOption
            // 
            resources.ApplyResources(this.propertyGridOption, "propertyGridOption");
            this.propertyGridOption.ContextMenuStrip = this.cmsProperty;
            this.propertyGridOption.Name = "propertyGridOption";
            // 
            // cmsProperty
            // 
            this.cmsProperty.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemReset,
            this.toolStripMenuItem9,
            this.menuItemDescription});
            this.cmsProperty.Name = "contextMenuStripProperty";
            resources.ApplyResources(this.cmsProperty, "cmsProperty");
            this.cmsProperty.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripProperty_Opening);
            // 
            // menuItemReset
            // 
            this.menuItemReset.Name = "menuItemReset";
            resources.ApplyResources(this.menuItemReset, "menuItemReset");
            this.menuItemReset.Click += new System.EventHandler(this.menuItemReset_Click);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            resources.ApplyResources(this.toolStripMenuItem9, "toolStripMenuItem9");
            // 
            // menuItemDescription
            // 
            this.menuItemDescription.Checked = true;
            this.menuItemDescription.CheckOnClick = true;
            this.menuItemDescription.CheckState = System.Windows.Forms.CheckState.Checked;
            this.menuItemDescription.Name = "menuItemDescription";
            resources.ApplyResources(this.menuItemDescription, "menuItemDescription");
            this.menuItemDescription.Click += new System.EventHandler(this.menuItemDescription_Click);
            // 
            // lblGenerateOption
            // 
            resources.ApplyResources(this.lblGenerateOption, "lblGenerateOption");
            this.lblGenerateOption.BackColor = System.Drawing.SystemColors.Highlight;
            this.lblGenerateOption.Name = "lblGenerateOption";
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.ForeColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.btnClose.Name = "btnClose";
            this.tipProperty.SetToolTip(this.btnClose, resources.GetString("btnClose.ToolTip"));
            // 
            // tipProperty
            // 
            resources.ApplyResources(this.tipProperty, "tipProperty");
            // 
            // FairyPropertyGrid
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblGenerateOption);
            this.Controls.Add(this.propertyGridOption);
            this.Name = "FairyPropertyGrid";
            this.Load += new System.EventHandler(this.CodeProperty_Load);
            this.cmsProperty.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
