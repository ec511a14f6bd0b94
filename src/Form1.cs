/*
 * Runs the main window of a receipt generator. It loads a receipt photo, uses OpenCV to cut out
 * and straighten the receipt, and lets the user drag rectangles over it to create typed template
 * segments. The mouse handlers turn control coordinates into image pixels through the zoom and
 * ImgArea values that GetImageScaleData keeps current. Each finished drag becomes a
 * TemplateSegment: its type comes from the checked radio button and its subtype from the matching
 * list box, which is filled from the SUBTYPES table in master.mdb. buttonShowTemplate_Click hands
 * the collected list to the ReceiptTemplate with the chosen OCR engine and binds it to the grid
 * for editing. The rotation, noise and background controls write straight into the template, and
 * buttonDraw_Click asks the template to produce receipts in a chosen folder.
 */
using OpenCvSharp;
using OpenCvSharp.Extensions;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace WindowsFormsApp1
{
    public partial class Form1 : Form
    {
        #region Data
        /*
         *  ---------- LAYOUTCONTEXTDATA -------------------
         */

        private ReceiptTemplate receiptTemplate { get; set; }

        /// <summary>
        /// Selection rectangle in image pixels, recomputed on every drag move; the next MouseUp
        /// stores it as the new segment's region.
        /// </summary>
        private Rectangle selectionAreaDrawn;

        /// <summary>
        /// Cropped, deskewed receipt made by RemoveColours; it is also the template's SourceImage.
        /// </summary>
        public Bitmap processedImage;

        /// <summary>
        /// Segments drawn so far. After buttonShowTemplate_Click or a progress load, this field and
        /// receiptTemplate.TemplateSegments refer to the same list object, so a removal through
        /// either one shows in both.
        /// </summary>
        public List<TemplateSegment> receiptTemplateSegments = new List<TemplateSegment>();

        /// <summary>
        /// Output buffer shared by every call to ConvertToGray; each call overwrites it.
        /// </summary>
        public Mat newMat = new Mat();

        /// <summary>
        /// OriginalImage is the clean receipt that every redraw starts from, AnnotatedImage is a
        /// copy with all segment frames drawn on it, and bm is the drag preview, replaced on each
        /// mouse move.
        /// </summary>
        private Bitmap OriginalImage, AnnotatedImage, bm;

        /// <summary>
        /// True only between a MouseDown on a loaded image and the next MouseUp; the move and up
        /// handlers do nothing while it is false.
        /// </summary>
        private bool IsSelecting;

        /// <summary>
        /// Selection corners in image pixels, rounded up from the unrounded mDown and mLast points.
        /// </summary>
        private int X0, Y0, X1, Y1;

        /// <summary>
        /// Segment type picked with the radio buttons; ToggleListboxes compares existing segments
        /// against it.
        /// </summary>
        public SegmentType selection;

        /// <summary>
        /// OCR text of the grid row last clicked, kept so it can be shown and edited in
        /// richTextBoxInfo.
        /// </summary>
        private string segmentBaseImageText;

        /// <summary>
        /// Only used when isEngineSelected is true; before either OCR menu item is clicked,
        /// Tesseract is used.
        /// </summary>
        private OCREngine selectedEngine;

        private Boolean isEngineSelected;

        /*
         * -------------- STATICSEGMENTDATA -------------------
         */    

        private int gridRowIndex = -1;


        #endregion 

        /// <summary>
        /// SetListBoxContents opens master.mdb right away, so any failure to reach the database
        /// propagates out of this constructor.
        /// </summary>
        public Form1()
        {
            InitializeComponent();
            SetListBoxContents();
        }

        /// <summary>
        /// Fills each of the four subtype list boxes with the distinct subtype names in use by that
        /// segment type's table. The table name is the enum member's name; for example, HEADER
        /// gives SELECT DISTINCT SUBTYPE_NAME FROM SUBTYPES, HEADER WHERE SUBTYPES.ID =
        /// HEADER.ENTRY_SUBTYPE.
        /// </summary>
        public void SetListBoxContents()
        {
            string queryText = "SELECT DISTINCT SUBTYPE_NAME FROM SUBTYPES, {0} WHERE SUBTYPES.ID = {0}.ENTRY_SUBTYPE";
            // Relative data source, so master.mdb is looked up from the process's working
            // directory.
            OleDbConnection cn = new OleDbConnection("Provider=Microsoft.JET.OLEDB.4.0;data source=master.mdb");
            cn.Open();
            string query = string.Format(queryText, SegmentType.HEADER.ToString());
            OleDbCommand command = new OleDbCommand(query, cn);
            // One command object is reused for all four queries; each reader is closed before the
            // next ExecuteReader, because an OleDb connection allows only one open reader at a
            // time.
            OleDbDataReader reader = command.ExecuteReader();
            listBoxHeader.Items.Clear();
            while (reader.Read())
            {
                listBoxHeader.Items.Add(reader[0].ToString());
            }
            reader.Close();
            query = string.Format(queryText, SegmentType.CONTENT.ToString());
            command.CommandText = query;
            reader = command.ExecuteReader();
            listBoxContents.Items.Clear();
            while (reader.Read())
            {
                listBoxContents.Items.Add(reader[0].ToString());
            }
            reader.Close();
            query = string.Format(queryText, SegmentType.FOOTER.ToString());
            command.CommandText = query;
            reader = command.ExecuteReader();
            listBoxFooter.Items.Clear();
            while (reader.Read())
            {
                listBoxFooter.Items.Add(reader[0].ToString());
            }
            reader.Close();
            query = string.Format(queryText, SegmentType.OTHER.ToString());
            command.CommandText = query;
            reader = command.ExecuteReader();
            listBoxOther.Items.Clear();
            while (reader.Read())
            {
                listBoxOther.Items.Add(reader[0].ToString());
            }
            reader.Close();
            cn.Close();
        }
        /// <summary>
        /// Only .bmp and .jpg files are offered. The Bitmap and Mat are disposed as soon as
        /// RemoveColours returns; this is possible because RemoveColours clones the Mat and
        /// MatToBitmap copies the pixels into a new Bitmap.
        /// </summary>
        private void uploadBtn_Click(object sender, EventArgs e)
        {
            opfldlg.Filter = "Images (*.bmp;*.jpg)|*.bmp;*.jpg";
            opfldlg.Multiselect = false;
            opfldlg.Title = "Select Photos";

            if (opfldlg.ShowDialog() == DialogResult.OK)
            {
                using (Bitmap img = new Bitmap(@opfldlg.FileName))
                using (Mat des = BitmapToMat(img))
                {
                    RemoveColours(des);
                }

                workingAreaPb.Refresh();
                // The tabs stay hidden until a receipt image exists to annotate.
                tabControl1.Visible = true;
            }

        }
        /// <summary>
        /// The Bitmap from ToBitmap is copied into a new Bitmap, so the result stays valid after
        /// the intermediate one is disposed at the end of the using block.
        /// </summary>
        public static Bitmap MatToBitmap(Mat image)
        {
            using (Bitmap converted = image.ToBitmap())
            {
                return new Bitmap(converted);
            }
        }

        public static Mat BitmapToMat(Bitmap image)
        {
            return image.ToMat();
        }


        //metode, kas noņem krāsas no čeka attēla!
        public void RemoveColours(Mat mat)
        {
            // A fresh ReceiptTemplate replaces any earlier one on each upload, even when no
            // receipt is found below, which drops its name, rotation, noise and background
            // settings.
            receiptTemplate = new ReceiptTemplate();
            Mat clone = mat.Clone();

            Mat gray = clone.CvtColor(ColorConversionCodes.BGR2GRAY);
            gray.EqualizeHist();

            // With the Otsu flag, OpenCV chooses the threshold from the histogram itself, so the
            // 100 passed here does not decide the cut.
            Mat mask = gray.Threshold(100, 255, ThresholdTypes.Otsu);
            
            ConnectedComponents cluster =
                Cv2.ConnectedComponentsEx(mask, PixelConnectivity.Connectivity8);

            // Label 0 is the background, so a count of 1 or less means no foreground region was
            // found; the method then leaves the picture box as it was.
            if (cluster.LabelCount <= 1)
            {
                return;
            }
            // Blobs are drawn on the mask only after the components have been computed, so the
            // frames cannot change the labelling.
            foreach (ConnectedComponents.Blob blob in cluster.Blobs.Skip(1))
            {
                mask.Rectangle(blob.Rect, Scalar.Red, 3);
            }

            var largestBlob = cluster.GetLargestBlob();
            Mat result = new Mat();
            // Copies only the pixels that belong to the largest blob, taken as the receipt, from
            // the colour clone into result; everything else stays black.
            cluster.FilterByBlob(clone, result, largestBlob);
            if (!TogglePopups.Checked)
            {
                using (new Window("Image", result, WindowFlags.Normal))
                {
                    
                }
            }
            // The crop shares memory with result and is limited to the receipt's bounding box, so
            // the deskew works on that box only.
            Mat crop = new Mat(result, largestBlob.Rect);
            Mat skewedImage = deskewImage(crop);
            processedImage = MatToBitmap(skewedImage);
            workingAreaPb.BackgroundImage = processedImage;
            workingAreaPb.Image = processedImage;
            // All three references point at the same Bitmap; the mouse handlers later swap
            // workingAreaPb.Image for previews but fall back to OriginalImage.
            OriginalImage = processedImage;

            receiptTemplate.SourceImage = processedImage;
            // The zoom and offset must be recomputed for the new image size before the next mouse
            // event maps coordinates.
            GetImageScaleData(workingAreaPb);
            workingAreaPb.Refresh();
        }
        public void ConvertToGray(Mat mat)
        {
            Cv2.CvtColor(mat, newMat, ColorConversionCodes.BGR2GRAY);
        }
        /// <summary>
        /// Clone gives the region its own pixel buffer instead of a view into inputImage.
        /// </summary>
        public static Mat SplitImage(Mat inputImage, OpenCvSharp.Rect rect)
        {
            return new Mat(inputImage, rect).Clone();
        }
        /// <summary>
        /// Collects every pixel whose first byte is non-zero, fits the minimum-area rotated box
        /// around them, rotates the image by the box's angle about its centre, and cuts out a
        /// box-sized patch around that centre.
        /// </summary>
        public Mat deskewImage(Mat imgBad)
        {
            Mat image = imgBad.Clone();
            //1. copy all nonzero points in 'image' to a list of 'Point'
            var points = new List<OpenCvSharp.Point>();
            var indexer = image.GetGenericIndexer<byte>();
            for (int y = 0, rows = image.Rows; y < rows; y++)
            {
                for (int x = 0, cols = image.Cols; x < cols; x++)
                {
                    if (indexer[y, x] != 0)
                    {
                        points.Add(new OpenCvSharp.Point(x, y));
                    }
                }
            }

            //2. find minAreaRect of these points (RotatedRect)
            var box = Cv2.MinAreaRect(points);

            //3. determine the skew angle of the box
            double angle = box.Angle;

            // Maps the fitted box's angle to a rotation angle. For example, -80 becomes 90 + (-80)
            // = 10, and -10 becomes 10.
            if (angle < -45.0)
            {
                angle = 90.0 + angle;
            }
            else
            {
                angle = -angle;
            }

            //4. build the rotation matrix (affine transform)
            Mat rotmatrix = Cv2.GetRotationMatrix2D(box.Center, angle, 1);
            Mat imgRotated = image.Clone();

            //5. rotate the image to deskew it
            Cv2.WarpAffine(image, imgRotated, rotmatrix, image.Size(), InterpolationFlags.Cubic);

            //6. return the deskewed rotated RotRect crop from the image
            OpenCvSharp.Size sizeRotated = new OpenCvSharp.Size(box.Size.Width, box.Size.Height);
            // Uses the raw box angle, the same test as above: when 90 was added, the box's width
            // and height are swapped so the cut-out keeps the upright orientation.
            if (box.Angle < -45.0)
                Swap(ref sizeRotated.Width, ref sizeRotated.Height);

            Mat matDeskewed = image.Clone();
            // GetRectSubPix samples around the box centre with sub-pixel precision and writes the
            // rotated box's contents into matDeskewed.
            Cv2.GetRectSubPix(imgRotated, sizeRotated, box.Center, matDeskewed);

            return matDeskewed;
        }
        private static void Swap<T>(ref T lhs, ref T rhs)
        {
            T temp = lhs;
            lhs = rhs;
            rhs = temp;
        }
        #region Events
        /// <summary>
        /// The manual colour button is enabled only while the manual colour checkbox is ticked;
        /// otherwise the radio handlers set the marker colour.
        /// </summary>
        private void toggle_buttonSelectRectColour(object sender, EventArgs e)
        {
            if (allowSelectColourCheckbox.Checked.Equals(true))
            {
                buttonSelectRectColour.Enabled = true;
            }
            else
            {
                buttonSelectRectColour.Enabled = false;
            }
        }
        /// <summary>
        /// A press on an empty picture box is ignored. Otherwise any leftover preview frame is
        /// cleared and the press point is stored in image pixels.
        /// </summary>
        private void workingAreaPb_MouseDown(object sender, MouseEventArgs e)
        {
            if (workingAreaPb.BackgroundImage != null)
            {
                IsSelecting = true;

                workingAreaPb.Image = OriginalImage;
                workingAreaPb.Invalidate();

                // scalePoint with true maps control coordinates to image pixels, using the zoom
                // and ImgArea from the last GetImageScaleData.
                mDown = scalePoint(e.Location, true);
                X0 = (int)Math.Ceiling(mDown.X);
                Y0 = (int)Math.Ceiling(mDown.Y);
            }
        }
        private void workingAreaPb_MouseUp(object sender, MouseEventArgs e)
        {
            if (!IsSelecting)
                return;

            IsSelecting = false;

            if (workingAreaPb.BackgroundImage != null)
            {
                // The release point becomes the second corner, converted to image pixels like the
                // press point.
                mLast = scalePoint(e.Location, true);

                workingAreaPb.Invalidate();

                workingAreaPb.Image = OriginalImage;

                X0 = (int)Math.Ceiling(mDown.X);
                Y0 = (int)Math.Ceiling(mDown.Y);
                X1 = (int)Math.Ceiling(mLast.X);
                Y1 = (int)Math.Ceiling(mLast.Y);

                int Width = Math.Abs(X0 - X1);
                int Height = Math.Abs(Y0 - Y1);

                // A click without a drag, or a drag along a single row or column, gives zero width
                // or height, so no segment is created.
                if (Width < 1 || Height < 1)
                    return;

                Bitmap bmp = new Bitmap(Width, Height);

                using (Graphics graphics = Graphics.FromImage(bmp))
                {
                    Rectangle destRect = new Rectangle(Math.Min(X0, X1), Math.Min(Y0, Y1), Width, Height);
                    Rectangle srcRect = new Rectangle(0, 0, Width, Height);
                    // The rectangle at the selection's top-left corner is the region copied out of
                    // OriginalImage, and the one at the origin is where it lands in bmp, so bmp
                    // holds exactly the selected pixels.
                    graphics.DrawImage(OriginalImage, srcRect, destRect, GraphicsUnit.Pixel);
                }
                if (!TogglePopups.Checked)
                {
                    using (new Window("Selected", BitmapToMat(bmp), WindowFlags.Normal))
                    {
                    }
                }

                // The segment's region is selectionAreaDrawn from the last move event, while bmp
                // was cut from the release corners just computed.
                receiptTemplateSegments.Add(setUpTemplateSegment(bmp, selectionAreaDrawn));
                // Now that a segment of this type exists, the matching subtype list can be enabled
                // for the next drag.
                ToggleListboxes();

                if (TemplateReadyForProcessing() == true)
                {
                    buttonShowTemplate.Enabled = true;
                }
            }
        }
        private void workingAreaPb_MouseMove(object sender, MouseEventArgs e)
        {
            if (!IsSelecting)
                return;

            if (workingAreaPb.BackgroundImage != null)
            {
                // Only a left-button drag moves the second corner; with another button the preview
                // is redrawn using the last stored corner.
                if (e.Button == MouseButtons.Left)
                {
                    mLast = scalePoint(e.Location, true);
                    workingAreaPb.Invalidate();
                }

                X0 = (int)Math.Ceiling(mDown.X);
                Y0 = (int)Math.Ceiling(mDown.Y);
                X1 = (int)Math.Ceiling(mLast.X);
                Y1 = (int)Math.Ceiling(mLast.Y);

                // The previous preview Bitmap is disposed before a new one is made, so only one
                // preview copy exists at a time.
                if (bm != null)
                {
                    bm.Dispose();
                }

                // Each move draws on a fresh copy of the clean image, so only the current
                // rectangle is shown and earlier frames disappear.
                bm = new Bitmap(OriginalImage);

                using (Pen p = new Pen(markerColour.BackColor))
                using (Graphics g = Graphics.FromImage(bm))
                {
                    selectionAreaDrawn = new Rectangle(Math.Min(X0, X1),
                                                       Math.Min(Y0, Y1),
                                                       Math.Abs(X0 - X1),
                                                       Math.Abs(Y0 - Y1));

                    g.DrawRectangle(p, selectionAreaDrawn);

                }
                workingAreaPb.Image = bm;
                workingAreaPb.Refresh();
            }
        }
        /// <summary>
        /// Each type's radio handler sets the current type, updates which list box is usable, and
        /// applies that type's default marker colour unless manual colour choice is on. Header uses
        /// red, footer blue, contents green and other dark cyan, the same colours
        /// buttonShowAnnotations uses.
        /// </summary>
        private void radioButtonHeader_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonHeader.Checked)
            {
                selection = SegmentType.HEADER;
                ToggleListboxes();
                if (allowSelectColourCheckbox.Checked.Equals(false))
                {
                    markerColour.BackColor = Color.Red; //Iedod, ka "galvenēm" pēc nepieciešamības jāizvēlās segmentam primārā krāsa.
                }
            }
        }
        private void radioButtonFooter_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonFooter.Checked)
            {
                selection = SegmentType.FOOTER;
                ToggleListboxes();
                if (allowSelectColourCheckbox.Checked.Equals(false))
                {
                    markerColour.BackColor = Color.Blue; //Iedod, ka "kājenēm" pēc nepieciešamības jāizvēlās segmentam primārā krāsa.
                }
            }
        }

        private void radioButtonContents_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonContents.Checked)
            {
                selection = SegmentType.CONTENT;
                ToggleListboxes();
                if (allowSelectColourCheckbox.Checked.Equals(false))
                {
                    markerColour.BackColor = Color.Green; //Iedod, ka "saturam" pēc nepieciešamības jāizvēlās segmentam primārā krāsa.
                }
            }
        }

        /// <summary>
        /// Resizing changes how the zoomed image fits the control, so the mapping values must
        /// follow.
        /// </summary>
        private void workingAreaPb_Resize(object sender, EventArgs e)
        {
            GetImageScaleData(workingAreaPb);
        }
        /// <summary>
        /// Draws a dotted frame in the current marker colour around the part of the control the
        /// zoomed image covers, recomputing that area first.
        /// </summary>
        private void workingAreaPb_Paint(object sender, PaintEventArgs e)
        {
            GetImageScaleData(workingAreaPb);
            using (Pen p = new Pen(markerColour.BackColor, 2.5f))
            {
                p.DashStyle = DashStyle.Dot;
                e.Graphics.DrawRectangle(p, Rectangle.Round(ImgArea));
            }
            e.Graphics.SetClip(ImgArea);
        }
        /// <summary>
        /// The dialog opens on the current marker colour, and the colour changes only when the user
        /// confirms.
        /// </summary>
        private void buttonSelectRectColour_Click(object sender, EventArgs e)
        {
            ColorDialog colorBox = new ColorDialog();
            colorBox.AllowFullOpen = false;
            colorBox.ShowHelp = true;
            colorBox.Color = markerColour.BackColor;
            if (colorBox.ShowDialog() == DialogResult.OK)
            {
                markerColour.BackColor = colorBox.Color;
            }
        }
        /// <summary>
        /// True when the PictureBox is null or shows no Image; GetImageScaleData needs an Image to
        /// know the source size.
        /// </summary>
        public static bool IsNullOrEmpty(PictureBox pb)
        {
            return (pb == null || pb.Image == null);
        }

        /// <summary>
        /// Turns the drawn segments into the template. It links them, passes them the OCR engine,
        /// builds queries for those with a subtype, binds the grid and builds the segment tree.
        /// </summary>
        private void buttonShowTemplate_Click(object sender, System.EventArgs e)
        {
            if (receiptTemplate.TemplateName == "" || receiptTemplate.TemplateName == null)
            {
                receiptTemplate.TemplateName = "Jauna Čeka Veidne";
            }

            // Assigns the list by reference, so the template and the form share one segment list
            // from here on.
            receiptTemplate.TemplateSegments = receiptTemplateSegments;

            receiptTemplate.LinkSegments();

            if (isEngineSelected)
            {
                receiptTemplate.DisplayTemplateSegmentContents(true, selectedEngine);
            }
            else
            {
                receiptTemplate.DisplayTemplateSegmentContents(true, OCREngine.TESSERACT);
            }
            foreach (TemplateSegment seg in receiptTemplate.TemplateSegments)
            {
                if (seg.SubType != null)
                {
                    seg.queryBuilder(seg.Type.ToString(), seg.SubType);
                }
            }

            // Copied here as well because the count may have been changed before the template
            // existed.
            receiptTemplate.CopiesCount = (int)numericUpDownReceiptCount.Value;
            updateGrid();
            richTextBoxInfo.Visible = true;
            buttonSaveSegmentFix.Visible = true;
            deleteSegment.Visible = true;
            DescriptionLabel.Text = "Segmentu labošana un konfigurēšana";
            DescriptionLabel.Visible = true;
            // The tree lists segments from the top of the receipt down, ordered by the Y of their
            // regions.
            var treeSegments = from sorted in receiptTemplateSegments orderby sorted.RegionRect.Y select sorted;
            TemplateSegmentTreeView.Nodes.Clear();
            TemplateSegmentTreeView.Nodes.Add(receiptTemplate.TemplateName);
            foreach (TemplateSegment seg in treeSegments)
            {
                // Only segments without a subtype become tree nodes; the subtypes of their
                // ChildSegments appear as child nodes under them.
                if (string.IsNullOrEmpty(seg.SubType))
                {
                    TreeNode segmentNode = new TreeNode(seg.Type.ToString());
                    foreach (TemplateSegment childSegment in seg.ChildSegments)
                    {
                        segmentNode.Nodes.Add(childSegment.SubType);
                    }
                    TemplateSegmentTreeView.Nodes[0].Nodes.Add(segmentNode);
                }

            }
        }
        /// <summary>
        /// This handler has no Checked test, so it runs, and sets the type to OTHER, whenever Other
        /// is either checked or unchecked.
        /// </summary>
        private void radioButtonOther_CheckedChanged(object sender, EventArgs e)
        {
            selection = SegmentType.OTHER;
            ToggleListboxes();
            if (allowSelectColourCheckbox.Checked.Equals(false))
            {
                markerColour.BackColor = Color.DarkCyan; //Iedod, ka "citiem" pēc nepieciešamības jāizvēlās segmentam primārā krāsa.
            }
        }
        /// <summary>
        /// Each list box clears its selection on a double-click, so the next segment of that type
        /// is created without a subtype.
        /// </summary>
        private void listBoxHeader_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            listBoxHeader.ClearSelected();
        }

        private void listBoxFooter_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            listBoxFooter.ClearSelected();
        }

        private void listBoxContents_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            listBoxContents.ClearSelected();
        }

        private void listBoxOther_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            listBoxOther.ClearSelected();
        }

        #region BoilerplateCode
        /// <summary>
        /// mDown and mLast are in image pixels. zoom is the ratio of displayed size to image size,
        /// and ImgArea is where the zoomed image sits inside the control.
        /// </summary>
        private PointF mDown = System.Drawing.Point.Empty;
        private PointF mLast = System.Drawing.Point.Empty;
        private float zoom = 1f;
        private RectangleF ImgArea = RectangleF.Empty;

        /// <summary>
        /// Works out the Zoom-mode fit. For example, a 680×330 control and a 400×800 image give
        /// ratios 2.06 and 0.5; height limits, so zoom = 330/800 = 0.4125, the displayed width is
        /// 165 and ImgX = (680 − 165)/2 = 257.5. Nothing changes when no Image is set.
        /// </summary>
        private void GetImageScaleData(PictureBox pbox)
        {
            if (!IsNullOrEmpty(pbox))
            {
                var R1 = (SizeF)pbox.ClientSize;
                var R2 = (SizeF)pbox.Image.Size;
                var ratio1 = R1.Width / R1.Height;
                var ratio2 = R2.Width / R2.Height;

                if (ratio1 > ratio2) // adjust width
                {
                    zoom = R1.Height / R2.Height;
                    var ImgWidth = R2.Width * zoom;
                    var ImgX = (R1.Width - ImgWidth) / 2;
                    ImgArea = new RectangleF(ImgX, 0, ImgWidth, R1.Height);
                }
                else // adjust height
                {
                    zoom = R1.Width / R2.Width;
                    var ImgHeight = R2.Height * zoom;
                    var ImgY = (R1.Height - ImgHeight) / 2;
                    ImgArea = new RectangleF(0, ImgY, R1.Width, ImgHeight);
                }
            }
        }
        /// <summary>
        /// With scale true, a control point becomes an image pixel; with false, an image pixel
        /// becomes a control point. For example, with ImgArea.X = 257.5, ImgArea.Y = 0 and zoom
        /// 0.4125, control point (300, 100) maps to about (103.03, 242.42).
        /// </summary>
        private PointF scalePoint(PointF pt, bool scale)
        {
            if (!scale)
                return new PointF((pt.X * zoom) + ImgArea.X,
                                  (pt.Y * zoom) + ImgArea.Y);
            else
                return new PointF((pt.X - ImgArea.X) / zoom,
                                  (pt.Y - ImgArea.Y) / zoom);
        }
        private void workingAreaPb_BackgroundImageChanged(object sender, EventArgs e)
        {
            GetImageScaleData(workingAreaPb);
        }
        /// <summary>
        /// A row click selects a segment by its index in TemplateSegments, which works because the
        /// grid is bound to that list in order. RowIndex is -1 for a header click, which instead
        /// offers the delete-all button.
        /// </summary>
        private void segmentGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                deleteAll.Visible = false;
                gridRowIndex = e.RowIndex;
                segmentBaseImageText = receiptTemplate.TemplateSegments.ElementAt(gridRowIndex).BaseImageText;
                richTextBoxInfo.Text = segmentBaseImageText;

                TemplateSegment CurrentSegment = receiptTemplate.TemplateSegments.ElementAt(e.RowIndex);
                // The item range controls appear only for CONTENT segments whose subtype is GOODS
                // or SERVICES.
                if (CurrentSegment.Type.Equals(SegmentType.CONTENT))
                {
                    if (Equals(CurrentSegment.SubType, "GOODS") || Equals(CurrentSegment.SubType, "SERVICES"))
                    {
                        label_min_goods.Visible = true;
                        label_max_goods.Visible = true;
                        generatedGoodsLimitMin.Visible = true;
                        generatedGoodsLimitMax.Visible = true;
                        saveProductRanges.Visible = true;
                        // A stored value of 0 means no range has been saved, so the spinner keeps
                        // whatever value it already showed.
                        if (CurrentSegment.CandidateRangeMax > 0)
                        {
                            generatedGoodsLimitMax.Value = CurrentSegment.CandidateRangeMax;
                        }
                        if (CurrentSegment.CandidateRangeMin > 0)
                        {
                            generatedGoodsLimitMin.Value = CurrentSegment.CandidateRangeMin;
                        }
                    }
                    else
                    {
                        label_min_goods.Visible = false;
                        label_max_goods.Visible = false;
                        generatedGoodsLimitMin.Visible = false;
                        generatedGoodsLimitMax.Visible = false;
                        saveProductRanges.Visible = false;
                    }
                    
                }
                else
                {
                    label_min_goods.Visible = false;
                    label_max_goods.Visible = false;
                    generatedGoodsLimitMin.Visible = false;
                    generatedGoodsLimitMax.Visible = false;
                    saveProductRanges.Visible = false;
                }
                CurrentSegment = null;
            }
            else
            { 
                deleteAll.Visible = true;
            }
        }
        private void segmentGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            deleteAll.Visible = true; // Mono raises no CellClick for a header cell
        }

        #endregion BoilerplateCode

        /// <summary>
        /// Does nothing until an image has been uploaded or a template loaded, since
        /// receiptTemplate is null before that.
        /// </summary>
        private void buttonDraw_Click(object sender, EventArgs e)
        {
            if (receiptTemplate == null)
                return;

            using (folderBrowserDialogGenerate)
            {
                if (folderBrowserDialogGenerate.ShowDialog() == DialogResult.OK && !string.IsNullOrWhiteSpace(folderBrowserDialogGenerate.SelectedPath))
                {
                    if (receiptTemplate.TemplateSegments != null && receiptTemplate.TemplateSegments.Count > 0) // null before "Parādīt čeka veidni" and after "Dzēst visus ierakstus"
                    {
                        // The output target is the chosen folder plus a name equal to the folder's
                        // own name. For example, choosing C:\out\receipts passes
                        // C:\out\receipts/receipts to ProcessSegments.
                        string fullPath = Path.GetFullPath(folderBrowserDialogGenerate.SelectedPath);
                        string folderName = new DirectoryInfo(fullPath).Name;
                        receiptTemplate.ProcessSegments(fullPath + "/" + folderName);
                    }
                    else
                        MessageBox.Show("Template is empty!", "Error");
                }
            }
        }

        private void numericUpDownReceiptCount_ValueChanged(object sender, EventArgs e)
        {
            // The spinner's minimum is 1, so a stored count is always at least 1.
            if (receiptTemplate != null)
                receiptTemplate.CopiesCount = Convert.ToInt32(numericUpDownReceiptCount.Value);
        }

        private void deleteSegment_Click(object sender, EventArgs e)
        {
            DialogResult msgResult = MessageBox.Show(
                                       "Vai tiešām vēlieties dzēst šo segmentu?",
                                       "Apstiprināt dzēšanu",
                                       MessageBoxButtons.OKCancel,
                                       MessageBoxIcon.Question);
            // The deletion runs only after confirmation and only when a row is selected and its
            // index is still inside the list. For example, with 3 segments, index 2 passes and
            // index 3 does not.
            if (msgResult == DialogResult.OK && gridRowIndex != -1 && receiptTemplate.TemplateSegments != null && receiptTemplate.TemplateSegments.Count - 1 >= gridRowIndex)
            {
                // The list is shared with receiptTemplateSegments, so the drawn segment is removed
                // too, and the grid is rebound to show the shorter list.
                receiptTemplate.TemplateSegments.RemoveAt(gridRowIndex);
                updateGrid();
            }
        }
        private void buttonSaveSegmentFix_Click(object sender, EventArgs e)
        {
            // gridRowIndex is -1 when no row is selected or after delete-all, which leads to the
            // warning branch.
            if(gridRowIndex != -1 && receiptTemplate.TemplateSegments.Count -1 >= gridRowIndex)
            {
                segmentBaseImageText = richTextBoxInfo.Text;
                // Replaces the segment's OCR text with the user's edit from the info box.
                receiptTemplate.TemplateSegments.ElementAt(gridRowIndex).BaseImageText = segmentBaseImageText;
                MessageBox.Show("Ieraksts labots!");
            }
            else
            {
                MessageBox.Show("Nav izvēlēts neviens anotētais segments!", "Uzmanību");
            }
            
        }

        private void segmentGridView_SelectionChanged(object sender, EventArgs e)
        {
            
        }

        private void saveProductRanges_Click(object sender, EventArgs e)
        {
            // The minimum must be strictly below the maximum; equal values, for example 5 and 5,
            // also get the warning.
            if(generatedGoodsLimitMin.Value < generatedGoodsLimitMax.Value)
            {
                receiptTemplate.TemplateSegments.ElementAt(gridRowIndex).CandidateRangeMin = Convert.ToInt32(generatedGoodsLimitMin.Value);
                receiptTemplate.TemplateSegments.ElementAt(gridRowIndex).CandidateRangeMax = Convert.ToInt32(generatedGoodsLimitMax.Value);
            }
            else
            {
                MessageBox.Show("Minimālā vērtība nevar būt lielāka par maksimālo vērtību!", "Uzmanību");
            }
        }

        private void ocrModulisToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void buttonShowAnnotations_Click(object sender, EventArgs e)
        {
            // Draws every segment's frame, in its type's colour, onto a fresh copy of the clean
            // image, disposing the previous annotated copy first. The result stays shown until the
            // next mouse press restores OriginalImage.
            if (OriginalImage != null && receiptTemplateSegments != null)
            {
                if (AnnotatedImage != null)
                {
                    AnnotatedImage.Dispose();
                }

                AnnotatedImage = new Bitmap(OriginalImage);

                using (Graphics g = Graphics.FromImage(AnnotatedImage))
                {

                    foreach (TemplateSegment seg in receiptTemplateSegments)
                    {
                        Pen p;
                        switch (seg.Type)
                        {
                            case SegmentType.HEADER:
                                p = new Pen(Color.Red, 2.5f);
                                break;
                            case SegmentType.FOOTER:
                                p = new Pen(Color.Blue, 2.5f);
                                break;
                            case SegmentType.CONTENT:
                                p = new Pen(Color.Green, 2.5f);
                                break;
                            case SegmentType.OTHER:
                                p = new Pen(Color.DarkCyan, 2.5f);
                                break;
                            default:
                                p = new Pen(Color.Red, 2.5f);
                                break;
                        }
                        g.DrawRectangle(p, seg.RegionRect);
                        p.Dispose();
                    }
                    g.Flush();
                    g.Dispose();
                }
                workingAreaPb.Image = AnnotatedImage;
            }
        }

        private void deleteAll_Click(object sender, EventArgs e)
        {
            // Setting the template's list to null makes buttonDraw_Click report an empty template.
            // A new form-side list means that later drags no longer reach the template until
            // buttonShowTemplate_Click assigns the list again.
            receiptTemplate.TemplateSegments = null;
            receiptTemplateSegments = new List<TemplateSegment>();
            gridRowIndex = -1;
            segmentGridView.DataSource = null;
            segmentGridView.DataSource = receiptTemplate.TemplateSegments;
            segmentGridView.Refresh();
            deleteAll.Visible = false;
        }

        /// <summary>
        /// Builds the segment for a finished drag. The type comes from whichever radio button is
        /// checked, and the subtype is the matching list box's selected item when there is one. The
        /// result is null only when no radio button is checked.
        /// </summary>
        private TemplateSegment setUpTemplateSegment(Bitmap selection, Rectangle area)
        {
            if (radioButtonHeader.Checked && listBoxHeader.SelectedItem == null)
            {
                listBoxHeader.Enabled = true;
                return new TemplateSegment(area, selection, SegmentType.HEADER);
            }
            else if (radioButtonHeader.Checked && listBoxHeader.SelectedItem != null)
            {
                listBoxHeader.Enabled = true;
                return new TemplateSegment(area, selection, SegmentType.HEADER, listBoxHeader.SelectedItem.ToString());
            }
            else if (radioButtonContents.Checked && listBoxContents.SelectedItem == null)
            {
                return new TemplateSegment(area, selection, SegmentType.CONTENT);
            }
            else if (radioButtonContents.Checked && listBoxContents.SelectedItem != null)
            {
                return new TemplateSegment(area, selection, SegmentType.CONTENT, listBoxContents.SelectedItem.ToString());
            }
            else if (radioButtonFooter.Checked && listBoxFooter.SelectedItem == null)
            {
                return new TemplateSegment(area, selection, SegmentType.FOOTER);
            }
            else if (radioButtonFooter.Checked && listBoxFooter.SelectedItem != null)
            {
                return new TemplateSegment(area, selection, SegmentType.FOOTER, listBoxFooter.SelectedItem.ToString());
            }
            else if (radioButtonOther.Checked && listBoxOther.SelectedItem == null)
            {
                return new TemplateSegment(area, selection, SegmentType.OTHER);
            }
            else if (radioButtonOther.Checked && listBoxOther.SelectedItem != null)
            {
                return new TemplateSegment(area, selection, SegmentType.OTHER, listBoxOther.SelectedItem.ToString());
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// The save handler opens ProgressForm with true and the current template; the load handler
        /// below passes false.
        /// </summary>
        private void Progress_save_Click(object sender, EventArgs e)
        {
            using (ProgressForm saveLoad = new ProgressForm(true, receiptTemplate))
            {
                saveLoad.ShowDialog();
                saveLoad.Dispose();
            }
        }

        private void subtypeConfig_Click(object sender, EventArgs e)
        {
            using (DbSubtypesAdmin subtypeAdmin = new DbSubtypesAdmin())
            {
                subtypeAdmin.ShowDialog();
                subtypeAdmin.Dispose();
            }
            // The list boxes are reloaded after the admin dialog closes, so subtypes added or
            // removed there appear right away.
            SetListBoxContents();
        }

        /// <summary>
        /// Choosing an engine from the menu overrides the Tesseract default used by
        /// buttonShowTemplate_Click.
        /// </summary>
        private void tesseractToolStripMenuItem_Click(object sender, EventArgs e)
        {
            isEngineSelected = true;
            selectedEngine = OCREngine.TESSERACT;
        }

        private void ironOCRToolStripMenuItem_Click(object sender, EventArgs e)
        {
            isEngineSelected = true;
            selectedEngine = OCREngine.IRON;
        }

        /// <summary>
        /// When the dialog returns a template, the form adopts its segment list and source image
        /// and sets the rotation, noise and background controls from it.
        /// </summary>
        private void Progress_load_Click(object sender, EventArgs e)
        {
            using (ProgressForm saveLoad = new ProgressForm(false, receiptTemplate))
            {
                saveLoad.ShowDialog();
                if (saveLoad.receiptTemplate != null)
                {
                    receiptTemplateSegments = saveLoad.receiptTemplate.TemplateSegments;
                    receiptTemplate = saveLoad.receiptTemplate;
                    workingAreaPb.Image = receiptTemplate.SourceImage;
                    workingAreaPb.BackgroundImage = receiptTemplate.SourceImage;
                    workingAreaPb.Refresh();
                    OriginalImage = receiptTemplate.SourceImage;
                    tabControl1.Visible = true;
                    // Both bounds at 0 is how rotateImage_CheckedChanged stores a disabled
                    // rotation, so in that case the checkbox is left as it is.
                    if (receiptTemplate.RotationMin != 0 || receiptTemplate.RotationMax != 0)
                    {
                        minRot.Value = receiptTemplate.RotationMin; // the template's range, which the tick below stores again
                        maxRot.Value = receiptTemplate.RotationMax;
                        rotateImage.Checked = true;
                    }
                    // Decodes the value getNoise produces: 1 means noise1 only, 2 means noise2
                    // only, and 3 means both. Each checkbox change re-runs getNoise, so the
                    // template ends up with the same value.
                    switch (receiptTemplate.Noise)
                    {
                        case 1:
                            noise1.Checked = true;
                            noise2.Checked = false;
                            break;
                        case 2:
                            noise2.Checked = true;
                            noise1.Checked = false;
                            break;
                        case 3:
                            noise1.Checked = true;
                            noise2.Checked = true;
                            break;
                        default:
                            noise1.Checked = false;
                            noise2.Checked = false;
                            break;
                    }
                    // An empty BackgroundHex is taken to mean the background is an image, so the
                    // stored image is shown in the preview.
                    if (receiptTemplate.BackgroundHex == "")
                    {
                        receiptBackgroundPb.Image = receiptTemplate.BackgroundImg;
                    }
                    buttonShowTemplate.Enabled = true;
                }
                saveLoad.Dispose();
            }
        }

        /// <summary>
        /// Colour mode fills a Bitmap the size of the preview box with the chosen colour, starting
        /// the dialog from the marker colour. Image mode loads a file. In both cases the result is
        /// stored as the template's background image, and with neither radio button checked nothing
        /// happens.
        /// </summary>
        private void buttonBackgroundSelect_Click(object sender, EventArgs e)
        {
            if (background_colour_radioBtn.Checked)
            {
                ColorDialog colorBox = new ColorDialog();
                colorBox.AllowFullOpen = false;
                colorBox.ShowHelp = true;
                colorBox.Color = markerColour.BackColor;
                if (colorBox.ShowDialog() == DialogResult.OK)
                {
                    Bitmap bb = new Bitmap(receiptBackgroundPb.Width, receiptBackgroundPb.Height);
                    using (Graphics g = Graphics.FromImage(bb))
                    {
                        using (SolidBrush brush = new SolidBrush(colorBox.Color))
                        {
                            g.FillRectangle(brush, 0, 0, receiptBackgroundPb.Width, receiptBackgroundPb.Height);
                            receiptBackgroundPb.Image = bb;
                            receiptBackgroundPb.Refresh();
                            receiptTemplate.BackgroundImg = bb;
                        }
                    }

                }
            }
            if (background_image_radioBtn.Checked)
            {
                opfldlg.Filter = "Images (*.bmp;*.jpg;*.png)|*.bmp;*.jpg;*.png|All files (*.*)|*.*";
                opfldlg.Multiselect = false;
                opfldlg.Title = "Select Photos";

                if (opfldlg.ShowDialog() == DialogResult.OK)
                {
                    Bitmap img = new Bitmap(@opfldlg.FileName);
                    receiptBackgroundPb.Image = img;
                    receiptBackgroundPb.Refresh();
                    receiptTemplate.BackgroundImg = img;
                }
            }
        }

        /// <summary>
        /// Both noise checkboxes recompute the whole value, so the order in which they are toggled
        /// does not matter.
        /// </summary>
        private void noise1_CheckedChanged(object sender, EventArgs e)
        {
            receiptTemplate.Noise = getNoise();
        }
        /// <summary>
        /// Always returns true, so the show-template button is enabled after the first segment is
        /// drawn.
        /// </summary>
        public Boolean TemplateReadyForProcessing()
        {
            return true;
        }

        private void noise2_CheckedChanged(object sender, EventArgs e)
        {
            receiptTemplate.Noise = getNoise();
        }

        /// <summary>
        /// Values change the template only while rotation is on; otherwise the template keeps 0 for
        /// both bounds.
        /// </summary>
        private void minRot_ValueChanged(object sender, EventArgs e)
        {
            if (rotateImage.Checked)
            {
                receiptTemplate.RotationMin = (int)minRot.Value;
            }
        }

        private void maxRot_ValueChanged(object sender, EventArgs e)
        {
            if (rotateImage.Checked)
            {
                receiptTemplate.RotationMax = (int)maxRot.Value;
            }
        }

        /// <summary>
        /// Turning rotation on stores both current spinner values at once. Turning it off stores 0
        /// for both, which Progress_load_Click reads as rotation disabled.
        /// </summary>
        private void rotateImage_CheckedChanged(object sender, EventArgs e)
        {
            if (rotateImage.Checked)
            {
                maxRot.Enabled = true;
                minRot.Enabled = true;
                receiptTemplate.RotationMax = (int)maxRot.Value;
                receiptTemplate.RotationMin = (int)minRot.Value;
            }
            else
            {
                maxRot.Enabled = false;
                minRot.Enabled = false;
                receiptTemplate.RotationMax = 0;
                receiptTemplate.RotationMin = 0;
            }
        }
        /// <summary>
        /// Clears the selection in all four lists. It then enables only the list of the checked
        /// type, and only once a segment of the current type exists. For example, the first header
        /// drag leaves a segment without a subtype and enables the header list; each later header
        /// drag needs its subtype chosen again, because this call clears the selection after every
        /// segment.
        /// </summary>
        public void ToggleListboxes()
        {
            Dictionary<RadioButton, ListBox> rbList = new Dictionary<RadioButton, ListBox>()
            {
                { radioButtonHeader, listBoxHeader},
                { radioButtonFooter, listBoxFooter},
                { radioButtonContents, listBoxContents},
                { radioButtonOther, listBoxOther}
            };
            try
            {
                Boolean segmentExists = false;
                foreach (TemplateSegment seg in receiptTemplateSegments)
                {
                    if (seg.Type.Equals(selection))
                    {
                        segmentExists = true;
                        break;
                    }
                }
                foreach (var listbox in rbList)
                {
                    listbox.Value.SelectedItem = null;
                    if (listbox.Key.Checked && segmentExists)
                    {
                        listbox.Value.Enabled = true;
                    }
                    else
                    {
                        listbox.Value.Enabled = false;
                    }
                }
            }
            catch (Exception exc)
            {
                exc.GetBaseException();
            }
            finally
            {
                rbList = null;
            }
        }
        /// <summary>
        /// Rebinds the grid to the template's list and shows only four properties, giving each a
        /// Latvian header.
        /// </summary>
        private void updateGrid()
        {
            tabControl1.SelectedTab = tabPageStaticFields; // Mono binds a grid anew when its page is first shown, bringing the hidden columns back
            segmentGridView.DataSource = null;

            ((CurrencyManager)segmentGridView.BindingContext[receiptTemplate.TemplateSegments]).Refresh(); // Mono keeps the list's old position past its new end
            segmentGridView.DataSource = receiptTemplate.TemplateSegments;

            for (int i = 0; i < segmentGridView.Columns.Count; i++)
            {
                if (segmentGridView.Columns[i].HeaderText.Equals("StaticSegment") ||
                    segmentGridView.Columns[i].HeaderText.Equals("Type") ||
                    segmentGridView.Columns[i].HeaderText.Equals("SubType") ||
                    segmentGridView.Columns[i].HeaderText.Equals("BaseImageText"))
                {
                    segmentGridView.Columns[i].Visible = true;
                    switch (segmentGridView.Columns[i].HeaderText)
                    {
                        case "StaticSegment":
                            segmentGridView.Columns[i].HeaderText = "Statisks segments";
                            segmentGridView.Columns[i].ReadOnly = false; // Mono binds every column of a List read-only
                            break;
                        case "Type":
                            segmentGridView.Columns[i].HeaderText = "Segmenta tips";
                            break;
                        case "SubType":
                            segmentGridView.Columns[i].HeaderText = "Segmenta apakštips";
                            break;
                        case "BaseImageText":
                            segmentGridView.Columns[i].HeaderText = "OCR iegūtais teksts";
                            break;
                        default:
                            break;

                    }
                }
                else
                {
                    segmentGridView.Columns[i].Visible = false;
                }
            }

            segmentGridView.Refresh();
        }

        /// <summary>
        /// Encodes the two noise checkboxes as bit flags: noise1 adds 1 and noise2 adds 2, so both
        /// together give 3.
        /// </summary>
        private int getNoise()
        {
            int ret = 0;
            if (noise1.Checked)
            {
                ret += 1;
            }
            if (noise2.Checked)
            {
                ret += 2;
            }

            return ret;
        }
        #endregion Events
    }
}
