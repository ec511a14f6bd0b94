using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using WindowsFormsApp1;

public class FormTests
{
    const string X64 = "The OpenCV runtime served here is for x64 only.";

    [Fact]
    public void StartListsTheSubtypesOfEachTypeFromTheDatabase()
    {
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
        Assert.InRange(form.processedImage.Width, 230, 250);
        Assert.InRange(form.processedImage.Height, 350, 370);
        Assert.Same(form.processedImage, App.Get<PictureBox>(form, "workingAreaPb").Image);
    }

    [SkippableFact]
    public void DragAddsASegmentOfTheCheckedTypeAndTheChosenSubtype()
    {
        Skip.IfNot(Environment.Is64BitProcess, X64);
        App.Seed("HEADER", "SHOP_ADDRESS", "Brivibas iela 1");
        Form1 form = App.Uploaded();
        App.Get<RadioButton>(form, "radioButtonHeader").Checked = true;
        App.Drag(form, new Rectangle(10, 10, 200, 100));
        ListBox subtypes = App.Get<ListBox>(form, "listBoxHeader");
        Assert.True(subtypes.Enabled);
        subtypes.SelectedItem = "SHOP_ADDRESS";
        App.Drag(form, new Rectangle(20, 40, 100, 30));

        TemplateSegment child = form.receiptTemplateSegments[1];
        Assert.Equal(SegmentType.HEADER, child.Type);
        Assert.Equal("SHOP_ADDRESS", child.SubType);
        Assert.InRange(child.RegionRect.X, 19, 21);
        Assert.InRange(child.RegionRect.Width, 99, 101);
        Assert.Equal(child.RegionRect.Size, child.BaseImage.Size);
        Assert.Null(form.receiptTemplateSegments[0].SubType);
    }

    [SkippableFact]
    public void ShowAnnotationsDrawsEverySegmentInItsTypesColour()
    {
        Skip.IfNot(Environment.Is64BitProcess, X64);
        Form1 form = App.Uploaded();
        App.Get<RadioButton>(form, "radioButtonContents").Checked = true;
        App.Drag(form, new Rectangle(10, 100, 200, 100));
        App.Get<RadioButton>(form, "radioButtonFooter").Checked = true;
        App.Drag(form, new Rectangle(10, 250, 200, 60));
        App.Click(form, "button1_Click");

        Bitmap shown = (Bitmap)App.Get<PictureBox>(form, "workingAreaPb").Image;
        Rectangle content = form.receiptTemplateSegments[0].RegionRect, footer = form.receiptTemplateSegments[1].RegionRect;
        Assert.Equal(Color.Green.ToArgb(), shown.GetPixel(content.X, content.Y + 50).ToArgb());
        Assert.Equal(Color.Blue.ToArgb(), shown.GetPixel(footer.X, footer.Y + 30).ToArgb());
    }
}
