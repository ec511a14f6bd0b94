/*
 * Drives Form1, its grids and its dialogs through the handlers that a user's mouse and buttons
 * reach, then checks the resulting segments, grid rows, tree nodes, database rows and files. xUnit
 * builds a new FormTests for each test, so the constructor gives every test an empty database of
 * its own. Most tests start from App.Uploaded. They mark a parent region with one App.Drag, choose
 * a subtype, and mark a child inside it with a second drag. Then they click buttons, with
 * App.Answer closing any modal box those clicks open. Tests that build a Form1 are skipped unless
 * the process is 64-bit.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using WindowsFormsApp1;

public class FormTests
{
    public FormTests()
    {
        App.NewDatabase();
    }

    /// <summary>
    /// The skip reason for every test here and in StoreTests that builds a Form1; each one checks
    /// Environment.Is64BitProcess before anything else.
    /// </summary>
    internal const string X64 = "The OpenCV runtime served here is for x64 only (Form1 holds a Mat).";

    [SkippableFact]
    public void StartListsTheSubtypesOfEachTypeFromTheDatabase()
    {
        Skip.IfNot(Environment.Is64BitProcess, X64);
        // One subtype per table: the header list must show the HEADER one and not the CONTENT one,
        // which only the contents list may show.
        App.Seed("HEADER", "SHOP_NAME", "Maxima", "Rimi");
        App.Seed("CONTENT", "NOT_IN_HEADER", "x");
        Form1 form = new Form1();
        form.SetListBoxContents();
        Assert.Contains("SHOP_NAME", App.Get<ListBox>(form, "listBoxHeader").Items.Cast<string>());
        Assert.DoesNotContain("NOT_IN_HEADER", App.Get<ListBox>(form, "listBoxHeader").Items.Cast<string>());
        Assert.Contains("NOT_IN_HEADER", App.Get<ListBox>(form, "listBoxContents").Items.Cast<string>());
    }

    [SkippableFact]
    public void UploadCropsTheReceiptOutOfThePhotoAndStraightensIt()
    {
        Skip.IfNot(Environment.Is64BitProcess, X64);
        Form1 form = App.Uploaded();
        // The sheet in the photo is 240 by 360 pixels turned 4 degrees, so its upright bounding
        // box is about 265 by 376. These ranges accept the straightened sheet within ten pixels
        // and refuse both that box and the whole 500 by 600 photo.
        Assert.InRange(form.processedImage.Width, 230, 250);
        Assert.InRange(form.processedImage.Height, 350, 370);
        // The picture box must show the very object the form keeps in processedImage, not a copy
        // of it.
        Assert.Same(form.processedImage, App.Get<PictureBox>(form, "workingAreaPb").Image);
    }

    [SkippableFact]
    public void DragAddsASegmentOfTheCheckedTypeAndTheChosenSubtype()
    {
        Skip.IfNot(Environment.Is64BitProcess, X64);
        App.Seed("HEADER", "SHOP_ADDRESS", "Brivibas iela 1");
        Form1 form = App.Uploaded();
        // The first drag, with no subtype chosen, is expected to make segment 0 without a subtype
        // and to enable the header's subtype list for the next drag.
        App.Get<RadioButton>(form, "radioButtonHeader").Checked = true;
        App.Drag(form, new Rectangle(10, 10, 200, 100));
        ListBox subtypes = App.Get<ListBox>(form, "listBoxHeader");
        Assert.True(subtypes.Enabled);
        subtypes.SelectedItem = "SHOP_ADDRESS";
        // Given in image pixels; App.Drag scales them to the box and the form scales them back, so
        // the checks below allow one pixel of rounding either way.
        App.Drag(form, new Rectangle(20, 40, 100, 30));

        TemplateSegment child = form.receiptTemplateSegments[1];
        Assert.Equal(SegmentType.HEADER, child.Type);
        Assert.Equal("SHOP_ADDRESS", child.SubType);
        Assert.InRange(child.RegionRect.X, 19, 21);
        Assert.InRange(child.RegionRect.Width, 99, 101);
        // The child's image is cut to its region, so both sizes must agree.
        Assert.Equal(child.RegionRect.Size, child.BaseImage.Size);
        Assert.Null(form.receiptTemplateSegments[0].SubType);
    }

    [SkippableFact]
    public void ShowAnnotationsDrawsEverySegmentInItsTypesColour()
    {
        Skip.IfNot(Environment.Is64BitProcess, X64);
        Form1 form = App.Uploaded();
        // Two parents of different types, both without a subtype, so segments 0 and 1 are the
        // contents and footer regions in drag order.
        App.Get<RadioButton>(form, "radioButtonContents").Checked = true;
        App.Drag(form, new Rectangle(10, 100, 200, 100));
        App.Get<RadioButton>(form, "radioButtonFooter").Checked = true;
        App.Drag(form, new Rectangle(10, 250, 200, 60));
        App.Click(form, "buttonShowAnnotations_Click");

        Bitmap shown = (Bitmap)App.Get<PictureBox>(form, "workingAreaPb").Image;
        Rectangle content = form.receiptTemplateSegments[0].RegionRect, footer = form.receiptTemplateSegments[1].RegionRect;
        // Each sample lies on a region's left edge halfway down (100 high, so +50; 60 high, so
        // +30), where that type's outline is expected to be drawn.
        Assert.Equal(Color.Green.ToArgb(), shown.GetPixel(content.X, content.Y + 50).ToArgb());
        Assert.Equal(Color.Blue.ToArgb(), shown.GetPixel(footer.X, footer.Y + 30).ToArgb());
    }

    [Fact]
    public void OcrReadsTheSegmentsTextWithEitherEngine()
    {
        Bitmap word = new Bitmap(300, 80);
        using (Graphics g = Graphics.FromImage(word))
        {
            g.Clear(Color.White);
            g.DrawString("RECEIPT 42", new Font(FontFamily.GenericSansSerif, 24), Brushes.Black, 10, 20);
        }
        // Only a TemplateSegment is built and no Form1, so this test needs no 64-bit check; the
        // region covers the whole bitmap.
        TemplateSegment segment = new TemplateSegment(new Rectangle(Point.Empty, word.Size), word, SegmentType.HEADER);
        segment.GetSegmentTextWithTesseract();
        Assert.Equal("RECEIPT 42", segment.BaseImageText.Trim());
        // Cleared between the engines so that the second assertion cannot pass on the first
        // engine's text; Trim allows for line ends either engine adds around the words.
        segment.BaseImageText = null;
        segment.getSegmentTextWithIron();
        Assert.Equal("RECEIPT 42", segment.BaseImageText.Trim());
    }

    [SkippableFact]
    public void ShowTemplateLinksSubtypesToParentsWithTheirCandidatesAndFillsGridAndTree()
    {
        Skip.IfNot(Environment.Is64BitProcess, X64);
        App.Seed("HEADER", "SHOP_TITLE", "Maxima", "Rimi");
        Form1 form = App.Uploaded("SHOP TITLE", "Milk 1,20");
        App.Get<RadioButton>(form, "radioButtonHeader").Checked = true;
        // The parent covers the photo's first line, "SHOP TITLE", so the parent's OCR text must
        // hold "TITLE"; the child narrows it.
        App.Drag(form, new Rectangle(5, 5, 230, 40));
        App.Get<ListBox>(form, "listBoxHeader").SelectedItem = "SHOP_TITLE";
        App.Drag(form, new Rectangle(10, 10, 200, 30));
        form.Show();
        App.Click(form, "buttonShowTemplate_Click");
        App.Get<TabControl>(form, "tabControl1").SelectedIndex = 1;

        TemplateSegment parent = form.receiptTemplateSegments[0], child = form.receiptTemplateSegments[1];
        Assert.Equal(new[] { child }, parent.ChildSegments);
        // The candidates are the entries seeded for SHOP_TITLE, in seeding order.
        Assert.Equal(new[] { "Maxima", "Rimi" }, child.Candidates);
        Assert.Contains("TITLE", parent.BaseImageText);
        DataGridView grid = App.Get<DataGridView>(form, "segmentGridView");
        // One row per segment: the parent and its child.
        Assert.Equal(2, grid.Rows.Count);
        // OrderBy on a bool puts false first, so the three named headers lead in that order and
        // the other visible headers follow. The four-item list therefore also requires exactly one
        // more visible column, the OCR text one.
        Assert.Equal(new[] { "Statisks segments", "Segmenta tips", "Segmenta apakštips", "OCR iegūtais teksts" },
            grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.HeaderText).OrderBy(h => h != "Statisks segments").ThenBy(h => h != "Segmenta tips").ThenBy(h => h != "Segmenta apakštips"));
        // The tree nests the root, then the segment type, then the subtype.
        TreeNode root = App.Get<TreeView>(form, "TemplateSegmentTreeView").Nodes[0];
        Assert.Equal("HEADER", root.Nodes[0].Text);
        Assert.Equal("SHOP_TITLE", root.Nodes[0].Nodes[0].Text);
    }

    [SkippableFact]
    public void GridEditsKeepTheFixedTextAndAGoodsRangeAndRefuseAMinAboveTheMax()
    {
        Skip.IfNot(Environment.Is64BitProcess, X64);
        App.Seed("CONTENT", "GOODS", "Bread", "Milk");
        Form1 form = App.Uploaded("Bread 1,20");
        App.Get<RadioButton>(form, "radioButtonContents").Checked = true;
        App.Drag(form, new Rectangle(5, 5, 230, 60));
        App.Get<ListBox>(form, "listBoxContents").SelectedItem = "GOODS";
        App.Drag(form, new Rectangle(10, 10, 200, 30));
        App.Click(form, "buttonShowTemplate_Click");
        TemplateSegment goods = form.receiptTemplateSegments[1];

        // Cell (0, 1) is in the child's row, the GOODS segment that the edits below apply to.
        App.Call(form, "segmentGridView_CellClick", form, new DataGridViewCellEventArgs(0, 1));
        App.Get<RichTextBox>(form, "richTextBoxInfo").Text = "Bread 1,25";
        NumericUpDown min = App.Get<NumericUpDown>(form, "generatedGoodsLimitMin"), max = App.Get<NumericUpDown>(form, "generatedGoodsLimitMax");
        min.Value = 2;
        max.Value = 5;
        // Answer's timer closes any modal box that the three clicks open, so none of them waits
        // for a user.
        using (App.Answer())
        {
            App.Click(form, "buttonSaveSegmentFix_Click");
            App.Click(form, "saveProductRanges_Click");
            // Min 4 above max 3: this save is expected to be refused, leaving the 2–5 range stored
            // by the first save.
            min.Value = 4;
            max.Value = 3;
            App.Click(form, "saveProductRanges_Click");
        }
        Assert.Equal("Bread 1,25", goods.BaseImageText);
        Assert.Equal(2, goods.CandidateRangeMin);
        Assert.Equal(5, goods.CandidateRangeMax);
    }

    // The shown window after "Parādīt čeka veidni" of a receipt whose header holds a shop name, and a footer.
    static Form1 ShownTemplate()
    {
        // Uses the generation tests' seed so that SHOP_NAME exists. The grid then holds the header
        // parent in row 0, its SHOP_NAME child in row 1 and the footer parent in row 2, the order
        // the delete test checks.
        GenerateTests.NewDatabaseWithTheTemplatesSubtypes();
        Form1 form = App.Uploaded("ACME STORE", "Riga");
        App.Get<RadioButton>(form, "radioButtonHeader").Checked = true;
        App.Drag(form, new Rectangle(5, 5, 230, 70));
        App.Get<ListBox>(form, "listBoxHeader").SelectedItem = "SHOP_NAME";
        App.Drag(form, new Rectangle(10, 10, 200, 30));
        App.Get<RadioButton>(form, "radioButtonFooter").Checked = true;
        App.Drag(form, new Rectangle(5, 250, 230, 60));
        // Shown before the grid is filled, because App.Click aims at a cell's display rectangle
        // and a grid that is not displayed gives an empty one.
        form.Show();
        App.Click(form, "buttonShowTemplate_Click");
        return form;
    }

    static int Column(DataGridView grid, string header)
    {
        // Single throws if no column, or more than one, has this header, so a renamed column fails
        // here rather than clicking the wrong cell.
        return grid.Columns.Cast<DataGridViewColumn>().Single(c => c.HeaderText == header).Index;
    }

    [SkippableFact]
    public void AStaticTickInTheGridIsSavedAndKeepsTheHeadersOwnTextInGeneratedReceipts()
    {
        Skip.IfNot(Environment.Is64BitProcess, X64);
        Form1 form = ShownTemplate();
        DataGridView grid = App.Get<DataGridView>(form, "segmentGridView");
        // Ticks the static cell of row 0, the header parent, then clicks into row 2 so that the
        // current cell leaves row 0 before the segment is checked.
        App.Click(grid, Column(grid, "Statisks segments"), 0);
        App.Click(grid, Column(grid, "Segmenta tips"), 2);
        Assert.True(form.receiptTemplateSegments[0].StaticSegment);

        ReceiptTemplate template = App.Template(form);
        template.BackgroundImg = new Bitmap(30, 20);
        StoreTests.Save(template, "Statisks");
        string folder = GenerateTests.Folder();
        using (App.Answer())
        {
            template.ProcessSegments(Path.Combine(folder, "out"));
        }
        // Only the ticked header is stored as static.
        Assert.Equal(1, App.Count("SELECT COUNT(*) FROM SEGMENT WHERE STATIC"));
        string json = File.ReadAllText(Directory.GetFiles(folder, "*.json").Single());
        // The header stays static in the annotation, and no segment gets a candidate: the only
        // child lies in that static header and the footer has none.
        Assert.Contains("\"StaticSegment\":\"True\", \"Type\":\"HEADER\"", json);
        Assert.DoesNotContain("\"Candidate\"", json);
    }

    [SkippableFact]
    public void DeletingTheLastSegmentRowLeavesTheOthersInTheGrid()
    {
        Skip.IfNot(Environment.Is64BitProcess, X64);
        Form1 form = ShownTemplate();
        DataGridView grid = App.Get<DataGridView>(form, "segmentGridView");
        // Selects row 2, the footer parent and last row.
        App.Click(grid, Column(grid, "Segmenta tips"), 2);
        using (App.Answer())
        {
            App.Get<Button>(form, "deleteSegment").PerformClick();
        }
        Assert.Equal(new object[] { SegmentType.HEADER, SegmentType.HEADER }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[Column(grid, "Segmenta tips")].Value));
    }

    [SkippableFact]
    public void AClickOnTheGridsHeaderOffersToDeleteAllAndThatEmptiesIt()
    {
        Skip.IfNot(Environment.Is64BitProcess, X64);
        Form1 form = ShownTemplate();
        DataGridView grid = App.Get<DataGridView>(form, "segmentGridView");
        // Row -1 is the column header; a click there is expected to show the delete-all button.
        App.Click(grid, Column(grid, "Segmenta tips"), -1);
        Button deleteAll = App.Get<Button>(form, "deleteAll");
        Assert.True(deleteAll.Visible);
        deleteAll.PerformClick();
        Assert.Equal(0, grid.Rows.Count);
        string folder = GenerateTests.Folder();
        // Set so that the draw button's folder dialog, answered with its default button, points at
        // this empty folder.
        App.Get<FolderBrowserDialog>(form, "folderBrowserDialogGenerate").SelectedPath = folder;
        using (App.Answer())
        {
            App.Get<Button>(form, "buttonDraw").PerformClick(); // "Template is empty!"
        }
        // An empty template writes nothing.
        Assert.Empty(Directory.GetFiles(folder));
    }

    [SkippableFact]
    public void TickingRotationAgainKeepsTheRangeItsBoxesShow()
    {
        Skip.IfNot(Environment.Is64BitProcess, X64);
        Form1 form = App.Uploaded();
        CheckBox rotate = App.Get<CheckBox>(form, "rotateImage");
        rotate.Checked = true;
        App.Get<NumericUpDown>(form, "minRot").Value = -5;
        App.Get<NumericUpDown>(form, "maxRot").Value = 7;
        // Unticking and ticking again must not replace the range: the template must still hold the
        // -5 and 7 typed into the boxes.
        rotate.Checked = false;
        rotate.Checked = true;
        Assert.Equal(new[] { -5, 7 }, new[] { App.Template(form).RotationMin, App.Template(form).RotationMax });
    }
}
