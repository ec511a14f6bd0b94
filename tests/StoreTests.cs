/*
 * Saves, loads and deletes templates through ProgressForm, and manages subtypes and their
 * candidates through DbSubtypesAdmin. Results are checked both in the forms' controls and by
 * counting rows in master.mdb directly. Each test starts on the seeded database of GenerateTests.
 * The internal Save is shared with FormTests and goes through the dialog's own save handler, with
 * App.Answer closing any box that handler opens.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using WindowsFormsApp1;

public class StoreTests
{
    public StoreTests()
    {
        GenerateTests.NewDatabaseWithTheTemplatesSubtypes();
    }

    // Saves the generation tests' template, with noise, rotation and a background, under the name.
    static ReceiptTemplate Save(string name)
    {
        // Four copies, with the noise, rotation and 30 by 20 background that the load test
        // compares.
        ReceiptTemplate template = GenerateTests.Template("Jauna Čeka Veidne", 4);
        template.Noise = 2;
        template.RotationMin = -5;
        template.RotationMax = 5;
        template.BackgroundImg = new Bitmap(30, 20);
        Save(template, name);
        return template;
    }

    // Saves the template under the name, through the save dialog's own button.
    internal static void Save(ReceiptTemplate template, string name)
    {
        ProgressForm dialog = new ProgressForm(true, template);
        App.Get<TextBox>(dialog, "newTemplateName").Text = name;
        using (App.Answer())
        {
            App.Click(dialog, "saveTemplate_Click");
        }
    }

    [Fact]
    public void ASavedTemplateLoadsBackAndItsNameCannotBeTakenAgain()
    {
        ReceiptTemplate saved = Save("Veikals");
        // The same name again leaves only one TEMPLATE row.
        Save("Veikals");
        Assert.Equal(1, App.Count("SELECT COUNT(*) FROM TEMPLATE"));

        ReceiptTemplate loaded = new ProgressForm(false, null).loadTemplateFromDb(new StringValue("Veikals"));
        Assert.Equal("Veikals", loaded.TemplateName);
        Assert.Equal(new[] { 4, 2, -5, 5 }, new[] { loaded.CopiesCount, loaded.Noise, loaded.RotationMin, loaded.RotationMax });
        Assert.Equal(saved.SourceImage.Size, loaded.SourceImage.Size);
        Assert.Equal(new Size(30, 20), loaded.BackgroundImg.Size);
        // Segments must come back in saved order, each with the same type, subtype, region and
        // candidate range.
        Assert.Equal(saved.TemplateSegments.Select(s => s.Type + " " + s.SubType + " " + s.RegionRect + " " + s.CandidateRangeMin + "-" + s.CandidateRangeMax),
            loaded.TemplateSegments.Select(s => s.Type + " " + s.SubType + " " + s.RegionRect + " " + s.CandidateRangeMin + "-" + s.CandidateRangeMax));
        // A loaded child's image must have its region's size.
        Assert.Equal(saved.TemplateSegments[1].RegionRect.Size, loaded.TemplateSegments[1].BaseImage.Size);
    }

    [SkippableFact]
    public void LoadingATemplateRestoresTheFormsNoiseTicks()
    {
        Skip.IfNot(System.Environment.Is64BitProcess, FormTests.X64);
        Save("Veikals"); // noise 2, "flash"
        Form1 form = App.Uploaded();
        CheckBox wrinkled = App.Get<CheckBox>(form, "noise1");
        // Ticked before loading, so the load must untick it.
        wrinkled.Checked = true;
        // Progress_load_Click opens the dialog modally and returns only once it closes. This timer
        // therefore fires inside that dialog's message loop, loads its first row and closes it.
        Timer load = new Timer { Interval = 100 };
        load.Tick += (s, e) =>
        {
            load.Stop();
            ProgressForm dialog = Application.OpenForms.OfType<ProgressForm>().Single();
            App.Click(dialog, "loadTemplate_Click"); // its first row
            dialog.Close();
        };
        load.Start();
        using (App.Answer())
        {
            App.Click(form, "Progress_load_Click");
        }
        Assert.Equal(2, App.Template(form).Noise);
        Assert.False(wrinkled.Checked);
    }

    [Fact]
    public void ADeletedTemplateIsGoneFromTheList()
    {
        Save("Pirmais");
        Save("Otrais");
        ProgressForm dialog = new ProgressForm(true, null);
        dialog.Show();
        DataGridView grid = App.Get<DataGridView>(dialog, "templatesGrid");
        // Row 1 is expected to be the second template saved, "Otrais".
        App.Click(grid, 0, 1);
        using (App.Answer())
        {
            App.Get<Button>(dialog, "deleteTemplate").PerformClick();
            App.Get<Button>(dialog, "deleteTemplate").PerformClick(); // the clicked row is gone: nothing to delete
        }
        Assert.Equal(new[] { "Pirmais" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
        // The six rows are the remaining template's six segments; the deleted template's segments
        // went with it.
        Assert.Equal(6, App.Count("SELECT COUNT(*) FROM SEGMENT"));
    }

    [Fact]
    public void AdminListsTheSubtypesOfTheChosenSegmentType()
    {
        DbSubtypesAdmin admin = new DbSubtypesAdmin();
        ListBox list = App.Get<ListBox>(admin, "subtypeList");
        // With no type chosen, every type's subtypes are listed; each choice then narrows the
        // list, to nothing for a type with no subtypes.
        Assert.Equal(new[] { "SHOP_NAME", "GRAND_TOTAL", "GOODS" }, list.Items.Cast<string>());
        App.Get<RadioButton>(admin, "contentsChoice").Checked = true;
        Assert.Equal(new[] { "GOODS" }, list.Items.Cast<string>());
        App.Get<RadioButton>(admin, "otherChoice").Checked = true;
        Assert.Empty(list.Items);
    }

    [SkippableFact]
    public void AdminAddsASubtypeFromACsvAndExtendsIt()
    {
        Skip.IfNot(System.Environment.Is64BitProcess, FormTests.X64);
        DbSubtypesAdmin admin = new DbSubtypesAdmin();
        App.Get<RadioButton>(admin, "otherChoice").Checked = true;
        App.Get<TextBox>(admin, "newSubtype").Text = "PAYMENT";
        OpenFileDialog files = App.Get<OpenFileDialog>(admin, "opfldlg");
        // Lines of "entry;number": the first file gives two candidates and the second one more.
        File.WriteAllText("first.csv", "Cash;1\nCard;2\n");
        File.WriteAllText("more.csv", "Voucher;3\n");
        using (App.Answer())
        {
            files.FileName = Path.GetFullPath("first.csv");
            // With the other type chosen, the new subtype and the first file's entries go into
            // OTHER.
            App.Click(admin, "addSubtype_Click");
            App.Get<ListBox>(admin, "subtypeList").SelectedItem = "PAYMENT";
            files.FileName = Path.GetFullPath("more.csv");
            App.Click(admin, "extendCandidates_Click");
            DbSubtypesAdmin allTypes = new DbSubtypesAdmin(); // lists every type's subtypes, with no type chosen
            App.Get<ListBox>(allTypes, "subtypeList").SelectedItem = "GRAND_TOTAL";
            App.Get<OpenFileDialog>(allTypes, "opfldlg").FileName = Path.GetFullPath("more.csv");
            // The same file extended onto GRAND_TOTAL must add its entry to FOOTER as well.
            App.Click(allTypes, "extendCandidates_Click");
        }
        // Built last, so its other list is read from the database after all the changes.
        Form1 form = new Form1();
        Assert.Equal(new[] { "PAYMENT" }, App.Get<ListBox>(form, "listBoxOther").Items.Cast<string>());
        Assert.Equal(3, App.Count("SELECT COUNT(*) FROM OTHER WHERE ENTRY IN ('Cash', 'Card', 'Voucher')"));
        Assert.Equal(1, App.Count("SELECT COUNT(*) FROM FOOTER WHERE ENTRY = 'Voucher'"));
    }

    [Fact]
    public void DroppingASubtypeRemovesItsCandidatesUnlessASavedSegmentUsesIt()
    {
        Save("Veikals");
        App.Seed("HEADER", "UNUSED", "a", "b");
        App.Seed("HEADER", "LOCKED", "c");
        // changes() must report one updated row, so the LOCKED flag is set on exactly that
        // subtype.
        Assert.Equal(1, App.Count("UPDATE SUBTYPES SET LOCKED = TRUE WHERE SUBTYPE_NAME = 'LOCKED'; SELECT changes()"));
        DbSubtypesAdmin admin = new DbSubtypesAdmin();
        ListBox list = App.Get<ListBox>(admin, "subtypeList");
        using (App.Answer())
        {
            // UNUSED has no saved segment and no lock, SHOP_NAME is used by the saved template,
            // and LOCKED is locked; only the first drop is expected to go through.
            list.SelectedItem = "UNUSED";
            App.Click(admin, "dropSubtype_Click");
            list.SelectedItem = "SHOP_NAME";
            App.Click(admin, "dropSubtype_Click");
            list.SelectedItem = "LOCKED";
            App.Click(admin, "dropSubtype_Click");
        }
        Assert.Equal(new[] { "SHOP_NAME", "LOCKED" }, list.Items.Cast<string>());
        Assert.Equal(2, App.Answered.Count(caption => caption == "Kļūda")); // both refusals are told
        // HEADER held 2 + 2 + 1 entries; dropping UNUSED's two leaves 3.
        Assert.Equal(3, App.Count("SELECT COUNT(*) FROM HEADER"));
        Assert.Equal(0, App.Count("SELECT COUNT(*) FROM SUBTYPES WHERE SUBTYPE_NAME = 'UNUSED'"));
    }
}
