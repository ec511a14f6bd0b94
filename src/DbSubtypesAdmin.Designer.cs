namespace WindowsFormsApp1
{
    partial class DbSubtypesAdmin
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DbSubtypesAdmin));
            this.headerChoice = new System.Windows.Forms.RadioButton();
            this.footerChoice = new System.Windows.Forms.RadioButton();
            this.contentsChoice = new System.Windows.Forms.RadioButton();
            this.otherChoice = new System.Windows.Forms.RadioButton();
            this.subtypeList = new System.Windows.Forms.ListBox();
            this.addSubtype = new System.Windows.Forms.Button();
            this.dropSubtype = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.extendCandidates = new System.Windows.Forms.Button();
            this.newSubtype = new System.Windows.Forms.TextBox();
            this.opfldlg = new System.Windows.Forms.OpenFileDialog();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // headerChoice
            // 
            this.headerChoice.AutoSize = true;
            this.headerChoice.Location = new System.Drawing.Point(10, 17);
            this.headerChoice.Name = "headerChoice";
            this.headerChoice.Size = new System.Drawing.Size(82, 21);
            this.headerChoice.TabIndex = 0;
            this.headerChoice.TabStop = true;
            this.headerChoice.Text = "Galvene";
            this.headerChoice.UseVisualStyleBackColor = true;
            this.headerChoice.CheckedChanged += new System.EventHandler(this.headerChoice_CheckedChanged);
            // 
            // footerChoice
            // 
            this.footerChoice.AutoSize = true;
            this.footerChoice.Location = new System.Drawing.Point(126, 17);
            this.footerChoice.Name = "footerChoice";
            this.footerChoice.Size = new System.Drawing.Size(73, 21);
            this.footerChoice.TabIndex = 1;
            this.footerChoice.TabStop = true;
            this.footerChoice.Text = "Kājene";
            this.footerChoice.UseVisualStyleBackColor = true;
            this.footerChoice.CheckedChanged += new System.EventHandler(this.footerChoice_CheckedChanged);
            // 
            // contentsChoice
            // 
            this.contentsChoice.AutoSize = true;
            this.contentsChoice.Location = new System.Drawing.Point(242, 17);
            this.contentsChoice.Name = "contentsChoice";
            this.contentsChoice.Size = new System.Drawing.Size(70, 21);
            this.contentsChoice.TabIndex = 2;
            this.contentsChoice.TabStop = true;
            this.contentsChoice.Text = "Saturs";
            this.contentsChoice.UseVisualStyleBackColor = true;
            this.contentsChoice.CheckedChanged += new System.EventHandler(this.contentsChoice_CheckedChanged);
            // 
            // otherChoice
            // 
            this.otherChoice.AutoSize = true;
            this.otherChoice.Location = new System.Drawing.Point(358, 17);
            this.otherChoice.Name = "otherChoice";
            this.otherChoice.Size = new System.Drawing.Size(52, 21);
            this.otherChoice.TabIndex = 3;
            this.otherChoice.TabStop = true;
            this.otherChoice.Text = "Cits";
            this.otherChoice.UseVisualStyleBackColor = true;
            this.otherChoice.CheckedChanged += new System.EventHandler(this.otherChoice_CheckedChanged);
            // 
            // subtypeList
            // 
            this.subtypeList.FormattingEnabled = true;
            this.subtypeList.ItemHeight = 16;
            this.subtypeList.Location = new System.Drawing.Point(11, 45);
            this.subtypeList.Name = "subtypeList";
            this.subtypeList.Size = new System.Drawing.Size(453, 148);
            this.subtypeList.TabIndex = 4;
            // 
            // addSubtype
            // 
            this.addSubtype.Location = new System.Drawing.Point(164, 201);
            this.addSubtype.Name = "addSubtype";
            this.addSubtype.Size = new System.Drawing.Size(148, 33);
            this.addSubtype.TabIndex = 5;
            this.addSubtype.Text = "Pievienot apakštipu";
            this.addSubtype.UseVisualStyleBackColor = true;
            this.addSubtype.Click += new System.EventHandler(this.addSubtype_Click);
            // 
            // dropSubtype
            // 
            this.dropSubtype.Location = new System.Drawing.Point(358, 200);
            this.dropSubtype.Name = "dropSubtype";
            this.dropSubtype.Size = new System.Drawing.Size(106, 34);
            this.dropSubtype.TabIndex = 6;
            this.dropSubtype.Text = "Dzēst";
            this.dropSubtype.UseVisualStyleBackColor = true;
            this.dropSubtype.Click += new System.EventHandler(this.dropSubtype_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.extendCandidates);
            this.groupBox1.Controls.Add(this.newSubtype);
            this.groupBox1.Controls.Add(this.dropSubtype);
            this.groupBox1.Controls.Add(this.addSubtype);
            this.groupBox1.Controls.Add(this.subtypeList);
            this.groupBox1.Controls.Add(this.otherChoice);
            this.groupBox1.Controls.Add(this.contentsChoice);
            this.groupBox1.Controls.Add(this.footerChoice);
            this.groupBox1.Controls.Add(this.headerChoice);
            this.groupBox1.Location = new System.Drawing.Point(2, 21);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(476, 278);
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Administrēšana";
            // 
            // extendCandidates
            // 
            this.extendCandidates.Location = new System.Drawing.Point(7, 240);
            this.extendCandidates.Name = "extendCandidates";
            this.extendCandidates.Size = new System.Drawing.Size(305, 33);
            this.extendCandidates.TabIndex = 9;
            this.extendCandidates.Text = "Paplašināt kandidātierakstus";
            this.extendCandidates.UseVisualStyleBackColor = true;
            this.extendCandidates.Click += new System.EventHandler(this.extendCandidates_Click);
            // 
            // newSubtype
            // 
            this.newSubtype.Location = new System.Drawing.Point(11, 201);
            this.newSubtype.Name = "newSubtype";
            this.newSubtype.Size = new System.Drawing.Size(135, 22);
            this.newSubtype.TabIndex = 8;
            // 
            // DbSubtypesAdmin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(485, 311);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DbSubtypesAdmin";
            this.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Text = "Segmentu administrēšana";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.RadioButton headerChoice;
        private System.Windows.Forms.RadioButton footerChoice;
        private System.Windows.Forms.RadioButton contentsChoice;
        private System.Windows.Forms.RadioButton otherChoice;
        private System.Windows.Forms.ListBox subtypeList;
        private System.Windows.Forms.Button addSubtype;
        private System.Windows.Forms.Button dropSubtype;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox newSubtype;
        private System.Windows.Forms.OpenFileDialog opfldlg;
        private System.Windows.Forms.Button extendCandidates;
    }
}
