/*
 * Lets the user save the receipt template handed to the form into the Jet database file
 * master.mdb, or pick a stored template by name and rebuild it, with a grid listing every
 * TEMPLATE_NAME. Saving writes rows in dependency order: base images are looked up by their Base64
 * JPEG text and inserted only when missing, then a BACKGROUND row, then the TEMPLATE row, then one
 * REGION and one SEGMENT row per segment, each new key read back with SELECT @@Identity on the
 * same connection. Loading reverses this: the TEMPLATE row by name, then its background and source
 * image, then segments joined to regions, with each segment's image cut from the source image. The
 * shared state is selectedRow, set by grid clicks, which the load and delete buttons use as an
 * index into templateNames.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using OleDb = System.Data.OleDb;


namespace WindowsFormsApp1
{
    public partial class ProgressForm : Form
    {

        /// <summary>
        /// Used by every database method below; each one opens and closes its own connection with
        /// it, so no connection outlives a single call.
        /// </summary>
        string conString = "Provider=Microsoft.JET.OLEDB.4.0;data source=master.mdb";
        /// <summary>
        /// Index into templateNames of the last clicked grid row. It starts at 0 and becomes -1 on
        /// a header click. After a reload it may point past the end, so load and delete both
        /// bounds-check it before use.
        /// </summary>
        public int selectedRow;
        /// <summary>
        /// Backs the grid's DataSource. populateGridContents clears and refills it in reader order,
        /// so grid row i is always element i, and selectedRow relies on that.
        /// </summary>
        List<StringValue> templateNames = new List<StringValue>();
        /// <summary>
        /// saveOption picks the mode: true shows the name box with save and delete, and false shows
        /// only load. rt is the template to save; saveTemplate_Click does nothing while it is null.
        /// The grid is filled immediately, so both modes open listing the stored names.
        /// </summary>
        public ProgressForm(bool saveOption, ReceiptTemplate rt)
        {
            InitializeComponent();

            if (saveOption == true)
            {
                newTemplateName.Visible = true;
                saveTemplate.Visible = true;
                deleteTemplate.Visible = true;
                loadTemplate.Visible = false;
            } else
            {
                newTemplateName.Visible = false;
                saveTemplate.Visible = false;
                deleteTemplate.Visible = false;
                loadTemplate.Visible = true;
            }

            this.receiptTemplate = rt;
            populateGridContents();
        }
        /// <summary>
        /// Input in save mode and output in load mode: loadTemplate_Click replaces it with the
        /// rebuilt template, so callers read the loaded result from here.
        /// </summary>
        public ReceiptTemplate receiptTemplate { get; set; }

        private void saveTemplate_Click(object sender, EventArgs e)
        {


            // With an empty name or no template, nothing is written and no message is shown.
            if (newTemplateName.Text != "" && receiptTemplate != null)
            {
                // "EMPTY" is the sentinel getTemplateIdByName returns when no row has this name.
                // This check keeps TEMPLATE_NAME unique, which loadTemplateFromDb and
                // deleteTemplate_Click rely on because they select by name.
                if(getTemplateIdByName(newTemplateName.Text).Equals("EMPTY"))
                {
                    // This changes the shared template object itself, not a copy, before it is
                    // inserted.
                    receiptTemplate.TemplateName = newTemplateName.Text;
                    insertNewTemplate(receiptTemplate);
                    // Reloads the list so the new name shows up in the grid at once.
                    populateGridContents();
                    MessageBox.Show("Saglabāts! ", "Paziņojums");
                } else
                {
                    MessageBox.Show("Veidne ar tādu nosaukumu jau ir! ", "Kļūda!");
                }

                
            }
        }

        /// <summary>
        /// Stores bmp as JPEG bytes encoded to Base64 text in IMAGEDATA and returns the new ID.
        /// Because the stored value is text, getBaseimageIdbyData can find an image with a plain
        /// equality test on the same Base64 string.
        /// </summary>
        private int insertNewBaseimage(Bitmap bmp)
        {
            int id = -1;
            byte[] arr = ImageToBytes(bmp,ImageFormat.Jpeg);
            using (OleDb.OleDbConnection oConn = new OleDb.OleDbConnection(conString))
            {
                oConn.Open();
                String sql = "INSERT INTO BASEIMAGE (IMAGEDATA) VALUES (?)";
                String sql2 = "Select @@Identity";
               

                OleDb.OleDbCommand oCmd = new OleDb.OleDbCommand(sql, oConn);
                oCmd.Parameters.Add("@imageByteArray", System.Data.OleDb.OleDbType.LongVarChar).Value = Convert.ToBase64String(arr);
                

                OleDb.OleDbDataAdapter oAdapter = new OleDb.OleDbDataAdapter();
                oAdapter.InsertCommand = oCmd;

                oCmd.ExecuteNonQuery();
                // Jet keeps @@Identity per connection, so it must run on this same open connection
                // right after the insert; reusing oCmd only swaps its text. The cast assumes ID
                // comes back as an Int32.
                oCmd.CommandText = sql2;
                id = (int) oCmd.ExecuteScalar();
                
                oAdapter.Dispose();
                oCmd.Dispose();
                oConn.Close();
            }
            return id;
        }

        /// <summary>
        /// Encodes through a new Bitmap copy that is disposed here, which leaves the caller's image
        /// untouched. insertNewTemplate encodes once for lookup and insertNewBaseimage encodes
        /// again for storage, so a later lookup can only match if the same image encodes to the
        /// same bytes.
        /// </summary>
        private byte[] ImageToBytes(Image image, ImageFormat format)
        {
            using (Bitmap bitmap = new Bitmap(image))
            {
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    bitmap.Save(memoryStream, format);
                    return memoryStream.ToArray();
                }
            }
        }


        private int insertNewBackground(int baseimageID, String ColourHex)
        {
            if(ColourHex == null)
            {
                ColourHex = "";
            }
            int id = -1;
            using (OleDb.OleDbConnection oConn = new OleDb.OleDbConnection(conString))
            {
                oConn.Open();
                String sql = "INSERT INTO BACKGROUND (BASEIMAGE,COLOUR_HEX) VALUES (?,?)";
                String sql2 = "Select @@Identity";

                OleDb.OleDbCommand oCmd = new OleDb.OleDbCommand(sql, oConn);
                oCmd.Parameters.Add("@baseimageID", System.Data.OleDb.OleDbType.Integer).Value = baseimageID;
                oCmd.Parameters.Add("@colourHexCode", System.Data.OleDb.OleDbType.BSTR).Value = ColourHex;
                

                OleDb.OleDbDataAdapter oAdapter = new OleDb.OleDbDataAdapter();
                oAdapter.InsertCommand = oCmd;

                oCmd.ExecuteNonQuery();
                oCmd.CommandText = sql2;
                id = (int) oCmd.ExecuteScalar();

                oAdapter.Dispose();
                oCmd.Dispose();
                oConn.Close();

            }
            return id;
        }

        /// <summary>
        /// Stores the rectangle's four integers and returns the new REGION ID. OleDb binds ?
        /// markers by position in the order the parameters are added, so the Add calls below must
        /// follow the column list.
        /// </summary>
        private int insertNewRegion(Rectangle rect)
        {
            int id = -1;
            using (OleDb.OleDbConnection oConn = new OleDb.OleDbConnection(conString))
            {
                oConn.Open();
                String sql = "INSERT INTO REGION (XVAL,YVAL,WIDTH,HEIGHT) VALUES (?,?,?,?)";
                String sql2 = "Select @@Identity";

                OleDb.OleDbCommand oCmd = new OleDb.OleDbCommand(sql, oConn);
                oCmd.Parameters.Add("@XVAL", System.Data.OleDb.OleDbType.Integer).Value = rect.X;
                oCmd.Parameters.Add("@YVAL", System.Data.OleDb.OleDbType.Integer).Value = rect.Y;
                oCmd.Parameters.Add("@WIDTH", System.Data.OleDb.OleDbType.Integer).Value = rect.Width;
                oCmd.Parameters.Add("@HEIGHT", System.Data.OleDb.OleDbType.Integer).Value = rect.Height;
                

                OleDb.OleDbDataAdapter oAdapter = new OleDb.OleDbDataAdapter();
                oAdapter.InsertCommand = oCmd;

                oCmd.ExecuteNonQuery();
                oCmd.CommandText = sql2;
                id = (int) oCmd.ExecuteScalar();

                oAdapter.Dispose();
                oCmd.Dispose();
                oConn.Close();
            }

            return id;
        }

        //Get IDs from subtype name
        private string getIDfromSubtype(string subtypeName)
        {
            // Returns the first matching SUBTYPES ID as text, or an empty result when the name is
            // unknown. insertNewSegment passes that straight to int.Parse, which throws
            // FormatException on it.
            using (OleDb.OleDbConnection oConn = new OleDb.OleDbConnection(conString))
            {
                oConn.Open();
                string returnValue = "";
                OleDb.OleDbCommand oldbcmd = new OleDb.OleDbCommand("SELECT ID FROM SUBTYPES WHERE SUBTYPE_NAME = ?", oConn);
                oldbcmd.Parameters.Add("@subtypeName", System.Data.OleDb.OleDbType.BSTR).Value = subtypeName;

                OleDb.OleDbDataReader odr = oldbcmd.ExecuteReader();
                while (odr.Read())
                {
                    returnValue = odr[0].ToString();
                    break;
                }
                odr.Close();
                oConn.Close();
                return returnValue;
            }
           
        }

        //Method responsible for inserting segments to DB
        private void insertNewSegment(TemplateSegment segment, int templateId)
        {
            using (OleDb.OleDbConnection oConn = new OleDb.OleDbConnection(conString))
            {
                // The region row goes in first, on its own connection, because its new ID is the
                // REGION value of the segment row.
                int regionId = insertNewRegion(segment.RegionRect);

                int subtypeID;
                // A null SubType means the segment has no entry subtype. subtypeID -1 then selects
                // the insert that leaves ENTRY_SUBTYPE out, and fetchTemplateSegments later reads
                // that missing value back as empty text and turns it into null again.
                if(segment.SubType != null)
                {
                    subtypeID = int.Parse(getIDfromSubtype(segment.SubType));
                } else
                {
                    subtypeID = -1;
                }
                
                // Opened only after the helper calls above, which each use their own connections.
                oConn.Open();
                if (!subtypeID.Equals(-1))
                {
                    OleDb.OleDbCommand oCmd = new OleDb.OleDbCommand("INSERT INTO SEGMENT (REGION,SEGMENT_TYPE,TEMPLATE,STATIC,MIN_VARIATION,MAX_VARIATION,ENTRY_SUBTYPE) VALUES (?,?,?,?,?,?,?)", oConn);
                    oCmd.Parameters.Add("@REGION", System.Data.OleDb.OleDbType.Integer).Value = regionId;
                    // The segment type is stored by its enum name, which fetchTemplateSegments
                    // turns back with Enum.Parse. Renaming a SegmentType member stops rows saved
                    // under the old name from loading.
                    oCmd.Parameters.Add("@SEGMENT_TYPE", System.Data.OleDb.OleDbType.BSTR).Value = segment.Type.ToString();
                    oCmd.Parameters.Add("@TEMPLATE", System.Data.OleDb.OleDbType.Integer).Value = templateId;
                    oCmd.Parameters.Add("@STATIC", System.Data.OleDb.OleDbType.Boolean).Value = segment.StaticSegment;
                    oCmd.Parameters.Add("@MIN_VARIATION", System.Data.OleDb.OleDbType.Integer).Value = segment.CandidateRangeMin;
                    oCmd.Parameters.Add("@MAX_VARIATION", System.Data.OleDb.OleDbType.Integer).Value = segment.CandidateRangeMax;
                    oCmd.Parameters.Add("@ENTRY_SUBTYPE", System.Data.OleDb.OleDbType.Integer).Value = subtypeID;

                    OleDb.OleDbDataAdapter oAdapter2 = new OleDb.OleDbDataAdapter();
                    oAdapter2.InsertCommand = oCmd;

                    oCmd.ExecuteNonQuery();
                    oAdapter2.Dispose();
                    oCmd.Dispose();
                } else
                {
                    OleDb.OleDbCommand oCmd = new OleDb.OleDbCommand("INSERT INTO SEGMENT (REGION,SEGMENT_TYPE,TEMPLATE,STATIC,MIN_VARIATION,MAX_VARIATION) VALUES (?,?,?,?,?,?)", oConn);
                    oCmd.Parameters.Add("@REGION", System.Data.OleDb.OleDbType.Integer).Value = regionId;
                    oCmd.Parameters.Add("@SEGMENT_TYPE", System.Data.OleDb.OleDbType.BSTR).Value = segment.Type.ToString();
                    oCmd.Parameters.Add("@TEMPLATE", System.Data.OleDb.OleDbType.Integer).Value = templateId;
                    oCmd.Parameters.Add("@STATIC", System.Data.OleDb.OleDbType.Boolean).Value = segment.StaticSegment;
                    oCmd.Parameters.Add("@MIN_VARIATION", System.Data.OleDb.OleDbType.Integer).Value = segment.CandidateRangeMin;
                    oCmd.Parameters.Add("@MAX_VARIATION", System.Data.OleDb.OleDbType.Integer).Value = segment.CandidateRangeMax;
                      

                    OleDb.OleDbDataAdapter oAdapter2 = new OleDb.OleDbDataAdapter();
                    oAdapter2.InsertCommand = oCmd;

                    oCmd.ExecuteNonQuery();
                    oAdapter2.Dispose();
                    oCmd.Dispose();
                }
                
                

                oConn.Close();
            }
        }

        /// <summary>
        /// Writes a template in foreign-key order: base images, background, the TEMPLATE row, then
        /// segments that point at the new template ID. Each step commits on its own connection, so
        /// an exception partway through leaves the rows already written in place.
        /// </summary>
        private void insertNewTemplate(ReceiptTemplate templ)
        {
            //Insert Baseimage of template handed over
            int templateBaseImgId = -1;
            // Deduplication example: if SourceImage and BackgroundImg encode to the same text, the
            // first lookup misses and inserts a row. The second lookup then finds that row's ID,
            // so both references share one BASEIMAGE row.
            var storedSourceImageId = getBaseimageIdbyData(Convert.ToBase64String(ImageToBytes(templ.SourceImage, ImageFormat.Jpeg)));
            if (storedSourceImageId.Equals("EMPTY"))
            {
                templateBaseImgId = insertNewBaseimage(templ.SourceImage);
            } else
            {
                // The lookup returns the ID as text, so it is parsed back to an int.
                templateBaseImgId = int.Parse(storedSourceImageId);
            }


            //Insert Baseimage of Background
            int bgImageId = -1;
            // The background image is deduplicated the same way. Its ID then goes into a fresh
            // BACKGROUND row, together with BackgroundHex taken from the receiptTemplate property.
            var storedBackgroundImageId = getBaseimageIdbyData(Convert.ToBase64String(ImageToBytes(templ.BackgroundImg, ImageFormat.Jpeg)));
            if (storedBackgroundImageId.Equals("EMPTY"))
            {
                bgImageId = insertNewBaseimage(templ.BackgroundImg);
            }
            else
            {
                bgImageId = int.Parse(storedBackgroundImageId);
            }

            //Insert new BackGround
            int templateBackGroundId = insertNewBackground(bgImageId, receiptTemplate.BackgroundHex);


            using (OleDb.OleDbConnection oConn = new OleDb.OleDbConnection(conString))
            {
                oConn.Open();
                String sql = "INSERT INTO TEMPLATE (COPIES_COUNT,TEMPLATE_NAME,NOISE,ROTATION_MIN,ROTATION_MAX,BASEIMAGE,BACKGROUND) VALUES (?,?,?,?,?,?,?)";
                String sql2 = "Select @@Identity";

                OleDb.OleDbCommand oCmd = new OleDb.OleDbCommand(sql, oConn);
                oCmd.Parameters.Add("@COPIES_COUNT", System.Data.OleDb.OleDbType.Integer).Value = templ.CopiesCount;
                oCmd.Parameters.Add("@TEMPLATE_NAME", System.Data.OleDb.OleDbType.BSTR).Value = templ.TemplateName;
                oCmd.Parameters.Add("@NOISE", System.Data.OleDb.OleDbType.Integer).Value = templ.Noise;
                oCmd.Parameters.Add("@ROTATION_MIN", System.Data.OleDb.OleDbType.Integer).Value = templ.RotationMin;
                oCmd.Parameters.Add("@ROTATION_MAX", System.Data.OleDb.OleDbType.Integer).Value = templ.RotationMax;
                oCmd.Parameters.Add("@BASEIMAGE", System.Data.OleDb.OleDbType.Integer).Value = templateBaseImgId;
                oCmd.Parameters.Add("@BACKGROUND", System.Data.OleDb.OleDbType.Integer).Value = templateBackGroundId;

                OleDb.OleDbDataAdapter oAdapter = new OleDb.OleDbDataAdapter();
               
                oAdapter.InsertCommand = oCmd;

                oCmd.ExecuteNonQuery();



                oCmd.CommandText = sql2;
                // The new template's ID, read back on this connection; every segment inserted
                // below uses it as its TEMPLATE value.
                int newTemplateId = (int) oCmd.ExecuteScalar();
                


                oAdapter.Dispose();
                oCmd.Dispose();
                oConn.Close();

                //Insert Template mapped segments
                foreach (TemplateSegment ts in receiptTemplate.TemplateSegments)
                {
                    // The segments come from the receiptTemplate property, not from templ. The
                    // only shown caller passes that property, so both refer to the same object.
                    // Each segment inserts its own region first.
                    insertNewSegment(ts,newTemplateId);
                }
            }
        }

        private string getTemplateIdByName(string templateName)
        {
            using(OleDb.OleDbConnection oConn = new OleDb.OleDbConnection(conString))
            {
                oConn.Open();
                // Returns the ID as text, or the "EMPTY" sentinel when no row matches; the loop
                // reads at most the first row.
                string returnValue = "EMPTY";
                OleDb.OleDbCommand oldbcmd = new OleDb.OleDbCommand("SELECT ID FROM TEMPLATE WHERE TEMPLATE_NAME = ?", oConn);
                oldbcmd.Parameters.Add("@templateName", System.Data.OleDb.OleDbType.BSTR).Value = templateName;

                OleDb.OleDbDataReader odr = oldbcmd.ExecuteReader();
                while (odr.Read())
                {
                     returnValue = odr[0].ToString();
                    break;
                }
                odr.Close();
                oConn.Close();
                return returnValue;
            }

        }

        private string getBaseimageIdbyData(string imageData)
        {
            using (OleDb.OleDbConnection oConn = new OleDb.OleDbConnection(conString))
            {
                oConn.Open();
                // Looks a base image up by exact equality on the full Base64 text and returns the
                // "EMPTY" sentinel when nothing matches.
                string returnValue = "EMPTY";
                OleDb.OleDbCommand oldbcmd = new OleDb.OleDbCommand("SELECT ID FROM BASEIMAGE WHERE IMAGEDATA = ?", oConn);
                oldbcmd.Parameters.Add("@imageData", System.Data.OleDb.OleDbType.LongVarChar).Value = imageData;

                OleDb.OleDbDataReader odr = oldbcmd.ExecuteReader();
                while (odr.Read())
                {
                    returnValue = odr[0].ToString();
                    
                    break;
                }
                odr.Close();
                oConn.Close();
                return returnValue;
            }
        }
        //Method which creates template from stored DB data
        public ReceiptTemplate loadTemplateFromDb(StringValue templateName)
        {
            // Rebuilds a template by name. If no TEMPLATE row matches, all three IDs stay -1 and
            // each later step returns early: no background is set, SourceImage is null and
            // TemplateSegments is null. The other fields keep the defaults of a new
            // ReceiptTemplate.
            ReceiptTemplate rc = new ReceiptTemplate();
            List<TemplateSegment> tsList = new List<TemplateSegment>();

            //Creating variables
            int templateId = -1;
            int templateBackgroundId = -1;
            int templateBaseimageId = -1;

            //1.Getting Template related basic data - copies count, templ. name, noise, rotation, baseimage id
            string sql = "SELECT * FROM TEMPLATE WHERE TEMPLATE_NAME = ?";
            using (OleDb.OleDbConnection oConn = new OleDb.OleDbConnection(conString))
            {
                oConn.Open();
                OleDb.OleDbCommand cmd = new OleDb.OleDbCommand(sql, oConn);
                cmd.Parameters.Add("@templateName", System.Data.OleDb.OleDbType.BSTR).Value = templateName.Value;
                OleDb.OleDbDataReader oldbReader = cmd.ExecuteReader();
                while (oldbReader.Read())
                {
                    // SELECT * is read by position. This assumes the TEMPLATE columns are ordered
                    // ID, COPIES_COUNT, TEMPLATE_NAME, NOISE, ROTATION_MIN, ROTATION_MAX,
                    // BASEIMAGE, BACKGROUND. Adding or reordering columns breaks these casts.
                    templateId = (int)oldbReader[0];
                    rc.CopiesCount = (int)oldbReader[1];
                    rc.TemplateName = oldbReader[2].ToString();
                    rc.Noise = (int)oldbReader[3];
                    rc.RotationMin = (int)oldbReader[4];
                    rc.RotationMax = (int)oldbReader[5];
                    if (oldbReader[6] != null)
                    {
                        templateBaseimageId = (int)oldbReader[6];
                    }
                    if (oldbReader[7] != null)
                    {
                        templateBackgroundId = (int)oldbReader[7];
                    }
                    // Names are kept unique on save, so only the first row is read.
                    break;
                }
                oldbReader.Close();
                oConn.Close();
            }

            //2.Get background data from templatebackgroundId
            rc = getTemplateBackground(templateBackgroundId, rc);

            //3.Get sourceImage from templateBaseimageId
            rc.SourceImage = GetBaseimageById(templateBaseimageId);

            //4.Get Template segments data from templateId
            tsList = fetchTemplateSegments(templateId, rc.SourceImage);

            //5. Assign rc.TemplateSegments = tsList
            rc.TemplateSegments = tsList;

            // The segment images were cut from rc.SourceImage, so they show the same pixels as the
            // stored source image.
            return rc;
        }

        //Get background data from background Id
        public ReceiptTemplate getTemplateBackground(int backgroundId, ReceiptTemplate template)
        {   
            // -1 is the not-found marker from loadTemplateFromDb; in that case the template comes
            // back unchanged.
            if(!backgroundId.Equals(-1))
            {
                int baseimageId = -1;
                string sql = string.Format("SELECT COLOUR_HEX, BASEIMAGE FROM BACKGROUND WHERE ID = {0}", backgroundId);
                using (OleDb.OleDbConnection oConn = new OleDb.OleDbConnection(conString))
                {
                    oConn.Open();
                    OleDb.OleDbCommand cmd = new OleDb.OleDbCommand(sql, oConn);
                    OleDb.OleDbDataReader oldbReader = cmd.ExecuteReader();
                    // There is no break here, so if more than one row were read, the values from
                    // the last one would stay.
                    while (oldbReader.Read())
                    {
                        template.BackgroundHex = oldbReader[0].ToString();
                        baseimageId = (int)oldbReader[1];
                    }
                    oldbReader.Close();
                    oConn.Close();

                }
                // The loaded image is copied once more into a new Bitmap. If no BACKGROUND row
                // matched, baseimageId is still -1 and GetBaseimageById returns null at this
                // point.
                template.BackgroundImg = new Bitmap(GetBaseimageById(baseimageId));
            }
            
            return template;
        }

        //Get baseimage from baseimage table by baseimageId
        public Bitmap GetBaseimageById(int BaseimageId)
        {
            // -1 comes from callers whose ID lookup found nothing; they get null back.
            if(BaseimageId.Equals(-1))
            {
                return null;
            }
            String encodedData = null;
            string sql = string.Format("SELECT IMAGEDATA  FROM BASEIMAGE WHERE ID = {0}", BaseimageId);
            using (OleDb.OleDbConnection oConn = new OleDb.OleDbConnection(conString))
            {
                oConn.Open();
                OleDb.OleDbCommand cmd = new OleDb.OleDbCommand(sql, oConn);
                OleDb.OleDbDataReader oldbReader = cmd.ExecuteReader();
                while (oldbReader.Read())
                {
                    encodedData = oldbReader[0].ToString();
                }
                oldbReader.Close();
                oConn.Close();
            }

            // If no row matched, encodedData is still null, and Convert.FromBase64String throws
            // ArgumentNullException.
            var bitmapData = Convert.FromBase64String(encodedData);

            Bitmap returnBackgroundImg;
            // A Bitmap decoded from a stream needs that stream for its whole life. Copying into
            // returnBackgroundImg lets both using blocks dispose the stream and the temporary
            // bitmap before the method returns.
            using (var mStream = new System.IO.MemoryStream(bitmapData))
            {
                using (var streamImage = new Bitmap(mStream))
                {
                    returnBackgroundImg = new Bitmap(streamImage); // a copy that does not need the stream
                }
            }

            return returnBackgroundImg;
        }

        //Get Template segments from template Id
        public List<TemplateSegment> fetchTemplateSegments(int templateId, Bitmap templateBaseImage)
        {
            // -1 means loadTemplateFromDb found no template. Null is returned here, not an empty
            // list.
            if(templateId.Equals(-1))
            {
                return null;
            }
            List<TemplateSegment> tsList = new List<TemplateSegment>();

            // This is an implicit inner join, so a segment whose REGION value has no REGION row is
            // left out.
            string sql = string.Format("SELECT REGION.XVAL, REGION.YVAL, REGION.WIDTH, REGION.HEIGHT, SEGMENT.SEGMENT_TYPE, SEGMENT.STATIC, SEGMENT.MIN_VARIATION, SEGMENT.MAX_VARIATION, SEGMENT.ENTRY_SUBTYPE " +
                " FROM SEGMENT, REGION WHERE SEGMENT.TEMPLATE = {0} "+
                " AND SEGMENT.REGION = REGION.ID", templateId);
            using (OleDb.OleDbConnection oConn = new OleDb.OleDbConnection(conString))
            {
                oConn.Open();
                OleDb.OleDbCommand cmd = new OleDb.OleDbCommand(sql, oConn);
                OleDb.OleDbDataReader oldbReader = cmd.ExecuteReader();
                // Rectangle is a struct, so reusing one variable is fine: each TemplateSegment
                // constructor call gets its own copy of the current values.
                Rectangle rect = new Rectangle();
                while (oldbReader.Read())
                {
                    //rect, baseimage, type,stat, min,max
                    rect.X = (int)oldbReader[0];
                    rect.Y = (int)oldbReader[1];
                    rect.Width = (int)oldbReader[2];
                    rect.Height = (int)oldbReader[3];
                    // Enum.Parse throws ArgumentException for a stored name that SegmentType does
                    // not define.
                    SegmentType segType = (SegmentType) Enum.Parse(typeof(SegmentType), oldbReader[4].ToString());
                    
                   

                    // Each segment's image is cropped from the base image at its rectangle.
                    // getSegmentFraction needs a non-null base image for any rectangle of positive
                    // size.
                    TemplateSegment ts = new TemplateSegment(rect,getSegmentFraction(rect, ref templateBaseImage), segType);
                    ts.StaticSegment = (Boolean)oldbReader[5];
                    ts.CandidateRangeMin = (int)oldbReader[6];
                    ts.CandidateRangeMax = (int)oldbReader[7];
                    // Holds the ENTRY_SUBTYPE ID as text for now. A row saved without it yields
                    // DBNull, whose ToString gives empty text.
                    ts.SubType = oldbReader[8].ToString();
                    
                    tsList.Add(ts);
                }
                
                // The first reader is closed before the subtype queries, which reuse the same open
                // connection.
                oldbReader.Close();

                //Make separate queries to get subtypes (empty if is empty)
                foreach (var ts in tsList)
                {
                    // This second pass replaces the numeric ID with the SUBTYPES name, which is
                    // what insertNewSegment looks up on save. An ID with no SUBTYPES row keeps its
                    // numeric text.
                    if(ts.SubType != "")
                    {
                        OleDb.OleDbCommand subtypeCmd = new OleDb.OleDbCommand("SELECT SUBTYPES.SUBTYPE_NAME FROM SUBTYPES WHERE SUBTYPES.ID = ? ", oConn);
                        subtypeCmd.Parameters.Add("@subtypeId", System.Data.OleDb.OleDbType.Integer).Value = int.Parse(ts.SubType);
                        oldbReader = subtypeCmd.ExecuteReader();
                        while (oldbReader.Read())
                        {
                            ts.SubType = oldbReader[0].ToString();
                        }
                        oldbReader.Close();
                    } else
                    {
                        // Empty becomes null, so saving a reloaded template goes through the
                        // insert branch that omits ENTRY_SUBTYPE.
                        ts.SubType = null;
                    }
                }
                oConn.Close();
            }

            return tsList;
        }

        //Get template segment Fraction
        public Bitmap getSegmentFraction(Rectangle rect, ref Bitmap baseimage)
        {
            // Crops rect out of baseimage into a new bitmap of the same size. For example, rect
            // (10,20,100,30) copies source pixels x 10–109 and y 20–49 to 0,0 of a 100x30 bitmap.
            // A zero or negative width or height returns null before the Bitmap constructor can
            // reject it.
            int width = rect.Width, height = rect.Height;

            if (width < 1 || height < 1)
            {
                return null;
            }
            
            using (var bmp = new Bitmap(width, height))
            {
                using (var gr = Graphics.FromImage(bmp))
                {
                    var srcRect = new Rectangle(rect.X, rect.Y, width, height);
                    var destRect = new Rectangle(0, 0, width, height);
                    gr.DrawImage(baseimage, destRect, srcRect, GraphicsUnit.Pixel);
                    // The copy is made before bmp is disposed by its using block, so the caller
                    // gets an independent bitmap.
                    return new Bitmap(bmp);
                }
            }

        }

            //Method for getting all saved templates from DB
            public void populateGridContents()
        {
            // DataSource is detached before the list is cleared and refilled, so the grid does not
            // show the list while it changes.
            templatesGrid.DataSource = null;
            templateNames.Clear();

            string sql = "SELECT TEMPLATE_NAME FROM TEMPLATE";
            using (OleDb.OleDbConnection oConn = new OleDb.OleDbConnection(conString))
            {
                oConn.Open();
                OleDb.OleDbCommand oldbcmd = new OleDb.OleDbCommand(sql, oConn);
                OleDb.OleDbDataReader odr = oldbcmd.ExecuteReader();
                while (odr.Read())
                {
                    // Names are added in the order the reader returns them. The query has no ORDER
                    // BY, so the grid order is whatever Jet yields.
                    templateNames.Add(new StringValue(odr[0].ToString()));
                }
                oConn.Close();
            }

            ((CurrencyManager)templatesGrid.BindingContext[templateNames]).Refresh(); // Mono keeps the list's old position past its new end
            templatesGrid.DataSource = templateNames;
            // Column 0 is the column generated for StringValue.Value, the only public property,
            // stretched to the full grid width.
            templatesGrid.Columns[0].Width = templatesGrid.Width;
            templatesGrid.Columns[0].HeaderText = "Veidnes nosaukums";
            templatesGrid.Refresh();
        }

        private void loadTemplate_Click(object sender, EventArgs e)
        {
            // The bounds check covers -1 from a header click and an index left past the end after
            // a reload.
            if (selectedRow >= 0 && selectedRow < templateNames.Count)
            {
                // Replaces the receiptTemplate property with the rebuilt template for the caller
                // to read.
                receiptTemplate = loadTemplateFromDb(templateNames.ElementAt(selectedRow));

                
            }
            MessageBox.Show("Ielādēts!", "Paziņojums");
        }

        

        private void templatesGrid_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // RowIndex is -1 when the header row is clicked, which the bounds checks treat as no
            // selection.
            selectedRow = e.RowIndex;
        }

        private void deleteTemplate_Click(object sender, EventArgs e)
        {
            
            if (selectedRow >= 0 && selectedRow < templateNames.Count)
            {
                
                DialogResult dialogResult = MessageBox.Show("Vai tiešām vēlaties dzēst izvēlēto veidni?", "Apstiprināt dzēšanu", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (dialogResult == DialogResult.OK)
                {
                    using (OleDb.OleDbConnection oConn = new OleDb.OleDbConnection(conString))
                    {
                        oConn.Open(); //open the connection

                        // The name is taken from the list at click time. Save keeps names unique,
                        // so deleting by name targets the selected template.
                        var templateToDelete = templateNames.ElementAt(selectedRow).Value;
                        if (!string.IsNullOrEmpty(templateToDelete))
                        {
                            OleDb.OleDbCommand oCmd = new OleDb.OleDbCommand("DELETE FROM TEMPLATE WHERE TEMPLATE_NAME = ? ", oConn);
                            oCmd.Parameters.Add("@templateToDelete", System.Data.OleDb.OleDbType.BSTR).Value = templateToDelete;


                            OleDb.OleDbDataAdapter oAdapter = new OleDb.OleDbDataAdapter();
                            oAdapter.DeleteCommand = oCmd;
                            oCmd.ExecuteNonQuery();

                        }
                        oConn.Close();
                    }
                    // selectedRow keeps its old index after the reload. For example, deleting row
                    // 2 of 3 leaves selectedRow 2 with Count 2, so another delete click is ignored
                    // until a row is clicked.
                    populateGridContents();
                }
            } 
        }

        private void templatesGrid_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Clearing the selection on a header click means load and delete do nothing until a
            // row is clicked.
            selectedRow = -1;
        }
    }

    /// <summary>
    /// Wraps one name so grid data binding, which shows public properties, produces a single Value
    /// column; a bare string would only expose its Length.
    /// </summary>
    public class StringValue
    {
        public StringValue(String s)
        {
            _value = s;
        }

        String _value;
        public String Value
        {
            get
            {
                return _value;
            }

            set
            {
                _value = value;
            }
        }
    }

}
