/*
 * Builds ReceiptTemplate objects in code, runs ProcessSegments into fresh temporary folders, and
 * checks the images and JSON annotations written there. Every test starts on a new database
 * holding one subtype per segment type, SHOP_NAME, GOODS and GRAND_TOTAL, whose entries are the
 * candidates generation is expected to draw. Template pairs each of three parents with one child
 * that has a subtype, and links them through LinkSegments before any generation. FormTests and
 * StoreTests reuse this seed, Template and Folder. Generated reads back a single image and a
 * single annotation, so it is used only with one-copy templates.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using Xunit;
using WindowsFormsApp1;

public class GenerateTests
{
    public GenerateTests()
    {
        NewDatabaseWithTheTemplatesSubtypes();
    }

    internal static void NewDatabaseWithTheTemplatesSubtypes()
    {
        App.NewDatabase();
        App.Seed("HEADER", "SHOP_NAME", "Maxima", "Rimi");
        App.Seed("CONTENT", "GOODS", "Cheese", "Apples");
        App.Seed("FOOTER", "GRAND_TOTAL", "KOPA");
    }

    /// <summary>
    /// Every segment spans x 5 to 295 on a blank bitmap with its text set directly, so no OCR runs.
    /// queryBuilder is called only for a child, with type names that match the seeded tables
    /// HEADER, CONTENT and FOOTER.
    /// </summary>
    static TemplateSegment Segment(int y, int height, SegmentType type, string text, string subtype = null)
    {
        Rectangle area = new Rectangle(5, y, 290, height);
        TemplateSegment segment = subtype == null ? new TemplateSegment(area, new Bitmap(290, height), type)
            : new TemplateSegment(area, new Bitmap(290, height), type, subtype);
        segment.BaseImageText = text;
        if (subtype != null)
        {
            segment.queryBuilder(type.ToString(), subtype);
        }
        return segment;
    }

    // A receipt with a shop name in its header, goods in its contents and a grand total in its footer.
    internal static ReceiptTemplate Template(string name, int copies)
    {
        // A 300 by 200 source holds every region; the lowest ends at y 190.
        ReceiptTemplate template = new ReceiptTemplate { TemplateName = name, CopiesCount = copies, SourceImage = new Bitmap(300, 200) };
        template.TemplateSegments = new List<TemplateSegment>
        {
            Segment(0, 50, SegmentType.HEADER, "ACME STORE\nRiga"),
            Segment(5, 20, SegmentType.HEADER, "ACME STORE", "SHOP_NAME"),
            Segment(60, 80, SegmentType.CONTENT, "Bread 1,20\nMilk 0,80"),
            Segment(65, 40, SegmentType.CONTENT, "Bread 1,20\nMilk 0,80", "GOODS"),
            Segment(150, 40, SegmentType.FOOTER, "TOTAL 5,00"),
            Segment(155, 20, SegmentType.FOOTER, "TOTAL 5,00", "GRAND_TOTAL"),
        };
        // Segment 3 is the GOODS child; its 2–4 range governs the product lines generated for the
        // contents.
        template.TemplateSegments[3].CandidateRangeMin = 2;
        template.TemplateSegments[3].CandidateRangeMax = 4;
        // Needed once the list is set, and again after any segment is added, as
        // AParentWithALogoKeepsItsOwnImage does.
        template.LinkSegments();
        return template;
    }

    internal static string Folder()
    {
        // A random name gives each call an empty folder, so file counts see only that run's
        // output.
        string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Directory.CreateDirectory(folder);
        return folder;
    }

    [Fact]
    public void GenerateSavesEveryCopyAsImageAndAnnotationWithNewTexts()
    {
        ReceiptTemplate template = Template("Veikals", 3);
        string folder = Folder();
        using (App.Answer())
        {
            template.ProcessSegments(Path.Combine(folder, "out"));
        }

        // Three copies: one image and one annotation each.
        Assert.Equal(3, Directory.GetFiles(folder, "*.bmp").Length);
        string[] annotations = Directory.GetFiles(folder, "*.json").Select(File.ReadAllText).ToArray();
        Assert.Equal(3, annotations.Length);
        foreach (string json in annotations)
        {
            Assert.Contains("\"TemplateName\" :\"Veikals\"", json);
            // The header's candidate must be one of the SHOP_NAME entries, and its printed text
            // must begin with that candidate followed by " Riga".
            Assert.Matches("\"Candidate\":\"(Maxima|Rimi)\"", json);
            Assert.Matches("\"Product\":\"\\w+\",\"Price\":\"\\d+[.,]\\d\\d\"", json);
            Assert.Matches("\"Printed Text\":\"(Maxima|Rimi) Riga", json);
            // A tab appears in the JSON as a backslash and a t, which the regex's escaped
            // backslash matches; the good must be one of the GOODS entries.
            Assert.Matches("\"Printed Text\":\"(Cheese|Apples)\\\\t", json);
            // The total is read from the footer's printed text and must also be its candidate: for
            // "TOTAL \t7.00" the annotation must hold "Candidate":"7".
            string total = Regex.Match(json, "\"Printed Text\":\"TOTAL \\\\t([1-9]\\d*)\\.00").Groups[1].Value;
            Assert.Contains("\"Candidate\":\"" + total + "\"", json);
        }

        TemplateSegment footer = Segment(150, 40, SegmentType.FOOTER, "KOPA APMAKSAI 5,00");
        // 12 becomes "12.00" after a tab, while both words before the old amount stay.
        footer.updateGrandTotal(12, Segment(155, 20, SegmentType.FOOTER, "KOPA APMAKSAI 5,00", "GRAND_TOTAL"));
        Assert.Equal("KOPA APMAKSAI \t12.00", footer.GeneratedText); // the label's two words stay
    }

    [Fact]
    public void NoiseAndRotationOverABackgroundGiveAnImageOfTheBackgroundsScaledSize()
    {
        ReceiptTemplate template = Template("Fons", 1);
        template.Noise = 3;
        // A fixed 90-degree turn puts the parts' heights side by side: the turned width is the sum
        // of their heights, and the turned height is the widest part.
        template.RotationMin = 90;
        template.RotationMax = 90;
        template.BackgroundImg = new Bitmap(40, 40);
        using (Graphics g = Graphics.FromImage(template.BackgroundImg))
        {
            g.Clear(Color.Teal);
        }
        string folder = Folder();
        using (App.Answer())
        {
            template.ProcessSegments(Path.Combine(folder, "out"));
        }

        IEnumerable<Bitmap> parts = template.TemplateSegments.Where(s => s.SubType == null).Select(s => s.postProcessed);
        int turnedWidth = parts.Sum(p => p.Height), turnedHeight = parts.Max(p => p.Width);
        using (Bitmap image = new Bitmap(Directory.GetFiles(folder, "*.bmp").Single()))
        {
            Assert.Contains("\"Width\":\"" + image.Width + "\", \"Height\":\"" + image.Height + "\"", File.ReadAllText(Directory.GetFiles(folder, "*.json").Single()));
            // The image must be between a ninth and a half larger than the turned receipt; for a
            // turned width of 170 that is 188 to 255.
            Assert.InRange(image.Width, turnedWidth + turnedWidth / 9, turnedWidth + turnedWidth / 2);
            Assert.InRange(image.Height, turnedHeight + turnedHeight / 9, turnedHeight + turnedHeight / 2);
            // A pixel near the bottom right corner must show the teal background.
            Assert.Equal(Color.Teal.ToArgb(), image.GetPixel(image.Width - 10, image.Height - 10).ToArgb());
        }
    }

    // Generates the template into a folder of its own, and reads back its image's size and its annotation.
    static Dictionary<string, object> Generated(ReceiptTemplate template, out Size size)
    {
        string folder = Folder();
        using (App.Answer())
        {
            template.ProcessSegments(Path.Combine(folder, "out"));
        }
        using (Bitmap image = new Bitmap(Directory.GetFiles(folder, "*.bmp").Single()))
        {
            size = image.Size;
        }
        string json = File.ReadAllText(Directory.GetFiles(folder, "*.json").Single()).TrimEnd();
        // Once trailing whitespace is trimmed, no raw control character may remain, since JSON
        // needs tabs and newlines escaped. DeserializeObject then throws on anything else that is
        // not valid JSON.
        Assert.DoesNotMatch("[\\x00-\\x1f]", json);
        return (Dictionary<string, object>)new JavaScriptSerializer().DeserializeObject(json);
    }

    [Fact]
    public void AnAnnotationIsValidJsonThatRecordsTheImageAsItWasSaved()
    {
        // A quote and a backslash in the name must come back unchanged after escaping and parsing.
        ReceiptTemplate template = Template("Veikals \"A\\B\"", 1);
        template.TemplateSegments[1].StaticSegment = true; // a child that gets no candidate
        template.RotationMin = 5;
        template.RotationMax = 10;
        Size size;
        // With no background, the 5–10 range is expected to be recorded as rotation 0, and the
        // sizes as those of the saved file.
        Dictionary<string, object> unrotated = Generated(template, out size); // no background: saved as it is
        Assert.Equal(new object[] { "Veikals \"A\\B\"", "0", size.Width.ToString(), size.Height.ToString() },
            new[] { unrotated["TemplateName"], unrotated["ActualRotation"], unrotated["Width"], unrotated["Height"] });

        template.RotationMin = template.RotationMax = 0;
        template.BackgroundImg = new Bitmap(40, 40);
        Dictionary<string, object> overlaid = Generated(template, out size);
        Assert.Equal(new object[] { size.Width.ToString(), size.Height.ToString() }, new[] { overlaid["Width"], overlaid["Height"] });

        template.RotationMin = 6;
        template.RotationMax = 5; // a range typed high to low
        // A range typed from 6 down to 5 must still give a rotation within it.
        Assert.Contains(Generated(template, out size)["ActualRotation"], new[] { "5", "6" });
    }

    [Fact]
    public void AParentWithALogoKeepsItsOwnImage()
    {
        ReceiptTemplate template = Template("Logo", 1);
        // A LOGO child inside the header; after relinking and generating, the header parent's
        // image must keep its 290 by 50 size.
        template.TemplateSegments.Add(Segment(10, 10, SegmentType.HEADER, "", "LOGO"));
        template.LinkSegments();
        Size size;
        Generated(template, out size);
        Assert.Equal(new Size(290, 50), template.TemplateSegments[0].BaseImage.Size);
    }
}
