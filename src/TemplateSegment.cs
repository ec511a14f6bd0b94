/*
 * Holds one region of a template image, reads its text with OCR and rebuilds that text from random
 * candidate entries loaded from an Access database, then renders the result as a bitmap. OCR first
 * sets BaseImageText, and queryBuilder fills Candidates. A parent segment then runs
 * ProcessStaticSegment or ProcessNonStaticParentWithChild, which rewrite GeneratedText once per
 * child and call TextToBitmap to produce postProcessed. GeneratedText builds up across children,
 * and RandomPrice collects content prices that a GRAND_TOTAL child sums, so content children must
 * come before it in ChildSegments for their prices to count. Clear resets the per-run state before
 * another generation.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Tesseract;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Data.OleDb;
using System.Diagnostics;
using IronOcr;
using WindowsFormsApp1.Properties;

namespace WindowsFormsApp1 {
    /// <summary>
    /// TextToBitmap relies on the Form base class for CreateGraphics when it measures text.
    /// </summary>
    public class TemplateSegment: Form {
        /// <summary>
        /// Sub-regions whose OCR text is expected inside this segment's text; the parent processes
        /// them in list order.
        /// </summary>
        public List<TemplateSegment> ChildSegments;
        public bool StaticSegment { get; set; }
        public List<string> Candidates { get; set; }
        /// <summary>
        /// With CandidateRangeMax, an inclusive bound on how many product lines a content child
        /// gets; for example, 2 and 4 yield 2, 3 or 4 lines.
        /// </summary>
        public int CandidateRangeMin { get; set; }
        public int CandidateRangeMax { get; set; }
        public SegmentType Type { get; set; }
        public string SubType { get; set; }
        public Rectangle RegionRect { get; set; }
        public Bitmap BaseImage { get; set; }
        public string BaseImageText { get; set; }
        public string GeneratedText { get; set; }
        /// <summary>
        /// Rendered output, replaced and disposed by TextToBitmap on each render.
        /// </summary>
        public Bitmap postProcessed { get; set; }
        /// <summary>
        /// Prices produced by content children; null means none have been generated in this run.
        /// </summary>
        public List<double> RandomPrice { get; set; }
        public string productSet { get; set; }
        /// <summary>
        /// Indexes into Candidates picked during generation; the list grows with each pick until
        /// Clear empties it.
        /// </summary>
        public List<int> selectedElementIndexes { get; set; }

        public TemplateSegment(Rectangle region, Bitmap baseImage, SegmentType segmentType) {
            RegionRect = region;
            BaseImage = baseImage;
            Type = segmentType;
            Candidates = new List<String> ();
            ChildSegments = new List<TemplateSegment>();
            selectedElementIndexes = new List<int>();
        }

        public TemplateSegment(Rectangle region, Bitmap baseImage, SegmentType segmentType, String subType) {
            RegionRect = region;
            BaseImage = baseImage;
            Type = segmentType;
            SubType = subType;
            Candidates = new List<String> ();
            ChildSegments = new List<TemplateSegment> ();
            selectedElementIndexes = new List<int>();
        }

        //Template Configuration Methods
        public void getSegmentTextWithIron() {
                AutoOcr ocr = new AutoOcr ();
                BaseImageText = ocr.Read (BaseImage).ToString ();

        }

        public void GetSegmentTextWithTesseract() {
            try {
                // The engine is created and disposed on each call, and trailing newlines are
                // trimmed so later Replace calls match text taken from the parent.
                using (var tesseractEngine = new TesseractEngine("tessdata", "eng", EngineMode.Default)) {
                    using (var page = tesseractEngine.Process(BaseImage)) {                                    
                        BaseImageText = page.GetText ().TrimEnd ('\n');
                        
                    }
                }
            }
            catch (Exception ex) {
                // On failure BaseImageText keeps its previous value.
                MessageBox.Show ("Tesseract encoutered an error: " + ex.Message, "ERROR");
            }
        }
            

        public void queryBuilder(String type, String subtype) {

            // The type becomes a bracketed table name with ']' removed so it cannot end the
            // identifier early, and a null type gives an empty name; the subtype goes in as the
            // positional parameter.
            string query = String.Format(@"SELECT [{0}].ENTRY FROM [{0}] , SUBTYPES  WHERE [{0}].ENTRY_SUBTYPE = SUBTYPES.ID AND SUBTYPES.SUBTYPE_NAME = ?;", (type ?? "").Replace("]", ""));


            // Rows are appended to Candidates, so calling this twice duplicates the entries.
            DbProcess(query, subtype);

        }

        void DbProcess(string StrCmd, string subtype) {

            OleDbConnection myaccesscon = new OleDbConnection ("Provider=Microsoft.JET.OLEDB.4.0;data source=master.mdb");
            myaccesscon.Open ();

            OleDbCommand command = new OleDbCommand(StrCmd, myaccesscon);
            // OleDb binds parameters by position, so only their order matters and not the "?"
            // name.
            command.Parameters.AddWithValue("?", subtype ?? "");

            OleDbDataReader reader = command.ExecuteReader();
            while (reader.Read()){
				Candidates.Add (reader[0].ToString());
            }

				reader.Close ();

            myaccesscon.Close();
        }

        public void ProcessStaticSegment(int desiredWidth) {

            // A static segment reproduces its OCR text unchanged.
            if (StaticSegment == true) {
                GeneratedText = BaseImageText;
                TextToBitmap (desiredWidth);
            }

        }

		public void ProcessNonStaticParentWithChild(int desiredWidth) {

			if (StaticSegment == false) {

				foreach (TemplateSegment child in ChildSegments) {

					switch (child.SubType) {

					case "GOODS":
						
						processContentSegments(child);
						break;

					case "SERVICES":

						processContentSegments(child);
						break;

					case "GRAND_TOTAL":

						// If content children already produced prices, the total is their sum;
						// otherwise one random integer from 1 to 9998 is used instead.
						if (RandomPrice != null) {
                                updateGrandTotal(RandomPrice.Sum(), child);
                                break;
						}

						System.Random rnd = new System.Random ();
						RandomPrice = new List<double> ();
						RandomPrice.Add (rnd.Next (1, 9999));

                        updateGrandTotal(RandomPrice.Sum(), child);
						break;

					case "LOGO":

						postProcessed = new Bitmap(BaseImage); // TextToBitmap disposes postProcessed, and BaseImage stays in use
						break;

					default:

						// A child is skipped when it is static or when its text, with newlines
						// removed, does not appear in the parent's text.
						if (BaseImageText.Replace ("\n", "").Contains (child.BaseImageText.Replace ("\n", "")) == false || child.StaticSegment) {
							break;
						}

                        // Edits go onto GeneratedText when it exists, so replacements from earlier
                        // children are kept.
                        if (GeneratedText != null) {
                            replaceTextWithCandidates(child, GeneratedText);
                            break;
						}

						replaceTextWithCandidates (child, BaseImageText);
						break;
					}
				}

				// Rendering happens once, after every child has edited the text.
				TextToBitmap (desiredWidth);
			}
		}


		void replaceTextWithCandidates(TemplateSegment child, string source) {

			// Candidates must not be empty: with none, Next(0,0) returns 0 and ElementAt(0)
			// throws.
			var candidatesCount = child.Candidates.Count ();
			var rnd = new System.Random ();
            var index = rnd.Next(0, candidatesCount);
            child.selectedElementIndexes.Add(index);

           // Replace swaps every occurrence of the child's text, not only the first.
           GeneratedText = source.Replace(child.BaseImageText.Trim('\n'), child.Candidates.ElementAt(index));

		}

		public void processContentSegments(TemplateSegment child) {

            // Children that are not CONTENT are ignored.
            if (child.Type.Equals(SegmentType.CONTENT)) {

					System.Random rnd = new System.Random ();

					int productCount = rnd.Next (child.CandidateRangeMin, child.CandidateRangeMax + 1);
					productSet = "";
					double randomPrice = 0.0;
					List<double> newPrices = new List<double> ();

					for (var product = 0; product < productCount; product++) {
						int index = rnd.Next (0, child.Candidates.Count ());
                        child.selectedElementIndexes.Add(index);
						// The integer part is 0 to 998 and NextDouble adds a value in [0,1); for
						// example, 412 + 0.3761 prints as "412.38", but RandomPrice keeps the
						// unrounded value.
						randomPrice = rnd.Next(0, 999) + rnd.NextDouble();

						productSet = productSet + child.Candidates.ElementAt (index) + "\t" + String.Format ("{0:0.00}", randomPrice) + "\n";
						newPrices.Add (randomPrice);

					}

					// Appending lets both GOODS and SERVICES children add to the grand total.
					if (RandomPrice == null) {
						RandomPrice = newPrices;
					} else {
						RandomPrice.AddRange (newPrices);
					}


					if (GeneratedText != null) {

						// The child's whole OCR block is replaced by the generated lines, each
						// "entry\tprice\n".
						GeneratedText = GeneratedText.Replace (child.BaseImageText.Trim('\n'), productSet);

					} else {
						GeneratedText = BaseImageText.Replace (child.BaseImageText.Trim('\n'), productSet);
					}
					rnd = null;

				}

        }


        void TextToBitmap(int desiredWidth) {

			Graphics g = this.CreateGraphics ();

			RectangleF rect = new RectangleF (0, 0, desiredWidth, 0);

			StringFormatFlags formatFlags = StringFormatFlags.FitBlackBox;


			Font textFont = new Font ("Times New Roman", 42);

			// A zero height lets MeasureString compute how tall the text is when wrapped at
			// desiredWidth.
			SizeF layoutSize = new SizeF (desiredWidth, 0);//The height is 0 because we want to calculate it
			SizeF StringSize = new SizeF ();

			using (g) {

				g.DrawString (GeneratedText, textFont, Brushes.Black, rect);

				StringFormat stringFormat = new StringFormat (formatFlags) { FormatFlags = formatFlags };

				// One tab stop sits six '0' widths before the right edge, so prices after a tab
				// line up in a right-hand column; for example, width 800 and a 20-pixel zero gives
				// a stop at 680.
				float tabWidth = desiredWidth - g.MeasureString ("0", textFont).Width * 6;  // Get tabWidth
				float[] newTabSize = new float[1] { tabWidth };
				stringFormat.SetTabStops (0, newTabSize);

				StringSize = g.MeasureString (GeneratedText + "\n", textFont, layoutSize, stringFormat);
				stringFormat.Dispose ();
				g.Dispose ();
			}

			// An empty text measures to height 0, so the original image height is used and the
			// Bitmap always gets a positive height.
			int imageHeight = Convert.ToInt32 (StringSize.Height);
			if (imageHeight.Equals (0)) {
				imageHeight = BaseImage.Height;
			}

			Bitmap bitmap = new Bitmap (desiredWidth, imageHeight);

			using (Graphics graphics = Graphics.FromImage (bitmap)) {

				StringFormat stringFormat = new StringFormat (formatFlags);

				float tabWidth = desiredWidth - graphics.MeasureString ("0", textFont).Width * 6;  // Get tabWidth
				float[] newTabSize = new float[1] { tabWidth };
				stringFormat.SetTabStops (0, newTabSize);


				graphics.FillRectangle (Brushes.White, graphics.ClipBounds);

				if (Type.Equals (SegmentType.HEADER) || Type.Equals (SegmentType.FOOTER)) {

					stringFormat.Alignment = StringAlignment.Center;

				} else {
					
					stringFormat.Alignment = StringAlignment.Near;
					
				}

				// Content text uses LineLimit and word trimming in place of FitBlackBox.
				if (Type.Equals (SegmentType.CONTENT)) {
					stringFormat.FormatFlags = StringFormatFlags.LineLimit;
					stringFormat.Trimming = StringTrimming.Word;
				}


				graphics.FillRectangle (Brushes.White, rect);

				if (GeneratedText != null) {
					// The trailing newline matches the measured string, so the bitmap height fits
					// the drawn text.
					graphics.DrawString (GeneratedText + "\n", textFont, Brushes.Black, rect, stringFormat);
				} else {
					graphics.DrawString (BaseImageText + "\n", textFont, Brushes.Black, rect, stringFormat);
				}


                if (this.postProcessed != null){
					postProcessed.Dispose ();
				}

				// A copy is stored because the local bitmap is disposed once drawing ends.
				postProcessed = new Bitmap (bitmap);
                
                graphics.Flush ();
				stringFormat.Dispose ();
				textFont.Dispose ();
				graphics.Dispose ();
			}
			bitmap.Dispose ();
		}

        /// <summary>
        /// Scans word pairs of the child's text for a word with a letter followed by a
        /// comma-bearing amount. For "Total 12,50", the text "12,50" becomes a tab plus the
        /// formatted total, such as "\t1234.56".
        /// </summary>
        public void updateGrandTotal(double grandTotal, TemplateSegment child) {

            bool valueNotInserted = true;

            foreach (var words in nGram(child.BaseImageText, 2)) {

                var elements = words.Split(' ');
                Regex letterRegex = new Regex(@"\p{L}");
                Regex amountRegex = new Regex(@"[1-9]*\.?[0-9]*,[0-9]*");

                Match amountMatch = amountRegex.Match(elements[1]);
                Match letterMatch = letterRegex.Match(elements[0]);

                if (amountMatch.Success == false || letterMatch.Success == false) {
                    continue;
                }

                if (GeneratedText != null) {
                    GeneratedText = GeneratedText.Replace(elements[1], "\t" + String.Format("{0:0.00}", grandTotal));

                    valueNotInserted = false;
                    break;
                }

                GeneratedText = BaseImageText.Replace(elements[1], "\t" + String.Format("{0:0.00}", grandTotal));
                valueNotInserted = false;
                break;

            }

            // The total is recorded as a candidate along with its index; Clear removes it again
            // for GRAND_TOTAL segments.
            child.Candidates.Add(grandTotal.ToString());
            child.selectedElementIndexes.Add(child.Candidates.Count - 1);

            // If no label-and-amount pair was found, the child's whole text is replaced instead;
            // when GeneratedText exists but lacks that text, nothing changes.
            if (valueNotInserted == true) {
                if (GeneratedText != null) {
                    if (GeneratedText.Contains(child.BaseImageText.Trim('\n')) == true) {
                        GeneratedText = GeneratedText.Replace(child.BaseImageText.Trim('\n'), "\t" + String.Format("{0:0.00}", grandTotal));
                        return;
                    }
                } else {
                    GeneratedText = BaseImageText.Replace(child.BaseImageText.Trim('\n'), "\t" + String.Format("{0:0.00}", grandTotal));
                }
            }

        }

        /// <summary>
        /// Yields sliding windows of nGramSize words joined by single spaces. A word is a run of
        /// letters or digits and may include a non-space separator or punctuation mark set between
        /// two of them. For "Total due 12,50" with size 2, the results are "Total due" and then
        /// "due 12,50".
        /// </summary>
        public IEnumerable<string> nGram(string text, byte nGramSize) {

			StringBuilder nGram = new StringBuilder ();
			Queue<int> wordLengths = new Queue<int> ();
			int wordCount = 0;
			int lastWordLen = 0;

			// The first character is handled here because the loop needs a previous character.
			if (text != "" && Char.IsLetterOrDigit (text [0])) {

				nGram.Append (text [0]);
				lastWordLen++;
			}

			for (int i = 1; i < text.Length; i++) { // text [0] is taken above

				char prev;

				if (i == 0) {

					prev = '\0';

				} else {

					prev = text [i - 1];
				}

				// '\0' past the end means a trailing punctuation mark is never treated as inside a
				// word.
				char next = i + 1 < text.Length ? text [i + 1] : '\0';


				if (Char.IsLetterOrDigit (text [i]) || text [i] != ' ' && (Char.IsSeparator (text [i]) || Char.IsPunctuation (text [i])) && Char.IsLetterOrDigit (prev) && Char.IsLetterOrDigit (next)) {

					nGram.Append (text [i]);
					lastWordLen++;

				} else if (lastWordLen > 0) {

					wordLengths.Enqueue (lastWordLen);
					lastWordLen = 0;
					wordCount++;

					if (wordCount >= nGramSize) {

						yield return nGram.ToString ();

						// Removes the oldest word plus its following space, so the window slides
						// by one word.
						nGram.Remove (0, wordLengths.Dequeue () + 1);
						wordCount--;
					}

					nGram.Append (" ");
				}
			}

			// Yields the last window when the text ends inside a word; a trailing space would
			// already have yielded it in the loop.
			if (lastWordLen > 0 && wordCount + 1 >= nGramSize) {

				yield return nGram.ToString (); // the n-gram that ends with the text's last word
			}
        }

		public void Clear(){

            // Only GRAND_TOTAL candidates are cleared, because updateGrandTotal adds them during a
            // run; database-loaded candidates stay.
            if (Candidates != null && SubType == "GRAND_TOTAL") {
                Candidates.Clear();
            }

            if (RandomPrice != null){
				RandomPrice = null;
			}

            if (selectedElementIndexes != null) {
                selectedElementIndexes.Clear();
            }

            if (GeneratedText != null) {
                GeneratedText = null;
            }
        }
	}
}
