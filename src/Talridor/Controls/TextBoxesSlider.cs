/*
 * Shows a column of unit-conversion rows, one TextBoxConv per measure of a category, inside a
 * window between an upper and a lower slider button. It converts a number typed into the selected
 * row into every other row. The rows sit on pnlButtons, which scrolls by moving its Y between
 * pnlUp and pnlDown. newPanelButtonPostion mirrors that Y so SetVisibleTextboxes can tell which
 * rows lie in the window. LoadTextBoxes must run after InitPanelButtonsSize and marks row 0 as
 * selected. Clicking a row records its child index and Y, which ConvertValues, RecalculateValues
 * and GoToCurrentMeasure then use.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ConvertorClasses;
using System.Collections;
using System.IO;
using System.Globalization;

namespace Talridor.Controls
{
    /// <summary>
    /// Scrollable column of conversion textboxes with up and down slider buttons.
    /// </summary>
    public class TextBoxesSlider : Control
    {

        /// <summary>
        /// Background for OnPaintBackground; ReDraw builds it from a copy of background, and while
        /// it is null the base class paints instead.
        /// </summary>
        private Image drawImage = null;
        /// <summary>
        /// int varibales with deafult sizes
        /// </summary>
        private int unitHeightSize = 32;
        /// <summary>
        /// Number of rows; InitPanelButtonsSize and LoadTextBoxes replace it with the measure count
        /// of the category shown.
        /// </summary>
        private int unitCount = 3;

        /// <summary>
        /// Hashtable variable for textbox position
        /// </summary>
        private Hashtable htTextboxesPosition;

        /// <summary>
        /// Pixels pnlButtons moves per animation frame when scrolled; the scroll loops stop only on
        /// the exact target, so unitHeightSize must be a whole multiple of it (32 / 8 = 4 frames).
        /// </summary>
        private int step = 8;
        /// <summary>
        /// Number of row slots between pnlUp and pnlDown; it fixes the control's height and the Y
        /// of pnlDown.
        /// </summary>
        private int visibleUnitsCount = 5;
        /// <summary>
        /// Child index in pnlButtons of the selected row, which is also its key in
        /// htTextboxesPosition.
        /// </summary>
        private int clickedTxtBoxIndex = 0;
        /// <summary>
        /// Y of pnlButtons in this control's coordinates; 13 is the height of pnlUp, i.e. the
        /// unscrolled position. The scroll handlers set it to the target before animating.
        /// </summary>
        private int newPanelButtonPostion = 13;
        /// <summary>
        /// Y of the selected row inside pnlButtons, e.g. 64 for the third row at height 32;
        /// GoToCurrentMeasure scrolls by it.
        /// </summary>
        private int currentMeasureHeight = 0;

        private Image background = null;

        /// <summary>
        /// pnlUp and pnlDown each hold one slider button and bound the visible window; pnlButtons
        /// holds every row and is moved between them to scroll.
        /// </summary>
        private Panel pnlUp = new Panel();
        private Panel pnlDown = new Panel();
        private Panel pnlButtons = new Panel();

        /// <summary>
        /// Slider buttons
        /// </summary>
        private SliderToggleButton btnUp = null;
        private SliderToggleButton btnDown = null;

        private Stream stream;
        /// <summary>
        /// Background and Background2 handed to every row LoadTextBoxes creates.
        /// </summary>
        private Image image = null;
        private Image image2 = null;

        /// <summary>
        /// Set when a different row is clicked, so the next ConvertValues first resets every row to
        /// "0" and starts a fresh number.
        /// </summary>
        private bool isAnotherTXTBoxClicked = false;
        
        /// <summary>
        /// Largest number of decimals SetAccuracy allows in the converted values.
        /// </summary>
        public int Accuracy = 2;

        public TextBoxesSlider(Assembly assembly)
        {
            // set this panel's location
            Location = new Point(0, 0);

            //initialize textboxes background images
            stream = assembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.txtBoxConv.gif");
            image = new Bitmap(stream);
            stream = assembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.txtBoxConvOrange.gif");
            image2 = new Bitmap(stream);
            

            // Must come after the two images are loaded, because LoadTextBoxes, called at its end,
            // gives them to each new row.
            InitializeUserControlPanel(assembly);
        }

        #region Properties

        /// <summary>
        /// Gets or sets the height of the unit.
        /// </summary>
        /// <value>The height of the unit size.</value>
        public int UnitHeightSize
        {
            get { return unitHeightSize; }
            set
            {
                // Only stores the value: panels and rows already laid out keep their sizes, and
                // the new height reaches only later layout and scroll calls.
                if (value != unitHeightSize)
                {
                    unitHeightSize = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the unit count.
        /// </summary>
        /// <value>The unit count.</value>
        public int UnitCount
        {
            get { return unitCount; }
            set
            {
                // InitPanelButtonsSize and LoadTextBoxes overwrite this, so a value set here lasts
                // only until the next of those calls.
                if (value != unitCount)
                {
                    unitCount = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the step.
        /// </summary>
        /// <value>The step.</value>
        public int Step
        {
            get { return step; }
            set
            {
                if (value != step)
                {
                    step = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the visible units count.
        /// </summary>
        /// <value>The visible units count.</value>
        public int VisibleUnitsCount
        {
            get { return visibleUnitsCount; }
            set
            {
                // Only stores the value; the window height and pnlDown's position were fixed at
                // construction from the old count.
                if (value != visibleUnitsCount)
                {
                    visibleUnitsCount = value;
                }
            }
        }

        #endregion
        
        /// <summary>
        /// Rebuilds drawImage and requests a repaint so OnPaintBackground shows it.
        /// </summary>
        public void ReDraw()
        {
            // With no background image drawImage stays null and the default background shows.
            drawImage = background == null ? null : InitPicture(CopyBitmap(background));
            Invalidate();
        }
        /// <summary>
        /// Opens and at once disposes a Graphics on img, returning img unchanged; null passes
        /// through as null.
        /// </summary>
        private Image InitPicture(Image img)
        {
            if (img == null)
            {
                return null;
            }
            Graphics gr = Graphics.FromImage(img);
            gr.Dispose();
            return img;
        }
        /// <summary>
        /// Returns a new bitmap with the source's pixels, so drawImage does not share the
        /// background image.
        /// </summary>
        protected Bitmap CopyBitmap(Image source)
        {
            return new Bitmap(source);
        }

        private void InitializeUserControlPanel(Assembly assembly)
        {
            // pnlUp keeps the default location (0,0), so its bottom, 13, is the top of the row
            // window.
            pnlUp.Size = new Size(156, 13);            // set this panel's size

            btnUp = new SliderToggleButton();
            //initialize up buton
            Stream fs1;
            fs1 = assembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnUpWide.gif");
            btnUp.BackImage = new Bitmap(fs1);

            fs1 = assembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnUpWide_clicked.gif");
            btnUp.ClickedImage = new Bitmap(fs1);
            btnUp.Pressed = false;
            // pnlButtons still has its default location here, so X is 0.
            btnUp.Location = new Point(pnlButtons.Location.X, 0);


            btnUp.Size = new Size(156, 13);
            btnUp.MouseUp += new MouseEventHandler(btnUp_MouseUp);


            //rectangles initialization
            btnUp.UnitRectangleWidth = 3;
            // MaxVisibleUnitCount is the number of rows that can scroll out of the window. With
            // the default 3 rows and 5 slots the difference is negative, and the clamp below keeps
            // the visible count from dropping under 0.
            btnUp.MaxVisibleUnitCount = unitCount - visibleUnitsCount;
            btnUp.VisibleUnitCount = (unitCount - visibleUnitsCount) ;
            if (btnUp.VisibleUnitCount < 0)
            {
                btnUp.VisibleUnitCount = 0;
            }

            // Two coordinate sets handed to the button, one for its released state and one,
            // shifted 4 px right and 2 px down, for its pressed state.
            Coordinates onMouseUp = new Coordinates();
            onMouseUp.x1 = 27;
            onMouseUp.x2 = 147;
            onMouseUp.y1 = 2;
            onMouseUp.y2 = 8;
            onMouseUp.isButtonDown = false;
            btnUp.CoordsOnMouseUp = onMouseUp;

            Coordinates onMouseDown = new Coordinates();
            onMouseDown.x1 = 31;
            onMouseDown.x2 = 151;
            onMouseDown.y1 = 4;
            onMouseDown.y2 = 10;
            onMouseDown.isButtonDown = true;
            btnUp.CoordsOnMouseDown = onMouseDown;
            
            pnlUp.Controls.Add(btnUp);
            btnUp.Show();

            pnlDown.Size = new Size(156, 13);            // set this panel's size
            // pnlDown sits directly under the window: with the defaults 13 + 32 * 5 = 173.
            pnlDown.Location = new Point(0, (pnlUp.Size.Height + unitHeightSize * visibleUnitsCount));

            btnDown = new SliderToggleButton();
            //initialize down buton
            fs1 = assembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnDownWide.gif");
            btnDown.BackImage = new Bitmap(fs1);

            fs1 = assembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnDownWide_clicked.gif");
            btnDown.ClickedImage = new Bitmap(fs1);
            btnDown.Pressed = false;
            btnDown.Location = new Point(pnlButtons.Location.X, 0);


            btnDown.Size = new Size(156, 13);
            btnDown.MouseUp += new MouseEventHandler(btnDown_MouseUp);


            //rectangles initialization
            btnDown.UnitRectangleWidth = 3;
            btnDown.VisibleUnitCount = (unitCount - visibleUnitsCount);
            btnDown.VisibleUnitCount = 0;

            onMouseUp = new Coordinates();
            onMouseUp.x1 = 27;
            onMouseUp.x2 = 147;
            onMouseUp.y1 = 2;
            onMouseUp.y2 = 8;
            onMouseUp.isButtonDown = false;
            btnDown.CoordsOnMouseUp = onMouseUp;

            onMouseDown = new Coordinates();
            onMouseDown.x1 = 31;
            onMouseDown.x2 = 151;
            onMouseDown.y1 = 4;
            onMouseDown.y2 = 10;
            onMouseDown.isButtonDown = true;
            btnDown.CoordsOnMouseDown = onMouseDown;
            
            pnlDown.Controls.Add(btnDown);
            btnDown.Show();

            pnlDown.Controls.Add(btnDown);
            btnDown.Show();
            
            Controls.Add(pnlUp);
            Controls.Add(pnlDown);
            pnlUp.Show();
            pnlDown.Show();
            // Height is both button panels plus the window, 13 + 13 + 160 = 186 with the defaults.
            Size = new Size(156, (pnlUp.Size.Height + pnlDown.Size.Height + unitHeightSize * visibleUnitsCount));
            // Starts on category 2. InitPanelButtonsSize must run first, since new rows take their
            // width from pnlButtons.
            InitPanelButtonsSize(((ICategory)Categories.HTCategories[2]).Measures.Length);
            LoadTextBoxes(assembly, ((ICategory)Categories.HTCategories[2]).Measures.Length, 2);
        }
        /// <summary>
        /// Resets both slider counters to the unscrolled state: none hidden above, all extra rows
        /// hidden below. With 8 rows and 5 slots btnUp shows 0 of 3 and btnDown 3 of 3. It reads
        /// unitCount, so it belongs after InitPanelButtonsSize or LoadTextBoxes.
        /// </summary>
        public void SetSliderButtonsNewValues(int count)
        {
            btnUp.VisibleUnitCount = 0;
            btnUp.MaxVisibleUnitCount = (unitCount - visibleUnitsCount);
            btnUp.Invalidate();
            btnDown.VisibleUnitCount = btnUp.MaxVisibleUnitCount;
            btnDown.MaxVisibleUnitCount = btnUp.MaxVisibleUnitCount;
            btnDown.Invalidate();
        }

        /// <summary>
        /// Sets the row count and sizes pnlButtons to hold every row (8 rows of 32 give 256 px),
        /// then returns it to its unscrolled place under pnlUp, with newPanelButtonPostion reset to
        /// the same Y, 13.
        /// </summary>
        public void InitPanelButtonsSize(int count)
        {
            unitCount = count;
            pnlButtons.Size = new Size(156, unitHeightSize * unitCount);
            pnlButtons.Location = new Point(pnlButtons.Location.X, (pnlUp.Location.Y + pnlUp.Size.Height));
            newPanelButtonPostion =  13;
            Controls.Add(pnlButtons);
        }
        /// <summary>
        /// Method for loading textboxes
        /// </summary>
        /// <param name="assembly"></param>
        /// <param name="count"></param>
        public void LoadTextBoxes(Assembly assembly, int count, int categoryID)
        {
            pnlButtons.BackColor = Color.Red;
            // initial left&top padding
            int lastHeight = 0;
            unitCount = count;
            // The index-to-row map is rebuilt from scratch; SetVisibleTextboxes looks up every
            // child index in it, so it must end up holding each row.
            htTextboxesPosition = new Hashtable();

            // Surplus rows are removed from the end, so the rows that stay keep child indices
            // 0..n-1 and their positions.
            int currentTxtBoxCount = ((ICategory)Categories.HTCategories[categoryID]).Measures.Length;
            int textBoxCount = pnlButtons.Controls.Count;
            //
            // Dispose of unneeded TextBoxes
            //
            for (int i = textBoxCount; i > currentTxtBoxCount; i--)
            {
                Control txtBox = pnlButtons.Controls[i - 1];
                pnlButtons.Controls.RemoveAt( i - 1);
                txtBox.Dispose();
            }
            currentTxtBoxCount = 0;

            //
            // Update dynamic TextBoxes
            //
            foreach (Control txtBox in pnlButtons.Controls)
            {
                 
                if (txtBox is TextBoxConv)
                {

                    ((TextBoxConv)txtBox).Measure = ((ICategory)Categories.HTCategories[categoryID]).Measures[currentTxtBoxCount];
                    htTextboxesPosition.Add(currentTxtBoxCount, txtBox);            //we have TextBox index and its position
                    currentTxtBoxCount++;
                    lastHeight += unitHeightSize;
                }
            }

            TextBoxConv txtBoxDynamic;
            //
            // Create dynamic TextBoxes if needed
            //

            for (int i = currentTxtBoxCount; i < unitCount; i++)
            {
                // New rows are stacked below the last one, each unitHeightSize high, and
                // subscribed to txtBox_Click once at creation; added in order, key i equals child
                // index i.
                txtBoxDynamic = new TextBoxConv();
                txtBoxDynamic.Width = pnlButtons.Size.Width;
                txtBoxDynamic.Height = unitHeightSize;
                txtBoxDynamic.Location = new Point(0, lastHeight);
                txtBoxDynamic.Background = image;
                txtBoxDynamic.Background2 = image2;
                txtBoxDynamic.BringToFront();

                txtBoxDynamic.Measure = ((ICategory)Categories.HTCategories[categoryID]).Measures[i];
                txtBoxDynamic.ReDraw();

                txtBoxDynamic.Click += new EventHandler(this.txtBox_Click);
                
                lastHeight += unitHeightSize;
                htTextboxesPosition.Add(i, txtBoxDynamic);            //we have TextBox index and its position
                pnlButtons.Controls.Add(txtBoxDynamic);
            }
            // The removal above may have dropped the old selected row, so it is cleared only if
            // its index still exists. Row 0 then becomes the selection, which needs at least one
            // measure in the category, else Controls[0] throws.
            if (clickedTxtBoxIndex < pnlButtons.Controls.Count)
            {
                ((TextBoxConv)pnlButtons.Controls[clickedTxtBoxIndex]).SetText("");
                ((TextBoxConv)pnlButtons.Controls[clickedTxtBoxIndex]).IsClicked = false;
                ((TextBoxConv)pnlButtons.Controls[clickedTxtBoxIndex]).ReDraw();
            }
            ((TextBoxConv)pnlButtons.Controls[0]).IsClicked = true;
            clickedTxtBoxIndex = 0 ;
            currentMeasureHeight = 0;
            ((TextBoxConv)pnlButtons.Controls[0]).ReDraw2();
            // Visibility is computed from newPanelButtonPostion as it stands.
            SetVisibleTextboxes();
        }

        /// <summary>
        /// Moves the selection to the clicked row: the loop releases the first row marked clicked
        /// and stops, since at most one is marked; the sender is then marked and drawn with
        /// ReDraw2.
        /// </summary>
        private void txtBox_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < pnlButtons.Controls.Count; i++)
            { 
                if (((TextBoxConv)pnlButtons.Controls[i]).IsClicked)
                {
                    ((TextBoxConv)pnlButtons.Controls[i]).IsClicked = false;
                    ((TextBoxConv)pnlButtons.Controls[i]).ReDraw();
                    break;
                }
            }
            // This child index is the key ConvertValues, RecalculateValues and ClearValues use for
            // the selected row.
            clickedTxtBoxIndex = pnlButtons.Controls.GetChildIndex((Control)sender);
            isAnotherTXTBoxClicked = true;

            ((TextBoxConv)sender).IsClicked = true;
            ((TextBoxConv)sender).ReDraw2();
            currentMeasureHeight = ((TextBoxConv)sender).Location.Y;
        }
        /// <summary>
        /// Method for converting values when new number is entered
        /// </summary>
        /// <param name="categoryID"></param>
        /// <param name="enteredValue"></param>
        public void ConvertValues(int categoryID, string enteredValue)
        {
            // After a new row was picked, every row is reset to "0" first, so typing starts a new
            // number in that row.
            if (this.isAnotherTXTBoxClicked)
            {
                this.ClearValues();
                this.isAnotherTXTBoxClicked = false;
            }
            // Input is taken only while the selected text is under 16 characters; otherwise the
            // call does nothing.
            if (((TextBoxConv)pnlButtons.Controls[clickedTxtBoxIndex]).Text.Length < 16)
            {
                // A second decimal separator is dropped, and one typed into an empty row becomes
                // "0" plus the separator.
                if (enteredValue == NumberFormatInfo.CurrentInfo.NumberDecimalSeparator.ToString() && ((TextBoxConv)pnlButtons.Controls[clickedTxtBoxIndex]).Text.IndexOf(NumberFormatInfo.CurrentInfo.NumberDecimalSeparator.ToString()) != -1)
                {
                    return;
                }
                if (enteredValue == NumberFormatInfo.CurrentInfo.NumberDecimalSeparator.ToString() && ((TextBoxConv)pnlButtons.Controls[clickedTxtBoxIndex]).Text.Length == 0)
                {
                    enteredValue = "0" + NumberFormatInfo.CurrentInfo.NumberDecimalSeparator.ToString();
                }
                // A lone "0" is replaced, not extended: "0" then "7" gives "7". Together with
                // ClearValues this also makes the first digit after switching rows replace the
                // zero.
                if (((TextBoxConv)pnlButtons.Controls[clickedTxtBoxIndex]).Text == "0")
                {
                    ((TextBoxConv)pnlButtons.Controls[clickedTxtBoxIndex]).Text = "";
                }
                ((TextBoxConv)pnlButtons.Controls[clickedTxtBoxIndex]).AddText(enteredValue);
                // A text starting with '.' gets a leading zero, e.g. ".5" becomes "0.5".
                if (((TextBoxConv)pnlButtons.Controls[clickedTxtBoxIndex]).Text.StartsWith("."))
                {
                    ((TextBoxConv)pnlButtons.Controls[clickedTxtBoxIndex]).SetText("0" + ((TextBoxConv)pnlButtons.Controls[clickedTxtBoxIndex]).Text);
                }
                ((TextBoxConv)pnlButtons.Controls[clickedTxtBoxIndex]).ReDraw2();
                // Parsed with the current culture, matching the separator checks above.
                double number = Convert.ToDouble(((TextBoxConv)pnlButtons.Controls[clickedTxtBoxIndex]).Text);
                // For any category other than 2, a zero leaves the other rows as they are.
                if (number == 0 && categoryID != 2)
                {
                    return;
                }
                double result = 0;
                Measure fromMeasure, toMeasure;
                // The loop casts each child to TextBoxConv, so pnlButtons must hold nothing else.
                // Every other row gets the number converted from the selected row's measure to its
                // own, formatted by SetAccuracy; only rows in the window are redrawn now, the rest
                // when SetVisibleTextboxes shows them.
                foreach (TextBoxConv txtBox in pnlButtons.Controls)
                {
                    if (!txtBox.IsClicked)
                    {
                        fromMeasure = ((TextBoxConv)pnlButtons.Controls[clickedTxtBoxIndex]).Measure;
                        toMeasure = txtBox.Measure;
                        result = ((ICategory)Categories.HTCategories[categoryID]).Convert(number, fromMeasure, toMeasure);
                        txtBox.SetText(result.ToString(SetAccuracy(result)));
                        if (txtBox.IsVisible)
                        {
                            if (!txtBox.IsClicked)
                            {
                                txtBox.ReDraw();
                            }
                            else
                            {
                                txtBox.ReDraw2();
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Method for recalculating values when textboxes changed locations
        /// </summary>
        /// <param name="categoryID"></param>
        public void RecalculateValues(int categoryID)
        {
            Measure fromMeasure, toMeasure;
            double result;
            // Rows reading exactly "0" are skipped, so after ClearValues nothing is recomputed; an
            // empty selected row is treated as "0".
            foreach (TextBoxConv txtBox in pnlButtons.Controls)
            {
                if (!txtBox.IsClicked && txtBox.Text != "0")
                {
                    fromMeasure = ((TextBoxConv)pnlButtons.Controls[clickedTxtBoxIndex]).Measure;
                    toMeasure = txtBox.Measure;
                    if (((TextBoxConv)pnlButtons.Controls[clickedTxtBoxIndex]).Text == "")
                    {
                        ((TextBoxConv)pnlButtons.Controls[clickedTxtBoxIndex]).Text = "0";
                    }
                    result = ((ICategory)Categories.HTCategories[categoryID]).Convert(Convert.ToDouble(((TextBoxConv)pnlButtons.Controls[clickedTxtBoxIndex]).Text), fromMeasure, toMeasure);
                    // Results longer than 16 characters are not written and the row keeps its old
                    // text, e.g. 1e16 gives 17 characters even with no decimals.
                    if ((result.ToString(SetAccuracy(result))).Length < 17)
                    {
                        txtBox.SetText(result.ToString(SetAccuracy(result)));
                        if (txtBox.IsVisible)
                        {
                            if (!txtBox.IsClicked)
                            {
                                txtBox.ReDraw();
                            }
                            else
                            {
                                txtBox.ReDraw2();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a custom format of "0." plus Accuracy zeros, e.g. 3 gives "0.000", with fewer
        /// zeros where numValue would need more than 16 characters: 10.1604 at 16 gets 13. The '.'
        /// is written out as the current culture's decimal separator.
        /// </summary>
        private string SetAccuracy(double numValue)
        {
            string stringValue = "0.";
            // Integer digits come from ToString("0"), which rounds and counts a minus sign: with
            // Accuracy 2, 123456.7 gives "123457", min(2, 15 - 6) = 2, so "0.00".
            int decimals = Math.Min(Accuracy, 15 - numValue.ToString("0").Length);
            for (int i = 0; i < decimals; i++)
            {
                stringValue += "0";
            }
            return stringValue;
        }

        /// <summary>
        /// Sets every row, the selected one included, to "0"; the selected row is drawn with
        /// ReDraw2, other rows only while in the window.
        /// </summary>
        public void ClearValues()
        {
            ((TextBoxConv)pnlButtons.Controls[clickedTxtBoxIndex]).SetText("0");
            ((TextBoxConv)pnlButtons.Controls[clickedTxtBoxIndex]).ReDraw2();

            foreach (TextBoxConv txtBox in pnlButtons.Controls)
            {
                txtBox.SetText("0");
                if (!txtBox.IsClicked && txtBox.IsVisible)
                {
                    txtBox.ReDraw();
                }
            }
        }

        /// <summary>
        /// Repaint background
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {


            if (drawImage != null)
            {
                e.Graphics.DrawImage(drawImage, 0, 0);
            }
            else
            {
                base.OnPaintBackground(e);
            }
            // The frame is drawn only when there are fewer rows than slots, leaving an empty part
            // of the window below the rows.
            if (unitCount < visibleUnitsCount)
            {
                DrawBackgroundBorders(e.Graphics);
            }
        }

        /// <summary>
        /// Draws borders around control
        /// </summary>
        /// <param name="gr"></param>
        private void DrawBackgroundBorders(Graphics gr)
        {
            // Fills from under pnlUp with dark grey, then draws a shaded frame: three horizontal
            // lines just below pnlUp with single pixels at both ends, and vertical lines, three on
            // the left and two on the right, down to three pixels above pnlDown's bottom.
            SolidBrush sb = new SolidBrush(Color.FromArgb(74, 74, 74));
            gr.FillRectangle(sb, 0, pnlUp.Bottom, Width, pnlDown.Top);

            sb = new SolidBrush(Color.FromArgb(36, 73, 47));
            gr.FillRectangle(sb, 0, pnlUp.Bottom, 1, 1);
            sb = new SolidBrush(Color.FromArgb(35, 60, 40));
            gr.FillRectangle(sb, 1, pnlUp.Bottom, 1, 1);
            sb = new SolidBrush(Color.FromArgb(37, 63, 42));
            gr.FillRectangle(sb, 2, pnlUp.Bottom, 1, 1);

            Pen p = new Pen(Color.FromArgb(39, 66, 43));
            gr.DrawLine(p, 3, pnlUp.Bottom, Width - 2, pnlUp.Bottom);

            sb = new SolidBrush(Color.FromArgb(50, 86, 57));
            gr.FillRectangle(sb, Width - 2, pnlUp.Bottom, 1, 1);
            sb = new SolidBrush(Color.FromArgb(52, 100, 65));
            gr.FillRectangle(sb, Width - 1, pnlUp.Bottom, 1, 1);


            sb = new SolidBrush(Color.FromArgb(39, 70, 46));
            gr.FillRectangle(sb, 0, pnlUp.Bottom + 1, 1, 1);
            sb = new SolidBrush(Color.FromArgb(46, 77, 51));
            gr.FillRectangle(sb, 1, pnlUp.Bottom + 1, 1, 1);
            sb = new SolidBrush(Color.FromArgb(54, 90, 60));
            gr.FillRectangle(sb, 2, pnlUp.Bottom + 1, 1, 1);

            p = new Pen(Color.FromArgb(58, 96, 64));
            gr.DrawLine(p, 3, pnlUp.Bottom + 1, Width - 2, pnlUp.Bottom + 1);

            sb = new SolidBrush(Color.FromArgb(67, 112, 74));
            gr.FillRectangle(sb, Width - 2, pnlUp.Bottom + 1, 1, 1);
            sb = new SolidBrush(Color.FromArgb(69, 120, 79));
            gr.FillRectangle(sb, Width - 1, pnlUp.Bottom + 1, 1, 1);


            sb = new SolidBrush(Color.FromArgb(47, 79, 52));
            gr.FillRectangle(sb, 0, pnlUp.Bottom + 2, 1, 1);
            sb = new SolidBrush(Color.FromArgb(59, 98, 65));
            gr.FillRectangle(sb, 1, pnlUp.Bottom + 2, 1, 1);
            sb = new SolidBrush(Color.FromArgb(70, 117, 77));
            gr.FillRectangle(sb, 2, pnlUp.Bottom + 2, 1, 1);

            p = new Pen(Color.FromArgb(75, 124, 82));
            gr.DrawLine(p, 3, pnlUp.Bottom + 2, Width - 2, pnlUp.Bottom + 2);

            sb = new SolidBrush(Color.FromArgb(87, 138, 95));
            gr.FillRectangle(sb, Width - 2, pnlUp.Bottom + 2, 1, 1);
            sb = new SolidBrush(Color.FromArgb(99, 146, 107));
            gr.FillRectangle(sb, Width - 1, pnlUp.Bottom + 2, 1, 1);

            p = new Pen(Color.FromArgb(49, 85, 56));
            gr.DrawLine(p, 0, pnlUp.Bottom + 3, 0, pnlDown.Bottom - 3);

            p = new Pen(Color.FromArgb(64, 107, 71));
            gr.DrawLine(p, 1, pnlUp.Bottom + 3, 1, pnlDown.Bottom - 3);

            p = new Pen(Color.FromArgb(76, 126, 83));
            gr.DrawLine(p, 2, pnlUp.Bottom + 3, 2, pnlDown.Bottom - 3);

            p = new Pen(Color.FromArgb(108, 153, 115));
            gr.DrawLine(p, Width - 2, pnlUp.Bottom + 3, Width - 2, pnlDown.Bottom - 3);

            p = new Pen(Color.FromArgb(112, 154, 119));
            gr.DrawLine(p, Width - 1, pnlUp.Bottom + 3, Width - 1, pnlDown.Bottom - 3);
        }
        /// <summary>
        /// Set visibility for textboxes. All visible show regular background and clicked show orange background
        /// </summary>
        private void SetVisibleTextboxes()
        {
            // A row's Y in this control is its Top in pnlButtons plus newPanelButtonPostion; it is
            // visible when that Y is at or below pnlUp.Bottom and above pnlDown.Top. Unscrolled,
            // with height 32 and 5 slots, the fifth row is at 128 + 13 = 141 and shows, the sixth
            // at 160 + 13 = 173 and does not. Visible rows are redrawn, the selected one with
            // ReDraw2.
            for (int i = 0; i < pnlButtons.Controls.Count; i++)
            {
                if (((TextBoxConv)htTextboxesPosition[i]).Top + newPanelButtonPostion < pnlUp.Bottom)
                {
                    ((TextBoxConv)htTextboxesPosition[i]).IsVisible = false;
                }
                else
                {
                    if(((TextBoxConv)htTextboxesPosition[i]).Top + newPanelButtonPostion >= pnlDown.Top)
                    {
                        ((TextBoxConv)htTextboxesPosition[i]).IsVisible = false;
                    }
                    else
                    {
                        ((TextBoxConv)htTextboxesPosition[i]).IsVisible = true;
                        if (((TextBoxConv)htTextboxesPosition[i]).IsClicked)
                        {
                            ((TextBoxConv)htTextboxesPosition[i]).ReDraw2();
                        }
                        else
                        {
                            ((TextBoxConv)htTextboxesPosition[i]).ReDraw();
                        }
                    }
                }
            }
        }

        public void GoToCurrentMeasure()
        {
            // Does nothing when every row fits in the window.
            if (unitCount <= visibleUnitsCount)
            {
                return;
            }
            // Places the selected row at the top of the window: 13 minus its Y in pnlButtons.
            newPanelButtonPostion = pnlUp.Location.Y + pnlUp.Size.Height - currentMeasureHeight;
            // The position is kept only if the panel's bottom still reaches pnlDown; otherwise the
            // panel is pinned at its lowest scroll so the last row sits on pnlDown.
            if ((newPanelButtonPostion + pnlButtons.Height) >= pnlDown.Location.Y)
            {
                pnlButtons.Location = new Point(pnlButtons.Location.X, newPanelButtonPostion);
            }
            else
            {
                // With 8 rows of 32 and 5 slots: selected Y 64 gives -51, bottom 205, kept;
                // selected Y 192 gives -179, bottom 77, so it becomes 13 - 3 * 32 = -83, bottom
                // 173.
                newPanelButtonPostion = (pnlUp.Location.Y + pnlUp.Size.Height) - (unitCount - visibleUnitsCount) * unitHeightSize;
                pnlButtons.Location = new Point(pnlButtons.Location.X, newPanelButtonPostion);
            }
            // Slider counters and row visibility follow the new position.
            InitializeBtnsUpDownRectanglesUnitCount();
            SetVisibleTextboxes();
            
        }

        private void InitializeBtnsUpDownRectanglesUnitCount()
        {
            // Counts the rows before the selected one, at most the rows that can be hidden above.
            int count = 0;
            foreach (Control ctrl in pnlButtons.Controls)
            {
                if (ctrl is TextBoxConv)
                {
                    if (((TextBoxConv)ctrl).IsClicked)
                    {

                        break;
                    }
                    count++;
                }

            }
            btnUp.VisibleUnitCount = Math.Min(count, unitCount - visibleUnitsCount);
            // The remaining hidden rows are below: 8 rows, selection at index 6 and 5 slots give
            // up = min(6, 3) = 3 and down = 8 - 3 - 5 = 0.
            btnDown.VisibleUnitCount = unitCount - btnUp.VisibleUnitCount - visibleUnitsCount;
            btnUp.Refresh();
            btnDown.Refresh();
        }
        private void btnUp_MouseUp(object sender, MouseEventArgs e)
        {
            // Scrolls the rows down by one row height when the panel's top is above the window,
            // i.e. rows are hidden above.
            if (pnlButtons.Location.Y < pnlUp.Location.Y + pnlUp.Size.Height)
            {
                // The target is set before the animation so SetVisibleTextboxes marks rows for the
                // final position.
                newPanelButtonPostion = pnlButtons.Location.Y + unitHeightSize;
                SetVisibleTextboxes();
                // Moves by step and repaints each frame; it ends only when Y equals the target
                // exactly.
                while (pnlButtons.Location.Y != newPanelButtonPostion)
                {
                    pnlButtons.Location = new System.Drawing.Point(pnlButtons.Location.X, pnlButtons.Location.Y + step);
                    pnlButtons.Refresh();
                }

            }
            // btnDown's counter goes up by one, capped at its maximum.
            if (btnDown.VisibleUnitCount < btnDown.MaxVisibleUnitCount)
            {
                btnDown.VisibleUnitCount += 1;
                btnDown.Refresh();
            }
        }

        private void btnDown_MouseUp(object sender, MouseEventArgs e)
        {
            // Mirror of btnUp_MouseUp: scrolls the rows up by one height while the panel's bottom
            // lies below pnlDown's top, i.e. rows are hidden below.
            if (pnlButtons.Location.Y + pnlButtons.Size.Height > pnlDown.Location.Y)
            {
                newPanelButtonPostion = pnlButtons.Location.Y - unitHeightSize;
                SetVisibleTextboxes();
                while (pnlButtons.Location.Y != newPanelButtonPostion)
                {
                    pnlButtons.Location = new System.Drawing.Point(pnlButtons.Location.X, pnlButtons.Location.Y - step);
                    pnlButtons.Refresh();
                }
            }
            // btnUp's counter goes up by one, capped at its maximum.
            if (btnUp.VisibleUnitCount < btnUp.MaxVisibleUnitCount)
            {
                btnUp.VisibleUnitCount += 1;
                btnUp.Refresh();
            }
        }
    }
}
