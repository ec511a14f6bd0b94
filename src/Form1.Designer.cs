namespace WindowsFormsApp1
{
    partial class Form1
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.workingAreaPb = new System.Windows.Forms.PictureBox();
            this.uploadBtn = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageLayoutCtx = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.listBoxOther = new System.Windows.Forms.ListBox();
            this.listBoxContents = new System.Windows.Forms.ListBox();
            this.listBoxFooter = new System.Windows.Forms.ListBox();
            this.listBoxHeader = new System.Windows.Forms.ListBox();
            this.groupBoxSegments = new System.Windows.Forms.GroupBox();
            this.radioButtonOther = new System.Windows.Forms.RadioButton();
            this.radioButtonContents = new System.Windows.Forms.RadioButton();
            this.radioButtonFooter = new System.Windows.Forms.RadioButton();
            this.radioButtonHeader = new System.Windows.Forms.RadioButton();
            this.tabPageStaticFields = new System.Windows.Forms.TabPage();
            this.segmentGridView = new System.Windows.Forms.DataGridView();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.receiptBackgroundPb = new System.Windows.Forms.PictureBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.buttonBackgroundSelect = new System.Windows.Forms.Button();
            this.background_image_radioBtn = new System.Windows.Forms.RadioButton();
            this.background_colour_radioBtn = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.noise2 = new System.Windows.Forms.CheckBox();
            this.noise1 = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.maxRot = new System.Windows.Forms.NumericUpDown();
            this.minRot = new System.Windows.Forms.NumericUpDown();
            this.rotateImage = new System.Windows.Forms.CheckBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.buttonShowAnnotations = new System.Windows.Forms.Button();
            this.markerColour = new System.Windows.Forms.PictureBox();
            this.allowSelectColourCheckbox = new System.Windows.Forms.CheckBox();
            this.buttonSelectRectColour = new System.Windows.Forms.Button();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.label4 = new System.Windows.Forms.Label();
            this.buttonShowTemplate = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.richTextBoxInfo = new System.Windows.Forms.RichTextBox();
            this.DescriptionLabel = new System.Windows.Forms.Label();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.label_max_goods = new System.Windows.Forms.Label();
            this.label_min_goods = new System.Windows.Forms.Label();
            this.saveProductRanges = new System.Windows.Forms.Button();
            this.generatedGoodsLimitMax = new System.Windows.Forms.NumericUpDown();
            this.generatedGoodsLimitMin = new System.Windows.Forms.NumericUpDown();
            this.splitContainer4 = new System.Windows.Forms.SplitContainer();
            this.buttonSaveSegmentFix = new System.Windows.Forms.Button();
            this.deleteAll = new System.Windows.Forms.Button();
            this.deleteSegment = new System.Windows.Forms.Button();
            this.TemplateSegmentTreeView = new System.Windows.Forms.TreeView();
            this.opfldlg = new System.Windows.Forms.OpenFileDialog();
            this.buttonDraw = new System.Windows.Forms.Button();
            this.numericUpDownReceiptCount = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.failsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.progressToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Progress_save = new System.Windows.Forms.ToolStripMenuItem();
            this.Progress_load = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.konfigurācijaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ocrModulisToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tesseractToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ironOCRToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.datuBāzeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.subtypeConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.TogglePopups = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.informācijaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.folderBrowserDialogGenerate = new System.Windows.Forms.FolderBrowserDialog();
            this.HiddenPb = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.workingAreaPb)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tabPageLayoutCtx.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBoxSegments.SuspendLayout();
            this.tabPageStaticFields.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.segmentGridView)).BeginInit();
            this.tabPage1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.receiptBackgroundPb)).BeginInit();
            this.groupBox5.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.maxRot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.minRot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.markerColour)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.generatedGoodsLimitMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.generatedGoodsLimitMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).BeginInit();
            this.splitContainer4.Panel1.SuspendLayout();
            this.splitContainer4.Panel2.SuspendLayout();
            this.splitContainer4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownReceiptCount)).BeginInit();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HiddenPb)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 681F));
            this.tableLayoutPanel1.Controls.Add(this.workingAreaPb, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.uploadBtn, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tabControl1, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.splitContainer1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.splitContainer2, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.label2, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.TemplateSegmentTreeView, 0, 3);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 87);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 66.66666F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1367, 583);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // workingAreaPb
            // 
            this.workingAreaPb.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.workingAreaPb.Cursor = System.Windows.Forms.Cursors.Cross;
            this.workingAreaPb.Dock = System.Windows.Forms.DockStyle.Fill;
            this.workingAreaPb.Location = new System.Drawing.Point(3, 33);
            this.workingAreaPb.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.workingAreaPb.Name = "workingAreaPb";
            this.workingAreaPb.Size = new System.Drawing.Size(680, 330);
            this.workingAreaPb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.workingAreaPb.TabIndex = 4;
            this.workingAreaPb.TabStop = false;
            this.workingAreaPb.BackgroundImageChanged += new System.EventHandler(this.workingAreaPb_BackgroundImageChanged);
            this.workingAreaPb.Paint += new System.Windows.Forms.PaintEventHandler(this.workingAreaPb_Paint);
            this.workingAreaPb.MouseDown += new System.Windows.Forms.MouseEventHandler(this.workingAreaPb_MouseDown);
            this.workingAreaPb.MouseMove += new System.Windows.Forms.MouseEventHandler(this.workingAreaPb_MouseMove);
            this.workingAreaPb.MouseUp += new System.Windows.Forms.MouseEventHandler(this.workingAreaPb_MouseUp);
            this.workingAreaPb.Resize += new System.EventHandler(this.workingAreaPb_Resize);
            // 
            // uploadBtn
            // 
            this.uploadBtn.Location = new System.Drawing.Point(3, 2);
            this.uploadBtn.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.uploadBtn.Name = "uploadBtn";
            this.uploadBtn.Size = new System.Drawing.Size(221, 27);
            this.uploadBtn.TabIndex = 1;
            this.uploadBtn.Text = "Augšuplādēt attēlu";
            this.uploadBtn.UseVisualStyleBackColor = true;
            this.uploadBtn.Click += new System.EventHandler(this.uploadBtn_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageLayoutCtx);
            this.tabControl1.Controls.Add(this.tabPageStaticFields);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(689, 33);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(675, 330);
            this.tabControl1.TabIndex = 5;
            this.tabControl1.Visible = false;
            // 
            // tabPageLayoutCtx
            // 
            this.tabPageLayoutCtx.Controls.Add(this.groupBox2);
            this.tabPageLayoutCtx.Location = new System.Drawing.Point(4, 25);
            this.tabPageLayoutCtx.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabPageLayoutCtx.Name = "tabPageLayoutCtx";
            this.tabPageLayoutCtx.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabPageLayoutCtx.Size = new System.Drawing.Size(667, 301);
            this.tabPageLayoutCtx.TabIndex = 0;
            this.tabPageLayoutCtx.Text = "Segmentu anotācijas";
            this.tabPageLayoutCtx.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.listBoxOther);
            this.groupBox2.Controls.Add(this.listBoxContents);
            this.groupBox2.Controls.Add(this.listBoxFooter);
            this.groupBox2.Controls.Add(this.listBoxHeader);
            this.groupBox2.Controls.Add(this.groupBoxSegments);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(3, 2);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox2.Size = new System.Drawing.Size(661, 297);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            // 
            // listBoxOther
            // 
            this.listBoxOther.Enabled = false;
            this.listBoxOther.FormattingEnabled = true;
            this.listBoxOther.ItemHeight = 16;
            this.listBoxOther.Location = new System.Drawing.Point(500, 81);
            this.listBoxOther.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.listBoxOther.Name = "listBoxOther";
            this.listBoxOther.Size = new System.Drawing.Size(116, 164);
            this.listBoxOther.TabIndex = 4;
            this.listBoxOther.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listBoxOther_MouseDoubleClick);
            // 
            // listBoxContents
            // 
            this.listBoxContents.Enabled = false;
            this.listBoxContents.FormattingEnabled = true;
            this.listBoxContents.ItemHeight = 16;
            this.listBoxContents.Location = new System.Drawing.Point(329, 81);
            this.listBoxContents.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.listBoxContents.Name = "listBoxContents";
            this.listBoxContents.Size = new System.Drawing.Size(116, 164);
            this.listBoxContents.TabIndex = 3;
            this.listBoxContents.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listBoxContents_MouseDoubleClick);
            // 
            // listBoxFooter
            // 
            this.listBoxFooter.Enabled = false;
            this.listBoxFooter.FormattingEnabled = true;
            this.listBoxFooter.ItemHeight = 16;
            this.listBoxFooter.Location = new System.Drawing.Point(167, 81);
            this.listBoxFooter.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.listBoxFooter.Name = "listBoxFooter";
            this.listBoxFooter.Size = new System.Drawing.Size(116, 164);
            this.listBoxFooter.TabIndex = 2;
            this.listBoxFooter.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listBoxFooter_MouseDoubleClick);
            // 
            // listBoxHeader
            // 
            this.listBoxHeader.Enabled = false;
            this.listBoxHeader.FormattingEnabled = true;
            this.listBoxHeader.ItemHeight = 16;
            this.listBoxHeader.Location = new System.Drawing.Point(5, 81);
            this.listBoxHeader.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.listBoxHeader.Name = "listBoxHeader";
            this.listBoxHeader.Size = new System.Drawing.Size(116, 164);
            this.listBoxHeader.TabIndex = 1;
            this.listBoxHeader.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listBoxHeader_MouseDoubleClick);
            // 
            // groupBoxSegments
            // 
            this.groupBoxSegments.Controls.Add(this.radioButtonOther);
            this.groupBoxSegments.Controls.Add(this.radioButtonContents);
            this.groupBoxSegments.Controls.Add(this.radioButtonFooter);
            this.groupBoxSegments.Controls.Add(this.radioButtonHeader);
            this.groupBoxSegments.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxSegments.Location = new System.Drawing.Point(3, 17);
            this.groupBoxSegments.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBoxSegments.Name = "groupBoxSegments";
            this.groupBoxSegments.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBoxSegments.Size = new System.Drawing.Size(655, 54);
            this.groupBoxSegments.TabIndex = 0;
            this.groupBoxSegments.TabStop = false;
            this.groupBoxSegments.Text = "Segmenti";
            // 
            // radioButtonOther
            // 
            this.radioButtonOther.AutoSize = true;
            this.radioButtonOther.Location = new System.Drawing.Point(497, 27);
            this.radioButtonOther.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButtonOther.Name = "radioButtonOther";
            this.radioButtonOther.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.radioButtonOther.Size = new System.Drawing.Size(52, 21);
            this.radioButtonOther.TabIndex = 3;
            this.radioButtonOther.TabStop = true;
            this.radioButtonOther.Text = "Cits";
            this.radioButtonOther.UseVisualStyleBackColor = true;
            this.radioButtonOther.CheckedChanged += new System.EventHandler(this.radioButtonOther_CheckedChanged);
            // 
            // radioButtonContents
            // 
            this.radioButtonContents.AutoSize = true;
            this.radioButtonContents.Location = new System.Drawing.Point(325, 27);
            this.radioButtonContents.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButtonContents.Name = "radioButtonContents";
            this.radioButtonContents.Size = new System.Drawing.Size(70, 21);
            this.radioButtonContents.TabIndex = 2;
            this.radioButtonContents.TabStop = true;
            this.radioButtonContents.Text = "Saturs";
            this.radioButtonContents.UseVisualStyleBackColor = true;
            this.radioButtonContents.CheckedChanged += new System.EventHandler(this.radioButtonContents_CheckedChanged);
            // 
            // radioButtonFooter
            // 
            this.radioButtonFooter.AutoSize = true;
            this.radioButtonFooter.Location = new System.Drawing.Point(164, 27);
            this.radioButtonFooter.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButtonFooter.Name = "radioButtonFooter";
            this.radioButtonFooter.Size = new System.Drawing.Size(73, 21);
            this.radioButtonFooter.TabIndex = 1;
            this.radioButtonFooter.TabStop = true;
            this.radioButtonFooter.Text = "Kājene";
            this.radioButtonFooter.UseVisualStyleBackColor = true;
            this.radioButtonFooter.CheckedChanged += new System.EventHandler(this.radioButtonFooter_CheckedChanged);
            // 
            // radioButtonHeader
            // 
            this.radioButtonHeader.AutoSize = true;
            this.radioButtonHeader.Checked = true;
            this.radioButtonHeader.Location = new System.Drawing.Point(5, 27);
            this.radioButtonHeader.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.radioButtonHeader.Name = "radioButtonHeader";
            this.radioButtonHeader.Size = new System.Drawing.Size(82, 21);
            this.radioButtonHeader.TabIndex = 0;
            this.radioButtonHeader.TabStop = true;
            this.radioButtonHeader.Text = "Galvene";
            this.radioButtonHeader.UseVisualStyleBackColor = true;
            this.radioButtonHeader.CheckedChanged += new System.EventHandler(this.radioButtonHeader_CheckedChanged);
            // 
            // tabPageStaticFields
            // 
            this.tabPageStaticFields.Controls.Add(this.segmentGridView);
            this.tabPageStaticFields.Location = new System.Drawing.Point(4, 25);
            this.tabPageStaticFields.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabPageStaticFields.Name = "tabPageStaticFields";
            this.tabPageStaticFields.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabPageStaticFields.Size = new System.Drawing.Size(667, 301);
            this.tabPageStaticFields.TabIndex = 1;
            this.tabPageStaticFields.Text = "Segmentu konfigurācija";
            this.tabPageStaticFields.UseVisualStyleBackColor = true;
            // 
            // segmentGridView
            // 
            this.segmentGridView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.segmentGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.segmentGridView.Location = new System.Drawing.Point(7, 6);
            this.segmentGridView.MultiSelect = false;
            this.segmentGridView.Name = "segmentGridView";
            this.segmentGridView.RowTemplate.Height = 24;
            this.segmentGridView.Size = new System.Drawing.Size(654, 290);
            this.segmentGridView.TabIndex = 0;
            this.segmentGridView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.segmentGridView_CellClick);
            this.segmentGridView.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.segmentGridView_ColumnHeaderMouseClick);
            this.segmentGridView.SelectionChanged += new System.EventHandler(this.segmentGridView_SelectionChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.groupBox4);
            this.tabPage1.Controls.Add(this.groupBox3);
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tabPage1.Size = new System.Drawing.Size(667, 301);
            this.tabPage1.TabIndex = 2;
            this.tabPage1.Text = "Veidnes variācijas";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.receiptBackgroundPb);
            this.groupBox4.Controls.Add(this.groupBox5);
            this.groupBox4.Location = new System.Drawing.Point(3, 153);
            this.groupBox4.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox4.Size = new System.Drawing.Size(659, 114);
            this.groupBox4.TabIndex = 6;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Fons";
            // 
            // receiptBackgroundPb
            // 
            this.receiptBackgroundPb.Location = new System.Drawing.Point(360, 17);
            this.receiptBackgroundPb.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.receiptBackgroundPb.Name = "receiptBackgroundPb";
            this.receiptBackgroundPb.Size = new System.Drawing.Size(133, 91);
            this.receiptBackgroundPb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.receiptBackgroundPb.TabIndex = 1;
            this.receiptBackgroundPb.TabStop = false;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.buttonBackgroundSelect);
            this.groupBox5.Controls.Add(this.background_image_radioBtn);
            this.groupBox5.Controls.Add(this.background_colour_radioBtn);
            this.groupBox5.Location = new System.Drawing.Point(168, 17);
            this.groupBox5.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox5.Size = new System.Drawing.Size(187, 91);
            this.groupBox5.TabIndex = 0;
            this.groupBox5.TabStop = false;
            // 
            // buttonBackgroundSelect
            // 
            this.buttonBackgroundSelect.Location = new System.Drawing.Point(6, 54);
            this.buttonBackgroundSelect.Name = "buttonBackgroundSelect";
            this.buttonBackgroundSelect.Size = new System.Drawing.Size(175, 23);
            this.buttonBackgroundSelect.TabIndex = 2;
            this.buttonBackgroundSelect.Text = "Izvēlēties";
            this.buttonBackgroundSelect.UseVisualStyleBackColor = true;
            this.buttonBackgroundSelect.Click += new System.EventHandler(this.buttonBackgroundSelect_Click);
            // 
            // background_image_radioBtn
            // 
            this.background_image_radioBtn.AutoSize = true;
            this.background_image_radioBtn.Location = new System.Drawing.Point(114, 17);
            this.background_image_radioBtn.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.background_image_radioBtn.Name = "background_image_radioBtn";
            this.background_image_radioBtn.Size = new System.Drawing.Size(60, 21);
            this.background_image_radioBtn.TabIndex = 1;
            this.background_image_radioBtn.TabStop = true;
            this.background_image_radioBtn.Text = "Bilde";
            this.background_image_radioBtn.UseVisualStyleBackColor = true;
            // 
            // background_colour_radioBtn
            // 
            this.background_colour_radioBtn.AutoSize = true;
            this.background_colour_radioBtn.Location = new System.Drawing.Point(10, 17);
            this.background_colour_radioBtn.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.background_colour_radioBtn.Name = "background_colour_radioBtn";
            this.background_colour_radioBtn.Size = new System.Drawing.Size(66, 21);
            this.background_colour_radioBtn.TabIndex = 0;
            this.background_colour_radioBtn.TabStop = true;
            this.background_colour_radioBtn.Text = "Krāsa";
            this.background_colour_radioBtn.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.noise2);
            this.groupBox3.Controls.Add(this.noise1);
            this.groupBox3.Location = new System.Drawing.Point(3, 82);
            this.groupBox3.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox3.Size = new System.Drawing.Size(661, 50);
            this.groupBox3.TabIndex = 5;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Troksnis";
            // 
            // noise2
            // 
            this.noise2.AutoSize = true;
            this.noise2.Location = new System.Drawing.Point(307, 21);
            this.noise2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.noise2.Name = "noise2";
            this.noise2.Size = new System.Drawing.Size(208, 21);
            this.noise2.TabIndex = 1;
            this.noise2.Text = "Nehomogēns apgaismojums";
            this.noise2.UseVisualStyleBackColor = true;
            this.noise2.CheckedChanged += new System.EventHandler(this.noise2_CheckedChanged);
            // 
            // noise1
            // 
            this.noise1.AutoSize = true;
            this.noise1.Location = new System.Drawing.Point(121, 21);
            this.noise1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.noise1.Name = "noise1";
            this.noise1.Size = new System.Drawing.Size(89, 21);
            this.noise1.TabIndex = 0;
            this.noise1.Text = "Saburzīts";
            this.noise1.UseVisualStyleBackColor = true;
            this.noise1.CheckedChanged += new System.EventHandler(this.noise1_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.maxRot);
            this.groupBox1.Controls.Add(this.minRot);
            this.groupBox1.Controls.Add(this.rotateImage);
            this.groupBox1.Location = new System.Drawing.Point(5, 6);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.groupBox1.Size = new System.Drawing.Size(660, 58);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Rotācija";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(451, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 17);
            this.label1.TabIndex = 3;
            this.label1.Text = "Līdz:";
            // 
            // maxRot
            // 
            this.maxRot.Enabled = false;
            this.maxRot.Location = new System.Drawing.Point(495, 21);
            this.maxRot.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.maxRot.Maximum = new decimal(new int[] {
            45,
            0,
            0,
            0});
            this.maxRot.Name = "maxRot";
            this.maxRot.Size = new System.Drawing.Size(120, 22);
            this.maxRot.TabIndex = 2;
            this.maxRot.ValueChanged += new System.EventHandler(this.maxRot_ValueChanged);
            // 
            // minRot
            // 
            this.minRot.Enabled = false;
            this.minRot.Location = new System.Drawing.Point(301, 21);
            this.minRot.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.minRot.Maximum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.minRot.Minimum = new decimal(new int[] {
            45,
            0,
            0,
            -2147483648});
            this.minRot.Name = "minRot";
            this.minRot.Size = new System.Drawing.Size(120, 22);
            this.minRot.TabIndex = 1;
            this.minRot.ValueChanged += new System.EventHandler(this.minRot_ValueChanged);
            // 
            // rotateImage
            // 
            this.rotateImage.AutoSize = true;
            this.rotateImage.Location = new System.Drawing.Point(117, 21);
            this.rotateImage.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.rotateImage.Name = "rotateImage";
            this.rotateImage.Size = new System.Drawing.Size(180, 21);
            this.rotateImage.TabIndex = 0;
            this.rotateImage.Text = "Rotēt čeku intervālā no:";
            this.rotateImage.UseVisualStyleBackColor = true;
            this.rotateImage.CheckedChanged += new System.EventHandler(this.rotateImage_CheckedChanged);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(689, 2);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.buttonShowAnnotations);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.markerColour);
            this.splitContainer1.Panel2.Controls.Add(this.allowSelectColourCheckbox);
            this.splitContainer1.Panel2.Controls.Add(this.buttonSelectRectColour);
            this.splitContainer1.Size = new System.Drawing.Size(675, 27);
            this.splitContainer1.SplitterDistance = 155;
            this.splitContainer1.TabIndex = 8;
            // 
            // buttonShowAnnotations
            // 
            this.buttonShowAnnotations.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonShowAnnotations.Location = new System.Drawing.Point(0, 0);
            this.buttonShowAnnotations.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.buttonShowAnnotations.Name = "buttonShowAnnotations";
            this.buttonShowAnnotations.Size = new System.Drawing.Size(155, 27);
            this.buttonShowAnnotations.TabIndex = 8;
            this.buttonShowAnnotations.Text = "Parādīt anotācijas";
            this.buttonShowAnnotations.UseVisualStyleBackColor = true;
            this.buttonShowAnnotations.Click += new System.EventHandler(this.buttonShowAnnotations_Click);
            // 
            // markerColour
            // 
            this.markerColour.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.markerColour.BackColor = System.Drawing.Color.Red;
            this.markerColour.Location = new System.Drawing.Point(300, 2);
            this.markerColour.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.markerColour.Name = "markerColour";
            this.markerColour.Size = new System.Drawing.Size(45, 21);
            this.markerColour.TabIndex = 8;
            this.markerColour.TabStop = false;
            // 
            // allowSelectColourCheckbox
            // 
            this.allowSelectColourCheckbox.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.allowSelectColourCheckbox.AutoSize = true;
            this.allowSelectColourCheckbox.Location = new System.Drawing.Point(6, 2);
            this.allowSelectColourCheckbox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.allowSelectColourCheckbox.Name = "allowSelectColourCheckbox";
            this.allowSelectColourCheckbox.Size = new System.Drawing.Size(170, 21);
            this.allowSelectColourCheckbox.TabIndex = 7;
            this.allowSelectColourCheckbox.Text = "Manuāla krāsas izvēle";
            this.allowSelectColourCheckbox.UseVisualStyleBackColor = true;
            this.allowSelectColourCheckbox.CheckedChanged += new System.EventHandler(this.toggle_buttonSelectRectColour);
            // 
            // buttonSelectRectColour
            // 
            this.buttonSelectRectColour.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.buttonSelectRectColour.Enabled = false;
            this.buttonSelectRectColour.Location = new System.Drawing.Point(177, 1);
            this.buttonSelectRectColour.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.buttonSelectRectColour.Name = "buttonSelectRectColour";
            this.buttonSelectRectColour.Size = new System.Drawing.Size(116, 25);
            this.buttonSelectRectColour.TabIndex = 6;
            this.buttonSelectRectColour.Text = "Izvēlēties";
            this.buttonSelectRectColour.UseVisualStyleBackColor = true;
            this.buttonSelectRectColour.Click += new System.EventHandler(this.buttonSelectRectColour_Click);
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.IsSplitterFixed = true;
            this.splitContainer2.Location = new System.Drawing.Point(3, 367);
            this.splitContainer2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.label4);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.buttonShowTemplate);
            this.splitContainer2.Size = new System.Drawing.Size(680, 46);
            this.splitContainer2.SplitterDistance = 224;
            this.splitContainer2.TabIndex = 9;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label4.Location = new System.Drawing.Point(0, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(88, 17);
            this.label4.TabIndex = 3;
            this.label4.Text = "Čeka Veidne";
            // 
            // buttonShowTemplate
            // 
            this.buttonShowTemplate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonShowTemplate.Enabled = false;
            this.buttonShowTemplate.Location = new System.Drawing.Point(0, 0);
            this.buttonShowTemplate.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.buttonShowTemplate.Name = "buttonShowTemplate";
            this.buttonShowTemplate.Size = new System.Drawing.Size(452, 46);
            this.buttonShowTemplate.TabIndex = 0;
            this.buttonShowTemplate.Text = "Parādīt čeka veidni";
            this.buttonShowTemplate.UseVisualStyleBackColor = true;
            this.buttonShowTemplate.Click += new System.EventHandler(this.buttonShowTemplate_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(689, 365);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(76, 17);
            this.label2.TabIndex = 7;
            this.label2.Text = "Informācija";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.richTextBoxInfo, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.DescriptionLabel, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.splitContainer3, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.splitContainer4, 1, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(689, 418);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 46.91358F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 53.08642F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(675, 162);
            this.tableLayoutPanel2.TabIndex = 10;
            // 
            // richTextBoxInfo
            // 
            this.richTextBoxInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBoxInfo.Location = new System.Drawing.Point(340, 3);
            this.richTextBoxInfo.Name = "richTextBoxInfo";
            this.richTextBoxInfo.Size = new System.Drawing.Size(332, 70);
            this.richTextBoxInfo.TabIndex = 0;
            this.richTextBoxInfo.Text = "";
            this.richTextBoxInfo.Visible = false;
            // 
            // DescriptionLabel
            // 
            this.DescriptionLabel.AutoSize = true;
            this.DescriptionLabel.Location = new System.Drawing.Point(3, 0);
            this.DescriptionLabel.Name = "DescriptionLabel";
            this.DescriptionLabel.Size = new System.Drawing.Size(134, 17);
            this.DescriptionLabel.TabIndex = 2;
            this.DescriptionLabel.Text = "SET DESCRIPTION!";
            this.DescriptionLabel.Visible = false;
            // 
            // splitContainer3
            // 
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.IsSplitterFixed = true;
            this.splitContainer3.Location = new System.Drawing.Point(3, 79);
            this.splitContainer3.Name = "splitContainer3";
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.label_max_goods);
            this.splitContainer3.Panel1.Controls.Add(this.label_min_goods);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.saveProductRanges);
            this.splitContainer3.Panel2.Controls.Add(this.generatedGoodsLimitMax);
            this.splitContainer3.Panel2.Controls.Add(this.generatedGoodsLimitMin);
            this.splitContainer3.Size = new System.Drawing.Size(331, 80);
            this.splitContainer3.SplitterDistance = 150;
            this.splitContainer3.TabIndex = 3;
            // 
            // label_max_goods
            // 
            this.label_max_goods.AutoSize = true;
            this.label_max_goods.Location = new System.Drawing.Point(3, 31);
            this.label_max_goods.Name = "label_max_goods";
            this.label_max_goods.Size = new System.Drawing.Size(164, 17);
            this.label_max_goods.TabIndex = 1;
            this.label_max_goods.Text = "Maksimālais preču skaits";
            this.label_max_goods.Visible = false;
            // 
            // label_min_goods
            // 
            this.label_min_goods.AutoSize = true;
            this.label_min_goods.Location = new System.Drawing.Point(5, 5);
            this.label_min_goods.Name = "label_min_goods";
            this.label_min_goods.Size = new System.Drawing.Size(153, 17);
            this.label_min_goods.TabIndex = 0;
            this.label_min_goods.Text = "Minimālais preču skaits";
            this.label_min_goods.Visible = false;
            // 
            // saveProductRanges
            // 
            this.saveProductRanges.Location = new System.Drawing.Point(3, 55);
            this.saveProductRanges.Name = "saveProductRanges";
            this.saveProductRanges.Size = new System.Drawing.Size(100, 25);
            this.saveProductRanges.TabIndex = 2;
            this.saveProductRanges.Text = "Saglabāt";
            this.saveProductRanges.UseVisualStyleBackColor = true;
            this.saveProductRanges.Visible = false;
            this.saveProductRanges.Click += new System.EventHandler(this.saveProductRanges_Click);
            // 
            // generatedGoodsLimitMax
            // 
            this.generatedGoodsLimitMax.Location = new System.Drawing.Point(3, 29);
            this.generatedGoodsLimitMax.Name = "generatedGoodsLimitMax";
            this.generatedGoodsLimitMax.Size = new System.Drawing.Size(120, 22);
            this.generatedGoodsLimitMax.TabIndex = 1;
            this.generatedGoodsLimitMax.Visible = false;
            // 
            // generatedGoodsLimitMin
            // 
            this.generatedGoodsLimitMin.Location = new System.Drawing.Point(3, 1);
            this.generatedGoodsLimitMin.Name = "generatedGoodsLimitMin";
            this.generatedGoodsLimitMin.Size = new System.Drawing.Size(120, 22);
            this.generatedGoodsLimitMin.TabIndex = 0;
            this.generatedGoodsLimitMin.Visible = false;
            // 
            // splitContainer4
            // 
            this.splitContainer4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer4.IsSplitterFixed = true;
            this.splitContainer4.Location = new System.Drawing.Point(340, 79);
            this.splitContainer4.Name = "splitContainer4";
            this.splitContainer4.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer4.Panel1
            // 
            this.splitContainer4.Panel1.Controls.Add(this.buttonSaveSegmentFix);
            // 
            // splitContainer4.Panel2
            // 
            this.splitContainer4.Panel2.Controls.Add(this.deleteAll);
            this.splitContainer4.Panel2.Controls.Add(this.deleteSegment);
            this.splitContainer4.Size = new System.Drawing.Size(332, 80);
            this.splitContainer4.SplitterDistance = 36;
            this.splitContainer4.TabIndex = 4;
            // 
            // buttonSaveSegmentFix
            // 
            this.buttonSaveSegmentFix.Location = new System.Drawing.Point(190, 5);
            this.buttonSaveSegmentFix.Name = "buttonSaveSegmentFix";
            this.buttonSaveSegmentFix.Size = new System.Drawing.Size(138, 30);
            this.buttonSaveSegmentFix.TabIndex = 0;
            this.buttonSaveSegmentFix.Text = "Saglabāt Labojumu";
            this.buttonSaveSegmentFix.UseVisualStyleBackColor = true;
            this.buttonSaveSegmentFix.Visible = false;
            this.buttonSaveSegmentFix.Click += new System.EventHandler(this.buttonSaveSegmentFix_Click);
            // 
            // deleteAll
            // 
            this.deleteAll.Location = new System.Drawing.Point(6, 5);
            this.deleteAll.Name = "deleteAll";
            this.deleteAll.Size = new System.Drawing.Size(158, 30);
            this.deleteAll.TabIndex = 1;
            this.deleteAll.Text = "Dzēst visus ierakstus";
            this.deleteAll.UseVisualStyleBackColor = true;
            this.deleteAll.Visible = false;
            this.deleteAll.Click += new System.EventHandler(this.deleteAll_Click);
            // 
            // deleteSegment
            // 
            this.deleteSegment.Location = new System.Drawing.Point(190, 3);
            this.deleteSegment.Name = "deleteSegment";
            this.deleteSegment.Size = new System.Drawing.Size(138, 30);
            this.deleteSegment.TabIndex = 0;
            this.deleteSegment.Text = "Dzēst ierakstu";
            this.deleteSegment.UseVisualStyleBackColor = true;
            this.deleteSegment.Visible = false;
            this.deleteSegment.Click += new System.EventHandler(this.deleteSegment_Click);
            // 
            // TemplateSegmentTreeView
            // 
            this.TemplateSegmentTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TemplateSegmentTreeView.Location = new System.Drawing.Point(3, 418);
            this.TemplateSegmentTreeView.Name = "TemplateSegmentTreeView";
            this.TemplateSegmentTreeView.Size = new System.Drawing.Size(680, 162);
            this.TemplateSegmentTreeView.TabIndex = 11;
            // 
            // opfldlg
            // 
            this.opfldlg.FileName = "openFileDialog1";
            // 
            // buttonDraw
            // 
            this.buttonDraw.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDraw.Location = new System.Drawing.Point(1087, 43);
            this.buttonDraw.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.buttonDraw.Name = "buttonDraw";
            this.buttonDraw.Size = new System.Drawing.Size(277, 30);
            this.buttonDraw.TabIndex = 5;
            this.buttonDraw.Text = "Ģenerēt čekus";
            this.buttonDraw.UseVisualStyleBackColor = true;
            this.buttonDraw.Click += new System.EventHandler(this.buttonDraw_Click);
            // 
            // numericUpDownReceiptCount
            // 
            this.numericUpDownReceiptCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDownReceiptCount.Location = new System.Drawing.Point(961, 48);
            this.numericUpDownReceiptCount.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.numericUpDownReceiptCount.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownReceiptCount.Name = "numericUpDownReceiptCount";
            this.numericUpDownReceiptCount.Size = new System.Drawing.Size(120, 22);
            this.numericUpDownReceiptCount.TabIndex = 1;
            this.numericUpDownReceiptCount.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownReceiptCount.ValueChanged += new System.EventHandler(this.numericUpDownReceiptCount_ValueChanged);
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(865, 50);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(84, 17);
            this.label3.TabIndex = 2;
            this.label3.Text = "Čeku skaits:";
            // 
            // menuStrip1
            // 
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.failsToolStripMenuItem,
            this.konfigurācijaToolStripMenuItem,
            this.informācijaToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Padding = new System.Windows.Forms.Padding(5, 2, 0, 2);
            this.menuStrip1.Size = new System.Drawing.Size(1367, 28);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // failsToolStripMenuItem
            // 
            this.failsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.progressToolStripMenuItem,
            this.toolStripSeparator2});
            this.failsToolStripMenuItem.Name = "failsToolStripMenuItem";
            this.failsToolStripMenuItem.Size = new System.Drawing.Size(49, 24);
            this.failsToolStripMenuItem.Text = "Fails";
            // 
            // progressToolStripMenuItem
            // 
            this.progressToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Progress_save,
            this.Progress_load});
            this.progressToolStripMenuItem.Name = "progressToolStripMenuItem";
            this.progressToolStripMenuItem.Size = new System.Drawing.Size(140, 26);
            this.progressToolStripMenuItem.Text = "Progress";
            // 
            // Progress_save
            // 
            this.Progress_save.Name = "Progress_save";
            this.Progress_save.Size = new System.Drawing.Size(143, 26);
            this.Progress_save.Text = "Saglabāt";
            this.Progress_save.Click += new System.EventHandler(this.Progress_save_Click);
            // 
            // Progress_load
            // 
            this.Progress_load.Name = "Progress_load";
            this.Progress_load.Size = new System.Drawing.Size(143, 26);
            this.Progress_load.Text = "Ielādēt";
            this.Progress_load.Click += new System.EventHandler(this.Progress_load_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(137, 6);
            // 
            // konfigurācijaToolStripMenuItem
            // 
            this.konfigurācijaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ocrModulisToolStripMenuItem,
            this.datuBāzeToolStripMenuItem,
            this.TogglePopups,
            this.toolStripSeparator1});
            this.konfigurācijaToolStripMenuItem.Name = "konfigurācijaToolStripMenuItem";
            this.konfigurācijaToolStripMenuItem.Size = new System.Drawing.Size(109, 24);
            this.konfigurācijaToolStripMenuItem.Text = "Konfigurācija";
            // 
            // ocrModulisToolStripMenuItem
            // 
            this.ocrModulisToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tesseractToolStripMenuItem,
            this.ironOCRToolStripMenuItem});
            this.ocrModulisToolStripMenuItem.Name = "ocrModulisToolStripMenuItem";
            this.ocrModulisToolStripMenuItem.Size = new System.Drawing.Size(235, 26);
            this.ocrModulisToolStripMenuItem.Text = "Ocr modulis";
            this.ocrModulisToolStripMenuItem.Click += new System.EventHandler(this.ocrModulisToolStripMenuItem_Click);
            // 
            // tesseractToolStripMenuItem
            // 
            this.tesseractToolStripMenuItem.Name = "tesseractToolStripMenuItem";
            this.tesseractToolStripMenuItem.Size = new System.Drawing.Size(144, 26);
            this.tesseractToolStripMenuItem.Text = "Tesseract";
            this.tesseractToolStripMenuItem.Click += new System.EventHandler(this.tesseractToolStripMenuItem_Click);
            // 
            // ironOCRToolStripMenuItem
            // 
            this.ironOCRToolStripMenuItem.Name = "ironOCRToolStripMenuItem";
            this.ironOCRToolStripMenuItem.Size = new System.Drawing.Size(144, 26);
            this.ironOCRToolStripMenuItem.Text = "IronOCR";
            this.ironOCRToolStripMenuItem.Click += new System.EventHandler(this.ironOCRToolStripMenuItem_Click);
            // 
            // datuBāzeToolStripMenuItem
            // 
            this.datuBāzeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.subtypeConfig});
            this.datuBāzeToolStripMenuItem.Name = "datuBāzeToolStripMenuItem";
            this.datuBāzeToolStripMenuItem.Size = new System.Drawing.Size(235, 26);
            this.datuBāzeToolStripMenuItem.Text = "Datu bāze";
            // 
            // subtypeConfig
            // 
            this.subtypeConfig.Name = "subtypeConfig";
            this.subtypeConfig.Size = new System.Drawing.Size(255, 26);
            this.subtypeConfig.Text = "Segmentu administrēšana";
            this.subtypeConfig.Click += new System.EventHandler(this.subtypeConfig_Click);
            // 
            // TogglePopups
            // 
            this.TogglePopups.CheckOnClick = true;
            this.TogglePopups.Name = "TogglePopups";
            this.TogglePopups.Size = new System.Drawing.Size(235, 26);
            this.TogglePopups.Text = "Slēpt uznirstošos logus";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(232, 6);
            // 
            // informācijaToolStripMenuItem
            // 
            this.informācijaToolStripMenuItem.Name = "informācijaToolStripMenuItem";
            this.informācijaToolStripMenuItem.Size = new System.Drawing.Size(96, 24);
            this.informācijaToolStripMenuItem.Text = "Informācija";
            // 
            // folderBrowserDialogGenerate
            // 
            this.folderBrowserDialogGenerate.Description = "Izvēlieties direktoriju";
            // 
            // HiddenPb
            // 
            this.HiddenPb.Location = new System.Drawing.Point(6, 31);
            this.HiddenPb.Name = "HiddenPb";
            this.HiddenPb.Size = new System.Drawing.Size(100, 50);
            this.HiddenPb.TabIndex = 6;
            this.HiddenPb.TabStop = false;
            this.HiddenPb.Visible = false;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1367, 670);
            this.Controls.Add(this.HiddenPb);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.numericUpDownReceiptCount);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.buttonDraw);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "Form1";
            this.Text = "Čeku ģenerators";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.workingAreaPb)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tabPageLayoutCtx.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBoxSegments.ResumeLayout(false);
            this.groupBoxSegments.PerformLayout();
            this.tabPageStaticFields.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.segmentGridView)).EndInit();
            this.tabPage1.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.receiptBackgroundPb)).EndInit();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.maxRot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.minRot)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.markerColour)).EndInit();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel1.PerformLayout();
            this.splitContainer3.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
            this.splitContainer3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.generatedGoodsLimitMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.generatedGoodsLimitMin)).EndInit();
            this.splitContainer4.Panel1.ResumeLayout(false);
            this.splitContainer4.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).EndInit();
            this.splitContainer4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownReceiptCount)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HiddenPb)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Button uploadBtn;
        private System.Windows.Forms.PictureBox workingAreaPb;
        private System.Windows.Forms.OpenFileDialog opfldlg;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageLayoutCtx;
        private System.Windows.Forms.GroupBox groupBoxSegments;
        private System.Windows.Forms.RadioButton radioButtonHeader;
        private System.Windows.Forms.TabPage tabPageStaticFields;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ListBox listBoxOther;
        private System.Windows.Forms.ListBox listBoxContents;
        private System.Windows.Forms.ListBox listBoxFooter;
        private System.Windows.Forms.ListBox listBoxHeader;
        private System.Windows.Forms.RadioButton radioButtonOther;
        private System.Windows.Forms.RadioButton radioButtonContents;
        private System.Windows.Forms.RadioButton radioButtonFooter;
        private System.Windows.Forms.Button buttonDraw;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button buttonShowAnnotations;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.NumericUpDown numericUpDownReceiptCount;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem failsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem progressToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem Progress_save;
        private System.Windows.Forms.ToolStripMenuItem Progress_load;
        private System.Windows.Forms.ToolStripMenuItem konfigurācijaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ocrModulisToolStripMenuItem;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.NumericUpDown minRot;
        private System.Windows.Forms.CheckBox rotateImage;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.PictureBox receiptBackgroundPb;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.RadioButton background_image_radioBtn;
        private System.Windows.Forms.RadioButton background_colour_radioBtn;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.CheckBox noise2;
        private System.Windows.Forms.CheckBox noise1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown maxRot;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.PictureBox markerColour;
        private System.Windows.Forms.Button buttonSelectRectColour;
        private System.Windows.Forms.CheckBox allowSelectColourCheckbox;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.Button buttonShowTemplate;
        private System.Windows.Forms.Button buttonBackgroundSelect;
        private System.Windows.Forms.DataGridView segmentGridView;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialogGenerate;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.RichTextBox richTextBoxInfo;
        private System.Windows.Forms.Label DescriptionLabel;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private System.Windows.Forms.Label label_max_goods;
        private System.Windows.Forms.Label label_min_goods;
        private System.Windows.Forms.NumericUpDown generatedGoodsLimitMax;
        private System.Windows.Forms.NumericUpDown generatedGoodsLimitMin;
        private System.Windows.Forms.SplitContainer splitContainer4;
        private System.Windows.Forms.Button buttonSaveSegmentFix;
        private System.Windows.Forms.Button deleteSegment;
        private System.Windows.Forms.Button saveProductRanges;
        public System.Windows.Forms.PictureBox HiddenPb;
        private System.Windows.Forms.ToolStripMenuItem datuBāzeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem informācijaToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem TogglePopups;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.Button deleteAll;
        private System.Windows.Forms.ToolStripMenuItem subtypeConfig;
        private System.Windows.Forms.TreeView TemplateSegmentTreeView;
        private System.Windows.Forms.ToolStripMenuItem tesseractToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ironOCRToolStripMenuItem;
    }
}
