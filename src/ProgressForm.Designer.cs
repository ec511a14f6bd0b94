namespace WindowsFormsApp1
{
    partial class ProgressForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgressForm));
            this.templatesGrid = new System.Windows.Forms.DataGridView();
            this.newTemplateName = new System.Windows.Forms.TextBox();
            this.saveTemplate = new System.Windows.Forms.Button();
            this.deleteTemplate = new System.Windows.Forms.Button();
            this.loadTemplate = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.templatesGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // templatesGrid
            // 
            this.templatesGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.templatesGrid.Location = new System.Drawing.Point(12, 12);
            this.templatesGrid.MultiSelect = false;
            this.templatesGrid.Name = "templatesGrid";
            this.templatesGrid.ReadOnly = true;
            this.templatesGrid.RowTemplate.Height = 24;
            this.templatesGrid.Size = new System.Drawing.Size(776, 361);
            this.templatesGrid.TabIndex = 0;
            this.templatesGrid.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.templatesGrid_CellMouseClick);
            this.templatesGrid.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.templatesGrid_ColumnHeaderMouseClick);
            // 
            // newTemplateName
            // 
            this.newTemplateName.Location = new System.Drawing.Point(12, 392);
            this.newTemplateName.Name = "newTemplateName";
            this.newTemplateName.Size = new System.Drawing.Size(255, 22);
            this.newTemplateName.TabIndex = 1;
            // 
            // saveTemplate
            // 
            this.saveTemplate.Location = new System.Drawing.Point(286, 392);
            this.saveTemplate.Name = "saveTemplate";
            this.saveTemplate.Size = new System.Drawing.Size(110, 25);
            this.saveTemplate.TabIndex = 2;
            this.saveTemplate.Text = "Saglabāt";
            this.saveTemplate.UseVisualStyleBackColor = true;
            this.saveTemplate.Click += new System.EventHandler(this.saveTemplate_Click);
            // 
            // deleteTemplate
            // 
            this.deleteTemplate.Location = new System.Drawing.Point(678, 393);
            this.deleteTemplate.Name = "deleteTemplate";
            this.deleteTemplate.Size = new System.Drawing.Size(110, 25);
            this.deleteTemplate.TabIndex = 3;
            this.deleteTemplate.Text = "Dzēst";
            this.deleteTemplate.UseVisualStyleBackColor = true;
            this.deleteTemplate.Click += new System.EventHandler(this.deleteTemplate_Click);
            // 
            // loadTemplate
            // 
            this.loadTemplate.Location = new System.Drawing.Point(474, 393);
            this.loadTemplate.Name = "loadTemplate";
            this.loadTemplate.Size = new System.Drawing.Size(110, 25);
            this.loadTemplate.TabIndex = 4;
            this.loadTemplate.Text = "Ielādēt";
            this.loadTemplate.UseVisualStyleBackColor = true;
            this.loadTemplate.Click += new System.EventHandler(this.loadTemplate_Click);
            // 
            // ProgressForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 430);
            this.Controls.Add(this.loadTemplate);
            this.Controls.Add(this.deleteTemplate);
            this.Controls.Add(this.saveTemplate);
            this.Controls.Add(this.newTemplateName);
            this.Controls.Add(this.templatesGrid);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ProgressForm";
            this.Text = "Lietotnes progress";
            ((System.ComponentModel.ISupportInitialize)(this.templatesGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.DataGridView templatesGrid;
        private System.Windows.Forms.TextBox newTemplateName;
        private System.Windows.Forms.Button saveTemplate;
        private System.Windows.Forms.Button deleteTemplate;
        private System.Windows.Forms.Button loadTemplate;
    }
}
