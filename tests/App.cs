using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using WindowsFormsApp1;

// What the tests share: WinForms started first (as Program.Main does), a new master.mdb made by the
// program itself, reflection onto the forms' own handlers, and an answer for the modal dialogs they open.
static class App
{
    /// <summary>
    /// Runs before any member of App is used, so visual styles are on before the first control is
    /// made, as Program.Main has it.
    /// </summary>
    static App()
    {
        Application.EnableVisualStyles();
    }

    // An empty master.mdb, made from the schema by the program's own first connection.
    public static void NewDatabase()
    {
        // File.Delete does not throw when the file is missing, so the first test starts the same
        // way as the rest.
        File.Delete("master.mdb");
        new DbSubtypesAdmin().Dispose();
    }

    const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    public static T Get<T>(object owner, string name)
    {
        // Non-public is needed because designer controls are private fields. A wrong name gives
        // null from GetField and so a NullReferenceException.
        return (T)owner.GetType().GetField(name, Members).GetValue(owner);
    }

    public static object Call(object owner, string name, params object[] args)
    {
        return owner.GetType().GetMethod(name, Members).Invoke(owner, args);
    }

    public static ReceiptTemplate Template(Form1 form)
    {
        // receiptTemplate is a property, not a field, so Get cannot reach it.
        return (ReceiptTemplate)typeof(Form1).GetProperty("receiptTemplate", Members).GetValue(form);
    }

    public static void Click(object owner, string handler)
    {
        // The form itself goes in as the sender, with empty event arguments, as the handler's
        // signature requires.
        Call(owner, handler, owner, EventArgs.Empty);
    }

    // A subtype of the segment type's table with its candidates.
    public static void Seed(string table, string subtype, params string[] entries)
    {
        using (SqliteConnection connection = new SqliteConnection("Data Source=master.mdb;Version=3"))
        {
            connection.Open();
            // Both statements share one command. ExecuteScalar returns the SELECT's value, and
            // last_insert_rowid belongs to this connection, so it is this subtype's id. SQLite
            // integers come back as Int64.
            SqliteCommand command = new SqliteCommand("INSERT INTO SUBTYPES (SUBTYPE_NAME) VALUES (?); SELECT last_insert_rowid();", connection);
            command.Parameters.Add(new SqliteParameter { Value = subtype });
            long id = (long)command.ExecuteScalar();
            foreach (string entry in entries)
            {
                // The table name cannot be a parameter, so it is spliced in brackets. Callers pass
                // only segment type names.
                command = new SqliteCommand("INSERT INTO [" + table + "] (ENTRY, ENTRY_SUBTYPE) VALUES (?, ?)", connection);
                command.Parameters.Add(new SqliteParameter { Value = entry });
                command.Parameters.Add(new SqliteParameter { Value = id });
                command.ExecuteNonQuery();
            }
        }
    }

    public static long Count(string sql)
    {
        using (SqliteConnection connection = new SqliteConnection("Data Source=master.mdb;Version=3"))
        {
            connection.Open();
            // COUNT(*) and changes() both come back as Int64, hence the cast.
            return (long)new SqliteCommand(sql, connection).ExecuteScalar();
        }
    }

    // The captions of the dialogs that Answer has answered since it last started.
    public static System.Collections.Generic.List<string> Answered = new System.Collections.Generic.List<string>();

    // Answers every modal dialog that opens while it runs with its default button (OK, Open), as a user would.
    public static Timer Answer()
    {
        Answered.Clear();
        // This is a WinForms timer, so it ticks on the UI thread and only while a message loop
        // runs. A modal dialog's own loop keeps it ticking while ShowDialog blocks.
        Timer timer = new Timer { Interval = 200 };
        timer.Tick += (s, e) =>
        {
            // ToList first, because clicking closes a form and changes OpenForms during the loop.
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.AcceptButton != null).ToList())
            {
                Answered.Add(form.Text);
                form.AcceptButton.PerformClick();
            }
        };
        timer.Start();
        // Disposing the timer at the end of the caller's using stops the answering.
        return timer;
    }

    // A photo of a receipt: a light sheet with text, turned a few degrees, on a dark ground.
    public static string ReceiptPhoto(string name, params string[] lines)
    {
        using (Bitmap photo = new Bitmap(500, 600))
        using (Graphics g = Graphics.FromImage(photo))
        using (Font font = new Font(FontFamily.GenericSansSerif, 16))
        {
            g.Clear(Color.FromArgb(30, 30, 30));
            // Translating and then rotating turns the sheet about its centre. The sheet is 240 ×
            // 360 at (130, 120) before the turn, which is why Upload's tests expect about 240 ×
            // 360.
            g.TranslateTransform(250, 300);
            g.RotateTransform(4);
            g.FillRectangle(Brushes.WhiteSmoke, -120, -180, 240, 360);
            for (int i = 0; i < lines.Length; i++)
            {
                g.DrawString(lines[i], font, Brushes.Black, -100, -160 + 40 * i);
            }
            photo.Save(name, ImageFormat.Jpeg);
        }
        return name;
    }

    // Form1 with a receipt uploaded below its file dialog, as uploadBtn_Click does it.
    public static Form1 Uploaded(params string[] lines)
    {
        Form1 form = new Form1();
        Get<ToolStripMenuItem>(form, "TogglePopups").Checked = true;
        form.RemoveColours(Form1.BitmapToMat(new Bitmap(ReceiptPhoto("receipt.jpg", lines))));
        Get<TabControl>(form, "tabControl1").Visible = true;
        return form;
    }

    // Clicks a cell of a shown grid (row -1: its column header) through the grid's own mouse handling, as a user does.
    public static void Click(DataGridView grid, int column, int row)
    {
        // A cell that is not displayed gives an empty rectangle, and the click would land at (0,
        // 0). The grid must be shown with the cell in view.
        Rectangle cell = grid.GetCellDisplayRectangle(column, row, false);
        MouseEventArgs click = new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0);
        // Down, up, then click is the order a real click raises.
        Call(grid, "OnMouseDown", click);
        Call(grid, "OnMouseUp", click);
        Call(grid, "OnMouseClick", click);
    }

    // Drags a rectangle, given in image pixels, through the picture box's mouse handlers.
    public static void Drag(Form1 form, Rectangle area)
    {
        // The int casts below can move a corner by one pixel, so tests allow ±1 on drawn
        // rectangles.
        PointF from = (PointF)Call(form, "scalePoint", new PointF(area.Left, area.Top), false);
        PointF to = (PointF)Call(form, "scalePoint", new PointF(area.Right, area.Bottom), false);
        Call(form, "workingAreaPb_MouseDown", form, new MouseEventArgs(MouseButtons.Left, 1, (int)from.X, (int)from.Y, 0));
        Call(form, "workingAreaPb_MouseMove", form, new MouseEventArgs(MouseButtons.Left, 0, (int)to.X, (int)to.Y, 0));
        Call(form, "workingAreaPb_MouseUp", form, new MouseEventArgs(MouseButtons.Left, 1, (int)to.X, (int)to.Y, 0));
    }
}
