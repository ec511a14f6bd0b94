using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Data.OleDb;
using System.Windows.Forms;

namespace WindowsFormsApp1
{
    public partial class DbSubtypesAdmin : Form
    {
        String conString = "Provider=Microsoft.JET.OLEDB.4.0;data source=master.mdb";
        public SegmentType selectedType;
        
        public DbSubtypesAdmin()
        {
            InitializeComponent();
            LoadData("ALL");
        }

        //Fill the list with existing subTypes
        public void LoadData(string type)
        {
            List<String> headers = new List<string>();
            List<String> footers = new List<string>();
            List<String> contents = new List<string>();
            List<String> other = new List<string>();

            Dictionary<SegmentType, List<String>> dict = new Dictionary<SegmentType, List<String>>();
            dict.Add(SegmentType.HEADER, headers);
            dict.Add(SegmentType.FOOTER, footers);
            dict.Add(SegmentType.CONTENT, contents);
            dict.Add(SegmentType.OTHER, other);

            // The {0} slot takes the SegmentType name, so each enum member name must match a table
            // name. The join means a subtype with no entries in any table never appears in the
            // list.
            String query = "SELECT DISTINCT SUBTYPE_NAME FROM SUBTYPES, {0} WHERE SUBTYPES.ID = {0}.ENTRY_SUBTYPE";
            OleDbConnection odc = new OleDbConnection(conString);

            // Geter database content
            foreach (KeyValuePair<SegmentType, List<String>> pair in dict)
            {
                // The same connection object is opened and closed once per table, so it is never
                // left open between queries.
                odc.Open();
                OleDbCommand command = new OleDbCommand(string.Format(query, pair.Key.ToString()), odc);
                OleDbDataReader reader = command.ExecuteReader();
                
                while(reader.Read()) 
                {
                    pair.Value.Add(reader[0].ToString());
                }

                reader.Close();
                odc.Close();
            }

            // Add data O the list for each button
            switch (type)
            {
                // The case labels must match SegmentType.ToString() output; any other string
                // returns and leaves the list as it was.
                case "HEADER":
                    subtypeList.Items.Clear();
                    subtypeList.Items.AddRange(dict[SegmentType.HEADER].ToArray());
                    break;
                case "FOOTER":
                    subtypeList.Items.Clear();
                    subtypeList.Items.AddRange(dict[SegmentType.FOOTER].ToArray());
                    break;
                case "CONTENT":
                    subtypeList.Items.Clear();
                    subtypeList.Items.AddRange(dict[SegmentType.CONTENT].ToArray());
                    break;
                case "OTHER":
                    subtypeList.Items.Clear();
                    subtypeList.Items.AddRange(dict[SegmentType.OTHER].ToArray());
                    break;
                case "ALL":
                    subtypeList.Items.Clear();
                    // DISTINCT applies per table, so a name with entries in several tables shows
                    // up once for each of them.
                    foreach (List<string> data in dict.Values)
                    {
                        subtypeList.Items.AddRange(data.ToArray());
                    }
                        break;
                default:
                    return;
            }
        }

        // Various RadioButton checked
        private void headerChoice_CheckedChanged(object sender, EventArgs e)
        {
            selectedType = SegmentType.HEADER;
            LoadData(SegmentType.HEADER.ToString());
        }

        private void footerChoice_CheckedChanged(object sender, EventArgs e)
        {
            selectedType = SegmentType.FOOTER;
            LoadData(SegmentType.FOOTER.ToString());
        }

        private void contentsChoice_CheckedChanged(object sender, EventArgs e)
        {
            selectedType = SegmentType.CONTENT;
            LoadData(SegmentType.CONTENT.ToString());
        }

        private void otherChoice_CheckedChanged(object sender, EventArgs e)
        {
            selectedType = SegmentType.OTHER;
            LoadData(SegmentType.OTHER.ToString());
        }

        //Adding a new subtype from the list
        private void addSubtype_Click(object sender, EventArgs e)
        {
            // The duplicate check is exact and only covers the names currently shown, which may be
            // one table's subtypes rather than all of them.
            if(!subtypeList.Items.Contains(newSubtype.Text)){

                //Open a file for the candidates for this subType
                opfldlg.Filter = "CSV (*.csv)|*.csv";
                opfldlg.Multiselect = false;
                opfldlg.Title = "Izvēļieties datni";

                if (opfldlg.ShowDialog() == DialogResult.OK)
                {
                    // Reading from file and writing into "subTypes"
                    List<string> subtypeCandidates = new List<string>();

                    using (StreamReader sr = new StreamReader(opfldlg.FileName))
                    {
                        string[] raw;

                        while (!sr.EndOfStream)
                        {
                            // Only the first ';'-separated field of each line is kept. A blank
                            // line yields one empty field, so it adds an empty candidate.
                            raw = sr.ReadLine().Split(';');
                            subtypeCandidates.Add(raw[0]);
                        }
                        sr.Close();
                    }
                    String query = "INSERT INTO SUBTYPES (SUBTYPE_NAME) VALUES (?)";
                    OleDbConnection odc = new OleDbConnection(conString);
                    odc.Open();

                    // Adding a new Subtype
                    OleDbCommand command = new OleDbCommand(query, odc);
                    // The subtype row is inserted before the file's candidates, because they need
                    // its generated ID.
                    command.Parameters.Add("@newSubtype", OleDbType.BSTR, 90).Value = newSubtype.Text;
                    OleDbDataAdapter subtypeadd = new OleDbDataAdapter();
                    subtypeadd.InsertCommand = command;
                    command.ExecuteNonQuery();

                    //Adding that new Subtype to the list
                    subtypeList.Items.Add(newSubtype.Text);

                    // The ID is looked up by name, so if the name occurs more than once the first
                    // row returned is used.
                    String subTypeId = getIDfromSubtype(newSubtype.Text, odc);
                    if (subTypeId != "")
                    {
                        //Reading candidates into "Header", "Footer", "Content" or "Other"
                        foreach (string entry in subtypeCandidates)
                        {
                            // Candidates go to the table of the last radio button checked; before
                            // any is checked, selectedType holds the enum's default value.
                            String query2 = String.Format("INSERT INTO {0} (ENTRY,ENTRY_SUBTYPE) VALUES (?,?)", selectedType.ToString());
                            OleDbCommand command2 = new OleDbCommand(query2, odc);
                            command2.Parameters.Add("@newCandidate", OleDbType.BSTR, 90).Value = entry;
                            command2.Parameters.Add("@newSubtypeId", OleDbType.Integer).Value = int.Parse(subTypeId);
                            OleDbDataAdapter candiadd = new OleDbDataAdapter();
                            candiadd.InsertCommand = command2;
                            command2.ExecuteNonQuery();
                        }
                    }
                    odc.Close();
                }
            }
        }

        //Dropping the selected subtype
        private void dropSubtype_Click(object sender, EventArgs e)
        {
            var confirmResult = MessageBox.Show("Vai tiešām vēlaties dzēst šo segmentu?",
                                     "Apstiprināt dzēšanu",
                                     MessageBoxButtons.OKCancel,
                                     MessageBoxIcon.Question);

            if (confirmResult == DialogResult.OK && subtypeList.SelectedItem != null)
            {
                OleDbConnection odc = new OleDbConnection(conString);
                odc.Open();

                String subTypeId = getIDfromSubtype(subtypeList.SelectedItem.ToString(), odc);

                if (!String.IsNullOrEmpty(subTypeId))
                {
                    try
                    {
                        // Dropping everything that references this choice - thanks to foreign keys with cascade options
                        String query = "DELETE FROM SUBTYPES WHERE ID = ? AND SUBTYPES.LOCKED = FALSE";
                        OleDbCommand command = new OleDbCommand(query, odc);
                        command.Parameters.Add("@toDeleteSubtypeId", OleDbType.Integer).Value = int.Parse(subTypeId);
                        OleDbDataAdapter subtypedel = new OleDbDataAdapter();
                        subtypedel.DeleteCommand = command;
                        // Any exception raised in this block, not only the zero-row case, ends in
                        // the same "locked" message.
                        if (command.ExecuteNonQuery() == 0) // a locked subtype matches no row
                        {
                            throw new InvalidOperationException();
                        }
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("Nav iespējams dzēst doto segmentu! Segments ir slēgts!", "Kļūda",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    }
                }
                odc.Close();
            }
            // This reload runs even when the deletion was cancelled or nothing was selected, and
            // it filters by the last chosen type.
            LoadData(selectedType.ToString());
            subtypeList.Refresh();
        }

        /// <summary>
        /// Returns the ID as text, or "" when no subtype has that name. The caller must pass an
        /// already opened connection.
        /// </summary>
        private String getIDfromSubtype(String subtypeName, OleDbConnection odc)
        {
            String subTypeId = "";
            
            // Select ID by string 
            String query = "SELECT ID FROM SUBTYPES WHERE SUBTYPE_NAME = ?";

            OleDbCommand command = new OleDbCommand(query, odc);
            command.Parameters.Add("@subtypeName", OleDbType.BSTR, 90).Value = subtypeName;
            OleDbDataReader reader = command.ExecuteReader();

            while (reader.Read())
            {
                // Only the first matching row is read.
                subTypeId = reader[0].ToString();
                break;
            }

            reader.Close();
            return subTypeId;
        }

        //Adding cCandidates to this subtype
        private void extendCandidates_Click(object sender, EventArgs e)
        {
            opfldlg.Filter = "CSV (*.csv)|*.csv";
            opfldlg.Multiselect = false;
            opfldlg.Title = "Izvēļieties datni";

            // The && short-circuits, so the file dialog opens only when a subtype is selected.
            if (subtypeList.SelectedItem != null && opfldlg.ShowDialog() == DialogResult.OK)
            {
                List<string> subtypeCandidates = new List<string>();

                using (StreamReader sr = new StreamReader(opfldlg.FileName))
                {
                    string[] raw;

                    while (!sr.EndOfStream)
                    {
                        raw = sr.ReadLine().Split(';');
                        subtypeCandidates.Add(raw[0]);
                    }
                    sr.Close();
                }

                OleDbConnection odc = new OleDbConnection(conString);
                odc.Open();

                String subTypeId = getIDfromSubtype(subtypeList.SelectedItem.ToString(), odc);
                if (subTypeId != "")
                {
                    // The candidates go into the table that already holds this subtype's entries
                    SegmentType subtypeTable = selectedType;
                    // Every table is probed, and a later match in enum value order overwrites an
                    // earlier one. If no table holds an entry, selectedType is used.
                    foreach (SegmentType type in Enum.GetValues(typeof(SegmentType)))
                    {
                        OleDbCommand command = new OleDbCommand(String.Format("SELECT ENTRY FROM {0} WHERE ENTRY_SUBTYPE = ?", type.ToString()), odc);
                        command.Parameters.Add("@subtypeId", OleDbType.Integer).Value = int.Parse(subTypeId);
                        // ExecuteScalar returns null when the query yields no rows, so a non-null
                        // result means this table already has an entry for the subtype.
                        if (command.ExecuteScalar() != null)
                        {
                            subtypeTable = type;
                        }
                    }
                    foreach (string entry in subtypeCandidates)
                    {
                        String query2 = String.Format("INSERT INTO {0} (ENTRY,ENTRY_SUBTYPE) VALUES (?,?)", subtypeTable.ToString());
                        OleDbCommand command2 = new OleDbCommand(query2, odc);
                        command2.Parameters.Add("@newCandidate", OleDbType.BSTR, 90).Value = entry;
                        // subTypeId is non-empty here and came from the ID column, so int.Parse
                        // receives the ID's text form.
                        command2.Parameters.Add("@newSubtypeId", OleDbType.Integer).Value = int.Parse(subTypeId);
                        OleDbDataAdapter candiadd = new OleDbDataAdapter();
                        candiadd.InsertCommand = command2;
                        command2.ExecuteNonQuery();
                    }
                }


                odc.Close();               
            }
        }
    }
}
