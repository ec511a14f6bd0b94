/*
 * Turns a receipt layout made of rectangular segments into generated copies. LinkSegments nests
 * typed sub-segments under the larger segments that contain them. ProcessSegments asks each
 * segment to render a new version, and StitchImages stacks those renderings top to bottom into one
 * bitmap. The stacked image can get blended noise pictures and a random rotation onto a background
 * picture, then is written as a .bmp beside a .json file describing the template and its segments.
 * Segment state (ChildSegments, postProcessed, generated text) is shared between these steps, so
 * linking comes before processing and each copy is cleared before the next.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

using WindowsFormsApp1;
using Tesseract;
using IronOcr;
using System.Windows.Forms;

namespace WindowsFormsApp1
{
/// <summary>
/// Holds the template settings and a flat list of segments; parent/child relations exist only in
/// each segment's ChildSegments, which LinkSegments fills.
/// </summary>
[Serializable]
public class ReceiptTemplate
{
    /// <summary>
    /// Contains both top-level segments (SubType null) and sub-segments; sub-segments also appear
    /// here, so the annotations write them as separate entries too.
    /// </summary>
    public List<TemplateSegment> TemplateSegments { get; set; }
    public string TemplateName { get; set; }
    /// <summary>
    /// Number of images ProcessSegments writes; zero or less writes none but still shows the
    /// completion message.
    /// </summary>
    public int CopiesCount { get; set; }
    /// <summary>
    /// Selects noise overlays in StitchImages: 1 blends wrinkled.jpg, 2 blends flash.jpg and 3
    /// blends both; any other value adds none.
    /// </summary>
    public int Noise { get; set; }
    /// <summary>
    /// Rotation bounds in degrees; their order does not matter because StitchImages takes their min
    /// and max, and both zero turns rotation off.
    /// </summary>
    public int RotationMin { get; set; }
    public int RotationMax { get; set; }
    /// <summary>
    /// Only its Width is used here, passed to each segment as the width to render at.
    /// </summary>
    public Bitmap SourceImage { get; set; }
    /// <summary>
    /// When set, the output is placed on this picture, stretched to the result size plus a random
    /// margin.
    /// </summary>
    public Bitmap BackgroundImg { get; set; }
    /// <summary>
    /// Only copied into the annotation JSON.
    /// </summary>
    public string BackgroundHex { get; set; }
    /// <summary>
    /// With DoOcr, every segment is first recognized with the chosen engine, and AZURE does
    /// nothing. Only top-level segments with at least one child are reported, each followed by its
    /// children. A sub-segment is therefore recognized once in this loop and again through
    /// DisplayTemplateChildSegmentContents.
    /// </summary>
    public string DisplayTemplateSegmentContents(bool DoOcr, OCREngine engine)
    {
        StringBuilder sb = new StringBuilder();
        foreach (var templateSegment in this.TemplateSegments)
        {
            if(DoOcr)
            {
                switch (engine)
                {
                    case OCREngine.AZURE:
                        break;
                    case OCREngine.IRON:
                        templateSegment.getSegmentTextWithIron();
                        break;
                    case OCREngine.TESSERACT:
                        templateSegment.GetSegmentTextWithTesseract();
                        break;
                }
            }

            // Top-level segments without children and all sub-segments are left out of the report,
            // though OCR above has already run on them.
            if (!templateSegment.ChildSegments.Count().Equals(0) && templateSegment.SubType == null)
            {
                    sb.Append("Type: ");
                    sb.AppendLine(templateSegment.Type.ToString());
                    
                if(templateSegment.BaseImageText != null)
                {
                    sb.Append("Text of Base Image: ");
                    sb.AppendLine(templateSegment.BaseImageText);
                }

                foreach (var childSegment in templateSegment.ChildSegments)
                {
                        sb.Append(this.DisplayTemplateChildSegmentContents(childSegment, DoOcr, engine));
                }
            }
        }
        return sb.ToString();
    }
    /// <summary>
    /// Reports one child's type, subtype and OCR text; with DoOcr the OCR runs again first, so the
    /// text shown comes from this latest run.
    /// </summary>
    public string DisplayTemplateChildSegmentContents(TemplateSegment childSegment, bool DoOcr, OCREngine engine)
    {
        StringBuilder sb = new StringBuilder();
        if(DoOcr)
        {
            switch (engine)
            {
                case OCREngine.AZURE:
                break;
            case OCREngine.IRON:
                childSegment.getSegmentTextWithIron();
                break;
            case OCREngine.TESSERACT:
                childSegment.GetSegmentTextWithTesseract();
                break;
            }
        }
            

        sb.Append("Child segment Type: ");
        sb.AppendLine(childSegment.Type.ToString());

        if(childSegment.SubType != null)
        {
            sb.Append("Child segment Subtype: ");
            sb.AppendLine(childSegment.SubType);
        }

        if(childSegment.BaseImageText != null)
        {
            sb.Append("Text of Base Image: ");
            sb.AppendLine(childSegment.BaseImageText);
        }
        return sb.ToString();
    }

    /// <summary>
    /// For each segment, collects the other segments that have the same Type, a non-null SubType
    /// and a rectangle lying fully inside its own. Each call replaces the earlier ChildSegments, so
    /// it can be rerun after segments change. Example: a segment at (0,100,300,200) gets a
    /// same-typed sub-segment at (200,120,80,50) because Contains holds.
    /// </summary>
    public void LinkSegments()
    {
        foreach (var templateSegment in this.TemplateSegments)
        {
            List<TemplateSegment> childSegments = new List<TemplateSegment>();

            foreach (var childSegment in this.TemplateSegments)
            {
                if (templateSegment.Type.Equals(childSegment.Type) && childSegment.SubType != null) 
                {
                    // Excludes the segment itself, which would otherwise always contain its own
                    // rectangle.
                    if(!templateSegment.Equals(childSegment))
                    {
                        if (templateSegment.RegionRect.Contains(childSegment.RegionRect))
                        {
                            childSegments.Add(childSegment);
                        }
                    }
                }
            }

            templateSegment.ChildSegments = childSegments;
        }
    }
    /// <summary>
    /// For each copy, renders every segment in top-to-bottom order, stitches and saves the image,
    /// then clears segment state so the next copy starts fresh.
    /// </summary>
    public void ProcessSegments(string outputDir)
    {

        // A lazy query, so it sorts the current list by Y again each time it is enumerated.
        var sortedTemplateSegments = from sorted in TemplateSegments orderby sorted.RegionRect.Y ascending select sorted;


        for (int i = 0; i < this.CopiesCount; i++)
        {

            foreach (var templateSegment in sortedTemplateSegments)
            {
                // A static segment with a LOGO child is rendered through the non-static path; only
                // static segments without one use ProcessStaticSegment.
                if (templateSegment.StaticSegment)
                {
                    bool ProcessStatic = true;
                    foreach (var childSegment in templateSegment.ChildSegments)
                    {
                        if (childSegment.SubType != null && childSegment.SubType.Equals("LOGO"))
                        {
                            templateSegment.ProcessNonStaticParentWithChild(this.SourceImage.Width);
                            ProcessStatic = false;
                        }
                    }

                    if (ProcessStatic) templateSegment.ProcessStaticSegment(this.SourceImage.Width);
                }
                else
                {
                    templateSegment.ProcessNonStaticParentWithChild(this.SourceImage.Width);
                }
            }
            // A failure in one copy is shown in a message box, and the loop goes on with the next
            // copy.
            try
            {
                this.StitchImages(outputDir, i);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Attēlu ģenerēšanā notikusi kļūda!");
            }

            // Clear runs even when stitching failed, so no rendered state carries into the next
            // copy.
            foreach (var templateSegment in sortedTemplateSegments)
            {
                templateSegment.Clear();
            }
        }
        MessageBox.Show("Attēli gatavi!","Paziņojums");
    }

    /// <summary>
    /// Stacks the rendered top-level segments by Y, adds noise, optionally rotates the result onto
    /// the background, and writes {outputDir}\{TemplateName}_image_NR_{num}.bmp plus a matching
    /// .json.
    /// </summary>
    public void StitchImages(string outputDir, int num)
    {
        // Keyed by rectangle, so two top-level segments with identical rectangles make Add throw,
        // and ProcessSegments reports the exception.
        Dictionary<Rectangle, Bitmap> segments = new Dictionary<Rectangle, Bitmap>();

        foreach(var segment in TemplateSegments)
        {
            if(segment.SubType == null)
            {
                segments.Add(segment.RegionRect, segment.postProcessed);
            }
        }

        var sorted = from pair in segments orderby pair.Key.Y ascending select pair;

        Random r = new Random();
        
        // Canvas width is the widest rendering and its height is the sum of all heights. For
        // example, renderings of 300x100 and 280x50 give a 300x150 canvas, drawn left-aligned at y
        // 0 and 100. With no top-level segments, Max throws.
        using (Bitmap bmpNewTemplate = new Bitmap(segments.Max(seg => seg.Value.Width), segments.Sum(seg => seg.Value.Height)))
        {
            using (Graphics g = Graphics.FromImage(bmpNewTemplate))
            {
                int h = 0;
                for (int i = 0; i < segments.Count; i++)
                {
                    g.DrawImage(sorted.ElementAt(i).Value, 0, h);
                    h += sorted.ElementAt(i).Value.Height;
                }

            
            g.Flush();
            g.Dispose();
            }

            // The copy outlives the using block that disposes the stitched canvas.
            Bitmap image = new Bitmap(bmpNewTemplate);



            // The watermark draws onto image in place and returns that same bitmap.
            if (this.Noise.Equals(1)) image = WatermarkImage(image, "wrinkled.jpg", r);
            if (this.Noise.Equals(2)) image = WatermarkImage(image, "flash.jpg", r);

            if (this.Noise.Equals(3))
            {
                image = WatermarkImage(image, "wrinkled.jpg", r);
                image = WatermarkImage(image, "flash.jpg", r);
            }
            // Adding 1 to the upper bound makes the range inclusive: min -5 and max 5 pick any
            // integer from -5 to 5. The angle is drawn even when no rotation follows.
            int paramAngle = r.Next(Math.Min(this.RotationMin, this.RotationMax), Math.Max(this.RotationMin, this.RotationMax) + 1);
            float angle = paramAngle;
            // Stays true until the rotated image is drawn onto the background; the later branch
            // then places an unrotated image on the background instead.
            bool Overlayed = true;
            // Rotation is applied only with a nonzero bound and a background image; without a
            // background the image keeps its orientation.
            if (!this.RotationMin.Equals(0) || !this.RotationMax.Equals(0))
            {

                using (Matrix m = new Matrix())
                {
                    m.Rotate(angle);

                    // After I created the Matrix, I call the GetPointBounds method and calculate the limits.
                    //The TransformPoints method applies a transformation to an array of points. 
                    //The specified transformation is applied to each of the points in the array.
                    PointF[] points = new PointF[]
                    {
                                    new PointF(0, 0),
                                    new PointF(image.Width, 0),
                                    new PointF(image.Width, image.Height),
                                    new PointF(0, image.Height),
                    };

                    m.TransformPoints(points);
                    float xmin;
                    float xmax;
                    float ymin;
                    float ymax;
                    //The GetPointBounds method calculates the maximum and minimum that the points can have so that the transformation does not cut anything.
                    GetPointBounds(points, out xmin, out xmax, out ymin, out ymax);

                    // Size of the rotated corners' bounding box; for example, 400x200 rotated 90
                    // degrees gives w 200 and h 400.
                    int w = (int)Math.Round(xmax - xmin);
                    int h = (int)Math.Round(ymax - ymin);


                    if (this.BackgroundImg != null)
                    {
                        // The margin is one-half to one-ninth of the size, since r.Next(2, 10)
                        // returns 2 to 9. For example, w 200 with divisor 4 gives 50, and the
                        // image is later drawn at half of that so the margin splits evenly.
                        int XOffset = w / r.Next(2, 10);
                        int YOffset = h / r.Next(2, 10);

                        // The using also takes the current image as unrotated, so it is disposed
                        // once its rotated copy exists.
                        using (Bitmap temp = new Bitmap(this.BackgroundImg, new Size(w + XOffset, h + YOffset)), unrotated = image)
                        {
                            image = new Bitmap(RotateBitmap(unrotated, angle, temp, XOffset, YOffset));
                             Overlayed = false;

                            temp.Dispose();
                        }
                    }
                    m.Dispose();
                }
            }


            
            // Built by plain concatenation; saveAnnotations derives the .json name from it.
            string name = outputDir + "\\" + this.TemplateName + "_image_NR_" + num + ".bmp";
            // Reached with a background but no rotation applied: the image is centred on the
            // stretched background with a random margin, and the recorded size includes that
            // margin.
            if(this.BackgroundImg != null && Overlayed)
            {
                int XOffset = image.Width / r.Next(2, 10);
                int YOffset = image.Height / r.Next(2, 10);

                using (Bitmap temp = new Bitmap(this.BackgroundImg, new Size(image.Width + XOffset, image.Height + YOffset)))
                {
                    using (Graphics g = Graphics.FromImage(temp))
                    {
                        g.DrawImage(image, new Point(XOffset / 2, YOffset / 2));
                        temp.Save(name, ImageFormat.Bmp);
                        temp.Dispose();
                        g.Flush();
                        g.Dispose();
                        this.saveAnnotations(name, paramAngle.ToString(), image.Width + XOffset, image.Height + YOffset);
                    }
                }
                image.Dispose();
                return;               
            }

            image.Save(name, ImageFormat.Bmp);
            this.saveAnnotations(name, Overlayed ? "0" : paramAngle.ToString(), image.Width, image.Height); // with no background the image is not rotated
            image.Dispose();
        }

    }

    /// <summary>
    /// Stretches the named picture to the image's size and blends it over the image at a random
    /// opacity, changing and returning the same bitmap. The file name is relative, so it resolves
    /// against the current directory.
    /// </summary>
    private static Bitmap WatermarkImage(Bitmap ImageToWatermark, string filename, Random r)
    {
        using (System.Drawing.Image temp = System.Drawing.Image.FromFile(filename))
        {
            using (Bitmap waterMarkImage = new Bitmap(temp, ImageToWatermark.Size))
            {
                using (Graphics imageGraphics = Graphics.FromImage(ImageToWatermark))
                {
                    using (ImageAttributes wmImgAttrs = new ImageAttributes())
                    {
                        ColorMatrix colorMatrix = new ColorMatrix();

                        // Matrix33 scales alpha, so this otherwise identity matrix keeps the
                        // colours and sets opacity to a random value from 0 up to, but not
                        // including, 0.5.
                        colorMatrix.Matrix33 = Convert.ToSingle(r.NextDouble() / 2);
                        wmImgAttrs.SetColorMatrix(colorMatrix);

                        imageGraphics.DrawImage(waterMarkImage,
                        new System.Drawing.Rectangle(new System.Drawing.Point(0, 0), waterMarkImage.Size),
                        0, 0, waterMarkImage.Width, waterMarkImage.Height, GraphicsUnit.Pixel, wmImgAttrs);
                        wmImgAttrs.Dispose();
                    }
                    imageGraphics.Flush();
                    imageGraphics.Dispose();
                    waterMarkImage.Dispose();
                    return ImageToWatermark;
                }
            }
        }
    }

    /// <summary>
    /// Draws bm rotated by angle onto result, which already holds the background, and returns
    /// result. The rotation turns about the centre of the rotated bounding box, computed as in
    /// StitchImages. The image is offset by half the margins x and y.
    /// </summary>
    private  Bitmap RotateBitmap( Bitmap bm, float angle, Bitmap result, int x, int y)
    {

        using (Matrix m = new Matrix())
        {
            // Create the real rotation matrix
            m.Rotate(angle);

            // Calculate the needed bounds for the new picture
            PointF[] points = new PointF[]
            {
                            new PointF(0, 0),
                            new PointF(bm.Width, 0),
                            new PointF(bm.Width, bm.Height),
                            new PointF(0, bm.Height),
            };

            m.TransformPoints(points);
            float xmin;
            float xmax;
            float ymin;
            float ymax;

            GetPointBounds(points, out xmin, out xmax, out ymin, out ymax);

            int w = (int)Math.Round(xmax - xmin);
            int h = (int)Math.Round(ymax - ymin);

            using (Matrix m2 = new Matrix())
            {
                // Rotate about the specified point
                m2.RotateAt(angle, new PointF(w / 2f, h / 2f));
                
                // Create the Graphics instance
                using (Graphics graph = Graphics.FromImage(result))
                {

                    graph.InterpolationMode = InterpolationMode.High;

                    // Set the Matrix
                    graph.Transform = m2;

                    // Draw the image onto the new bitmap.
                    graph.DrawImage(bm, x / 2, y / 2);
                    graph.Flush();
                    graph.Dispose();
                }
                // Return the result
                m2.Dispose();
                m.Dispose();
                return result;
            }
        }
    }


    /// <summary>
    /// Axis-aligned bounds of the points; it needs at least one point, since it starts from
    /// points[0].
    /// </summary>
    private void GetPointBounds(System.Drawing.PointF[] points, out float xmin, out float xmax, out float ymin, out float ymax)
    {
        xmin = points[0].X;
        xmax = xmin;
        ymin = points[0].Y;
        ymax = ymin;

        foreach (PointF pf in points)
        {
            if (xmin > pf.X)
                xmin = pf.X;

            if (xmax < pf.X)
                xmax = pf.X;

            if (ymin > pf.Y)
                ymin = pf.Y;

            if (ymax < pf.Y)
                ymax = pf.Y;
        }
    }

    /// <summary>
    /// Writes next to the image by replacing every ".bmp" in the path with ".json"; an existing
    /// file is overwritten.
    /// </summary>
    public void saveAnnotations(string bitmapName, string ParamRotation, int Width, int Height)
    {
        using (System.IO.StreamWriter file = System.IO.File.CreateText(bitmapName.Replace(".bmp", ".json")))
        {
            file.WriteLine(this.getAnnotations(ParamRotation, Width, Height));
        }
    }

    /// <summary>
    /// Builds JSON by hand, writing every number and boolean as a quoted string. For a null string,
    /// Escape returns null, which string.Format writes as empty, giving "". Each segment entry
    /// holds its rectangle, price sum, OCR and printed text, and a ContentEntries array of product
    /// lines, child subtypes and selected candidates.
    /// </summary>
    public string getAnnotations(string ParamRotation, int Width, int Height)
    {
        StringBuilder ret = new StringBuilder();
        string templateSettings = string.Format("\"TemplateName\" :\"{0}\", \"CopiesCount\":\"{1}\", \"Noise\":\"{2}\", \"RotationMin\":\"{3}\", \"RotationMax\":\"{4}\", \"ActualRotation\":\"{5}\", \"Width\":\"{6}\", \"Height\":\"{7}\", \"Bacground Hex Code\":\"{8}\"", Escape(this.TemplateName), this.CopiesCount, this.Noise, this.RotationMin, this.RotationMax, ParamRotation, Width, Height, Escape(this.BackgroundHex));
        ret.Append("{").Append(templateSettings).Append(", \"Segments\": [");


        StringBuilder Segment = new StringBuilder();
        for (int i = 0; i < this.TemplateSegments.Count; i++)
        {
            Segment.Append("{");

            //Segment coordinates
            StringBuilder areaData = new StringBuilder();
            areaData.Append("{");
            areaData.Append(string.Format("\"X\":\"{0}\",\"Y\":\"{1}\",\"Width\":\"{2}\",\"Height\":\"{3}\"", this.TemplateSegments[i].RegionRect.X, this.TemplateSegments[i].RegionRect.Y, this.TemplateSegments[i].RegionRect.Width, this.TemplateSegments[i].RegionRect.Height));
            areaData.Append("}");

            string sum = "0";
            // Segments without random prices report "0".
            if (this.TemplateSegments[i].RandomPrice != null)
            {
                sum = this.TemplateSegments[i].RandomPrice.Sum().ToString();
            }

            StringBuilder ChildSegment = new StringBuilder();
            ChildSegment.Append("{\"ContentEntries\":[");

            if (!string.IsNullOrEmpty(this.TemplateSegments[i].productSet))
            {
                // Each line of productSet becomes one entry: a line of exactly two tab-separated
                // fields gives Product and Price, and any other line gives an empty object.
                string[] lines = TemplateSegments[i].productSet.Split('\n');

                for (int j = 0; j < lines.Count(); j++)
                {
                     ChildSegment.Append("{");
                    string[] tabs = lines[j].Split('\t');

                    if (tabs.Count() == 2)
                    {
                        ChildSegment.Append(string.Format("\"Product\":\"{0}\",\"Price\":\"{1}\"", Escape(tabs[0]), tabs[1]));
                    }
                    ChildSegment.Append("},");
                }
            }

            // Each child adds one object with its subtype and OCR text, then one object per
            // selected candidate index, looked up in its Candidates.
            for (int j = 0; j < this.TemplateSegments[i].ChildSegments.Count; j++)
            {
                ChildSegment.Append("{\"Subtype\":").Append(string.Format("\"{0}\"", Escape(this.TemplateSegments[i].ChildSegments[j].SubType)));
                ChildSegment.Append(",\"Child BaseText\":").Append(string.Format("\"{0}\"", Escape(this.TemplateSegments[i].ChildSegments[j].BaseImageText))).Append("},");

                //Candidate data
                for (int k = 0; k < this.TemplateSegments[i].ChildSegments[j].selectedElementIndexes.Count; k++)
                {
                    ChildSegment.Append("{\"Candidate\":").Append(string.Format("\"{0}\"", Escape(this.TemplateSegments[i].ChildSegments[j].Candidates.ElementAt(this.TemplateSegments[i].ChildSegments[j].selectedElementIndexes[k])))).Append("}");

                    //dont add comma after last
                    if (k != this.TemplateSegments[i].ChildSegments[j].selectedElementIndexes.Count - 1)
                    {
                        ChildSegment.Append(',');
                    }
                    else
                    {
                        //dont add commma after last
                        if (j != this.TemplateSegments[i].ChildSegments.Count - 1)
                        {
                            ChildSegment.Append(',');
                        }
                    }
                }             
            }
            // Removes the comma left by product lines or by a child with no selected candidates;
            // an empty array ends in '[' and is left as it is.
            if (ChildSegment[ChildSegment.Length - 1] == ',') ChildSegment.Length--; //no comma after the last entry
            ChildSegment.Append("]");
                ChildSegment.Append("}");

            //Segment(child) data
            string ocrTextOriginal = "";
            string ocrTextGenerated = "";

            if (this.TemplateSegments[i].BaseImageText != null)
            {
                // Newlines become spaces so the text stays on one line of the entry.
                ocrTextOriginal = this.TemplateSegments[i].BaseImageText.Replace('\n', ' ');
            }
            if (this.TemplateSegments[i].GeneratedText != null)
            {
                ocrTextGenerated = this.TemplateSegments[i].GeneratedText.Replace('\n', ' ');
            }


            string selectedElements = string.Format("\"StaticSegment\":\"{0}\", \"Type\":\"{1}\",\"SubType\":\"{2}\", \"CandidateRangeMin\":\"{3}\", \"CandidateRangeMax\":\"{4}\",\"Segment Sum\":\"{5}\",\"Area Data\":{6},\"Segment OCR text\":\"{7}\",\"Printed Text\":\"{8}\",\"GeneratedPart\":{9}", this.TemplateSegments[i].StaticSegment, this.TemplateSegments[i].Type, Escape(this.TemplateSegments[i].SubType), this.TemplateSegments[i].CandidateRangeMin, this.TemplateSegments[i].CandidateRangeMax, sum, areaData, Escape(ocrTextOriginal.Replace('\n', ' ')), Escape(ocrTextGenerated.Replace('\n', ' ')), ChildSegment);
            Segment.Append(selectedElements).Append("}");

            //add commma all except the last
            if (i != this.TemplateSegments.Count - 1) Segment.Append(',');
        }

        ret.Append(Segment); //Segments
        ret.Append("]}");

        return ret.ToString();
    }

    //The text as it stands inside a JSON string
    private static string Escape(string text)
    {
        return text == null ? null : text.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\t", "\\t").Replace("\r", "\\r").Replace("\n", "\\n");
    }

}
}
