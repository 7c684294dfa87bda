/*
 * Builds a fixed-layout converter screen from image toggle buttons loaded out of embedded GIF
 * resources, and routes their clicks into a text-box slider control that holds and converts the
 * values. The constructor loads the panel's own images, initialises the category tables, then
 * creates every child control at hard-coded pixel positions. A category button calls
 * ReloadTxtBoxes, which stores the category id that later digit and accuracy handlers pass on, and
 * rebuilds the slider for that category's measure count. Painting layers three images and a
 * caption, plus the last currency update date while the currency category is active.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using ConvertorClasses;
using Common;

namespace PocketMeasureConverter
{
    /// <summary>
    /// Derives from Panel, not Form; its handlers switch screens by calling Show and Hide on
    /// frmMain.Convertor and frmMain.Calculator.
    /// </summary>
    public class frmConvertor: Panel
    {
        #region Variables

            /// <summary>
            /// Id of the active category, passed to tbControl by every digit, decimal and accuracy
            /// handler; ReloadTxtBoxes is the only place that changes it, and it starts at 2 before
            /// any category button is pressed.
            /// </summary>
            int categoryID = 2;
            /// <summary>
            /// Panel-level images read once in the constructor, drawn on every OnPaint and disposed
            /// in Dispose(bool).
            /// </summary>
            Image backImage=null;
            Image topBorderImage=null;
            Image buttonConvertor=null;
            /// <summary>
            /// Receives every keypad entry; created in InitializeFormControls and rebuilt for each
            /// category by ReloadTxtBoxes.
            /// </summary>
            Talridor.Controls.TextBoxesSlider tbControl;
            /// <summary>
            /// Shows the number of decimals; the increase and decrease handlers keep its value
            /// between 1 and 16 and copy it into tbControl.Accuracy.
            /// </summary>
            Talridor.Controls.TextBoxConvAccuracy tbAccuracy;
            /// <summary>
            /// OnPaint reads this button's position and width after construction, so it is kept as
            /// a field: the top border image starts at its right edge, 77 + 80 = 157.
            /// </summary>
            Talridor.Controls.ToggleButton btnCalculator;
            Talridor.Controls.ToggleButton btnGoToCurrentMeasure;
            Talridor.Controls.ToggleButton btnReloadCurrencies;

            /// <summary>
            /// Top edges of the four keypad rows. Each is 21 pixels below the previous one and the
            /// keys are 20 high, leaving a one-pixel gap. The accuracy box, its arrows, the go-to
            /// button and the link caption are all placed relative to these values.
            /// </summary>
            int calc_789_ButtonsTop=219;
            int calc_456_ButtonsTop=240;
            int calc_123_ButtonsTop=261;
            int calc_0_ButtonsTop=282;

            /// <summary>
            /// True only while the currency category is active. ReloadTxtBoxes sets it, OnPaint
            /// uses it to decide whether to draw the last-updated date, and the currency reload
            /// handler uses it to decide whether to repaint.
            /// </summary>
            bool IsCurrencyChoosed=false;
        
            /// <summary>
            /// Passed as the command line to the browser by OpenLink; its length also sets the
            /// width of the clickable rectangle below.
            /// </summary>
            string linkText="www.google.com";
            /// <summary>
            /// Hit rectangle tested by OpenLink, filled in by the constructor once the keypad row
            /// positions are known. While all four are zero no point can satisfy OpenLink's strict
            /// comparisons.
            /// </summary>
            int linkTextLeft=0;
            int linkTextRight=0;
            int linkTextTop=0;
            int linkTextBottom=0;

            public Image ConvertorImage;
        #endregion

            #region Constructors
            /// <summary>
            /// The steps run in a fixed order: InitializeComponent first, then the three panel
            /// images from the manifest resources, then the category tables, and only then the
            /// child controls and the link rectangle. A misspelt resource name makes
            /// GetManifestResourceStream return null, and construction then fails at the Bitmap
            /// call that follows.
            /// </summary>
            public frmConvertor()
            {
                InitializeComponent();
                System.Reflection.Assembly currentAssembly= System.Reflection.Assembly.GetExecutingAssembly();


                System.IO.Stream stream = currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.BackgroundConvertor.gif");
                // The stream variable is reused for each of the three resources; every image is
                // decoded into its own Bitmap before the next stream is opened.
                backImage = new Bitmap(stream);

                stream = currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.frmMain_TopBorder.gif");
                topBorderImage = new Bitmap(stream);

            
                stream = currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnConvertor_Down.gif");
                buttonConvertor= new Bitmap(stream);

                SymbolCoordinates symbolCoordinates=new SymbolCoordinates();
                // Runs before the child controls are built; ReloadTxtBoxes later reads the
                // category table through the static Categories.HTCategories.
                InitializeCategories();
			
                InitializeFormControls();

                // The link caption sits 22 pixels below the last keypad row: top = 282 + 22 = 304,
                // and bottom below is 304 + 20 = 324.
                linkTextLeft=83;
                linkTextTop = calc_0_ButtonsTop+22;

                // The width is estimated at 10 pixels per character rather than measured; with the
                // 14-character linkText the right edge is 83 + 140 = 223.
                linkTextRight = linkTextLeft + linkText.Length*10;
                linkTextBottom = linkTextTop + 20;

            }
            #endregion

            #region Windows Form Designer generated code
        /// <summary>
        /// Releases the three panel images only when called with disposing true, then lets the base
        /// Panel dispose its child controls.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if (disposing)
            {
                backImage.Dispose();
                topBorderImage.Dispose();
                buttonConvertor.Dispose();
            }
            base.Dispose(disposing);
        }
			
        /// <summary>
        /// Only sets the Text property; all layout is done by hand in InitializeFormControls and
        /// InitializeCategoriesButtons.
        /// </summary>
        private void InitializeComponent()
        {
            // 
            // frmConvertor
            // 
            this.Text = "frmConvertor";
        }

			#endregion

        #region Private Methods
        /// <summary>
        /// Creates a Categories instance just to call InitializeCategories on it; the instance is
        /// then dropped, and later lookups go through the static Categories.HTCategories.
        /// </summary>
        private void InitializeCategories()
        {
            Categories cat = new Categories();
            cat.InitializeCategories();
        }

        /// <summary>
        /// Builds every child control except the category list. Each button follows the same
        /// recipe: load an up and a clicked GIF from the assembly's embedded resources, create a
        /// ToggleButton with them, set its pixel position and size, hook a handler and add it to
        /// Controls. The local stream, img and img1 variables are reassigned for every button, so
        /// each pair of Bitmaps goes to one button.
        /// </summary>
        private void InitializeFormControls()
        {
            System.Reflection.Assembly currentAssembly= System.Reflection.Assembly.GetExecutingAssembly();
			System.IO.Stream stream=currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnCalculator_Up.gif");
			Image img=new Bitmap(stream);
			stream=currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnCalculator_down.gif");
			Image img1=new Bitmap(stream);
            btnCalculator=new Talridor.Controls.ToggleButton();
			btnCalculator.BackImage=img;
			btnCalculator.ClickedImage=img1;			
			// The calculator tab sits at x 77 and is 80 wide; OnPaint starts the top border at its
			// right edge, x 157.
			btnCalculator.Location=new Point(77,0);
			btnCalculator.Size=new Size(80,18);
			btnCalculator.BringToFront();
			// Like most buttons on this panel it reacts on MouseUp rather than Click.
			btnCalculator.MouseUp+=new MouseEventHandler(this.btnCalculator_Click);
			this.Controls.Add(btnCalculator);
			
			stream=currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnCloseApplication.gif");
			img=new Bitmap(stream);
			stream=currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnCloseApplication_clicked.gif");
			img1=new Bitmap(stream);
			Talridor.Controls.ToggleButton btnConvertorClose=new Talridor.Controls.ToggleButton();
			btnConvertorClose.BackImage=img;
			btnConvertorClose.ClickedImage=img1;			
			btnConvertorClose.Pressed=false;			
			// Close button at the top-right corner, 15×16; its handler exits the whole
			// application, not just this panel.
			btnConvertorClose.Location=new Point(224,1);
			btnConvertorClose.Size=new Size(15,16);
			btnConvertorClose.BringToFront();
			btnConvertorClose.MouseUp+=new MouseEventHandler(this.btnClose_Click);
			this.Controls.Add(btnConvertorClose);

			#region Talridor.Controls.TextBoxesSlider
			// Both custom controls are created with this assembly before the category buttons are
			// added; the slider is positioned and added after InitializeCategoriesButtons, the
			// accuracy box after the keypad.
			this.tbControl=new Talridor.Controls.TextBoxesSlider(currentAssembly);			
			#endregion

			#region Talridor.Controls.TextBoxConvAccuracy
			this.tbAccuracy=new Talridor.Controls.TextBoxConvAccuracy(currentAssembly);						
			#endregion	

			// Adds the sixteen category buttons down the left edge; only the assembly argument is
			// actually read inside, because the stream parameter is reassigned on its first use.
			this.InitializeCategoriesButtons(stream,currentAssembly);

			// 
			// tbControl
			// 			
			this.tbControl.Location = new System.Drawing.Point(80, 25);
			// The slider starts at x 80, the same column as the first keypad key, and at y 25, the
			// same top as the first category button.
			this.Controls.Add(this.tbControl);			

        #region Buttons 7-9
			// Keypad grid: columns at x 80, 107 and 134 (26 wide, one pixel apart) and rows at the
			// calc_*_ButtonsTop values, so 7-8-9 is on top and decimal, 0 and clear are on the
			// bottom row, as on a calculator.
			stream=currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btn7_conv.gif");
			img=new Bitmap(stream);
			stream=currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btn7_conv_clicked.gif");
			img1=new Bitmap(stream);
			Talridor.Controls.ToggleButton btnConvertor7=new Talridor.Controls.ToggleButton();
			btnConvertor7.BackImage=img;
			btnConvertor7.ClickedImage=img1;			
			btnConvertor7.Pressed=false;			
			btnConvertor7.Location=new Point(80,calc_789_ButtonsTop);			
			btnConvertor7.Size=new Size(26,20);	
			btnConvertor7.BringToFront();
			// Each digit key's handler passes its digit as a string, with the active category id,
			// to tbControl.ConvertValues.
			btnConvertor7.MouseUp+=new MouseEventHandler(this.btn7_Click);
			this.Controls.Add(btnConvertor7);



			//btn8			
			stream=currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btn8_conv.gif");
			img=new Bitmap(stream);
			stream=currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btn8_conv_clicked.gif");
			img1=new Bitmap(stream);
			Talridor.Controls.ToggleButton btnConvertor8=new Talridor.Controls.ToggleButton();
			btnConvertor8.BackImage=img;
			btnConvertor8.ClickedImage=img1;			
			btnConvertor8.Pressed=false;			
			btnConvertor8.Location=new Point(107,calc_789_ButtonsTop);			
			btnConvertor8.Size=new Size(26,20);	
			btnConvertor8.BringToFront();
			btnConvertor8.MouseUp+=new MouseEventHandler(this.btn8_Click);
			this.Controls.Add(btnConvertor8);

			//btn9			
			stream=currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btn9_conv.gif");
			img=new Bitmap(stream);
			stream=currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btn9_conv_clicked.gif");
			img1=new Bitmap(stream);
			Talridor.Controls.ToggleButton btnConvertor9=new Talridor.Controls.ToggleButton();
			btnConvertor9.BackImage=img;
			btnConvertor9.ClickedImage=img1;			
			btnConvertor9.Pressed=false;			
			btnConvertor9.Location=new Point(134,calc_789_ButtonsTop);			
			btnConvertor9.Size=new Size(26,20);	
			btnConvertor9.MouseUp+=new MouseEventHandler(this.btn9_Click);
			btnConvertor9.BringToFront();
			this.Controls.Add(btnConvertor9);
        #endregion
        #region Buttons 4-6
			//btn4			
			stream=currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btn4_conv.gif");
			img=new Bitmap(stream);
			stream=currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btn4_conv_clicked.gif");
			img1=new Bitmap(stream);
			Talridor.Controls.ToggleButton btnConvertor4=new Talridor.Controls.ToggleButton();
			btnConvertor4.BackImage=img;
			btnConvertor4.ClickedImage=img1;			
			btnConvertor4.Pressed=false;			
			btnConvertor4.Location=new Point(80,calc_456_ButtonsTop);			
			btnConvertor4.Size=new Size(26,20);	
			btnConvertor4.BringToFront();
			btnConvertor4.MouseUp+=new MouseEventHandler(this.btn4_Click);
			this.Controls.Add(btnConvertor4);


			//btn5			
			stream=currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btn5_conv.gif");
			img=new Bitmap(stream);
			stream=currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btn5_conv_clicked.gif");
			img1=new Bitmap(stream);
			Talridor.Controls.ToggleButton btnConvertor5=new Talridor.Controls.ToggleButton();
			btnConvertor5.BackImage=img;
			btnConvertor5.ClickedImage=img1;			
			btnConvertor5.Pressed=false;			
			btnConvertor5.Location=new Point(107,calc_456_ButtonsTop);			
			btnConvertor5.Size=new Size(26,20);	
			btnConvertor5.BringToFront();
			btnConvertor5.MouseUp+=new MouseEventHandler(this.btn5_Click);
			this.Controls.Add(btnConvertor5);

			//btn6
			stream=currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btn6_conv.gif");
			img=new Bitmap(stream);
			stream=currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btn6_conv_clicked.gif");
			img1=new Bitmap(stream);
			Talridor.Controls.ToggleButton btnConvertor6=new Talridor.Controls.ToggleButton();
			btnConvertor6.BackImage=img;
			btnConvertor6.ClickedImage=img1;			
			btnConvertor6.Pressed=false;			
			btnConvertor6.Location=new Point(134,calc_456_ButtonsTop);			
			btnConvertor6.Size=new Size(26,20);	
			btnConvertor6.BringToFront();
			btnConvertor6.MouseUp+=new MouseEventHandler(this.btn6_Click);
			this.Controls.Add(btnConvertor6);		
        #endregion	
        #region Buttons 1-3
			//btn1			
			stream=currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btn1_conv.gif");
			img=new Bitmap(stream);
			stream=currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btn1_conv_clicked.gif");
			img1=new Bitmap(stream);
			Talridor.Controls.ToggleButton btnConvertor1=new Talridor.Controls.ToggleButton();
			btnConvertor1.BackImage=img;
			btnConvertor1.ClickedImage=img1;			
			btnConvertor1.Pressed=false;			
			btnConvertor1.Location=new Point(80,calc_123_ButtonsTop);			
			btnConvertor1.Size=new Size(26,20);
			btnConvertor1.BringToFront();
			btnConvertor1.MouseUp+=new MouseEventHandler(this.btn1_Click);
			this.Controls.Add(btnConvertor1);


			//btn2			
			stream=currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btn2_conv.gif");
			img=new Bitmap(stream);
			stream=currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btn2_conv_clicked.gif");
			img1=new Bitmap(stream);
			Talridor.Controls.ToggleButton btnConvertor2=new Talridor.Controls.ToggleButton();
			btnConvertor2.BackImage=img;
			btnConvertor2.ClickedImage=img1;			
			btnConvertor2.Pressed=false;			
			btnConvertor2.Location=new Point(107,calc_123_ButtonsTop);			
			btnConvertor2.Size=new Size(26,20);	
			btnConvertor2.BringToFront();
			btnConvertor2.MouseUp+=new MouseEventHandler(this.btn2_Click);
			this.Controls.Add(btnConvertor2);

			//btn3			
			stream=currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btn3_conv.gif");
			img=new Bitmap(stream);
			stream=currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btn3_conv_clicked.gif");
			img1=new Bitmap(stream);
			Talridor.Controls.ToggleButton btnConvertor3=new Talridor.Controls.ToggleButton();
			btnConvertor3.BackImage=img;
			btnConvertor3.ClickedImage=img1;			
			btnConvertor3.Pressed=false;			
			btnConvertor3.Location=new Point(134,calc_123_ButtonsTop);			
			btnConvertor3.Size=new Size(26,20);	
			btnConvertor3.BringToFront();
			btnConvertor3.MouseUp+=new MouseEventHandler(this.btn3_Click);
			this.Controls.Add(btnConvertor3);

			#endregion
        #region Buttons 0-Clear
			//btnDecimalSeparator			
			stream=currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnDecimalSeparator_conv.gif");
			img=new Bitmap(stream);
			// The clicked image uses the shorter btnDecSep_ name while the up image uses
			// btnDecimalSeparator_; both names must exist in the resources.
			stream=currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnDecSep_conv_clicked.gif");
			img1=new Bitmap(stream);
			Talridor.Controls.ToggleButton btnConvertorDecSep=new Talridor.Controls.ToggleButton();
			btnConvertorDecSep.BackImage=img;
			btnConvertorDecSep.ClickedImage=img1;			
			btnConvertorDecSep.Pressed=false;			
			btnConvertorDecSep.Location=new Point(80,calc_0_ButtonsTop);			
			btnConvertorDecSep.Size=new Size(26,20);	

			// The handler sends the current culture's decimal separator instead of a fixed
			// character.
			btnConvertorDecSep.MouseUp+=new MouseEventHandler(this.btnDecimalSeparator_Click);
			btnConvertorDecSep.BringToFront();
			this.Controls.Add(btnConvertorDecSep);


			//btn0			
			stream=currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btn0_conv.gif");
			img=new Bitmap(stream);
			stream=currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btn0_conv_clicked.gif");
			img1=new Bitmap(stream);
			Talridor.Controls.ToggleButton btnConvertor0=new Talridor.Controls.ToggleButton();
			btnConvertor0.BackImage=img;
			btnConvertor0.ClickedImage=img1;			
			btnConvertor0.Pressed=false;			
			btnConvertor0.Location=new Point(107,calc_0_ButtonsTop);			
			btnConvertor0.Size=new Size(26,20);
			btnConvertor0.BringToFront();
			btnConvertor0.MouseUp+=new MouseEventHandler(this.btn0_Click);
			this.Controls.Add(btnConvertor0);

			//btnClear			
			stream=currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnClear_conv.gif");
			img=new Bitmap(stream);
			stream=currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnClear_conv_clicked.gif");
			img1=new Bitmap(stream);
			Talridor.Controls.ToggleButton btnConvertorClear=new Talridor.Controls.ToggleButton();
			btnConvertorClear.BackImage=img;
			btnConvertorClear.ClickedImage=img1;			
			btnConvertorClear.Pressed=false;			
			btnConvertorClear.Location=new Point(134,calc_0_ButtonsTop);			
			btnConvertorClear.Size=new Size(26,20);	
			// Clear is the only keypad key that does not call ConvertValues; its handler calls
			// tbControl.ClearValues.
			btnConvertorClear.MouseUp+=new MouseEventHandler(this.btnClear_Click);
			btnConvertorClear.BringToFront();
			this.Controls.Add(btnConvertorClear);			
        #endregion 			
			//Convertion Accuracy			
			this.tbAccuracy.Location=new Point(165,calc_789_ButtonsTop+20);
			this.tbAccuracy.Size=new Size(51, 32);
			this.tbAccuracy.BringToFront();
			// Starts at 2 decimals; Redraw is called after setting the value so the box shows it
			// before it is added.
			this.tbAccuracy.AccuracyNumberValue=2;
			this.tbAccuracy.Redraw();		
			this.Controls.Add(this.tbAccuracy);
			//btnIncrease			
			stream=currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnIncrease_conv.gif");
			img=new Bitmap(stream);
			stream=currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnIncrease_conv_clicked.gif");
			img1=new Bitmap(stream);
			Talridor.Controls.ToggleButton btnIncrease=new Talridor.Controls.ToggleButton();
			btnIncrease.BackImage=img;
			btnIncrease.ClickedImage=img1;			
			btnIncrease.Pressed=false;			
			// Up arrow at (217, 219 + 22 = 241) and, below, the down arrow at (217, 219 + 38 =
			// 257), both 15×15, stacked beside the accuracy box.
			btnIncrease.Location=new Point(217,calc_789_ButtonsTop+20+2);			
			btnIncrease.Size=new Size(15,15);			
			// The two arrow buttons subscribe to Click, not MouseUp like the other buttons.
			btnIncrease.Click+=new EventHandler(this.btnIncrease_Click);
			btnIncrease.BringToFront();
			this.Controls.Add(btnIncrease);
			//btnDecrease			
			stream=currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnDecrease_conv.gif");
			img=new Bitmap(stream);
			stream=currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnDecrease_conv_clicked.gif");
			img1=new Bitmap(stream);
			Talridor.Controls.ToggleButton btnDecrease=new Talridor.Controls.ToggleButton();
			btnDecrease.BackImage=img;
			btnDecrease.ClickedImage=img1;			
			btnDecrease.Pressed=false;		
			btnDecrease.Location=new Point(217,calc_789_ButtonsTop+18+20);			
			btnDecrease.Size=new Size(15,15);			
			btnDecrease.Click+=new EventHandler(this.btnDecrease_Click);
			btnDecrease.BringToFront();
			this.Controls.Add(btnDecrease);

			#region btnGoTo
			stream=currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnGoTo.gif");
			img=new Bitmap(stream);
			stream=currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnGoTo_clicked.gif");
			img1=new Bitmap(stream);
			this.btnGoToCurrentMeasure=new Talridor.Controls.ToggleButton();
			this.btnGoToCurrentMeasure.BackImage=img;			
			this.btnGoToCurrentMeasure.ClickedImage=img1;						
			this.btnGoToCurrentMeasure.Pressed=false;					
			// Shares the accuracy box's left edge, x 165, on the top keypad row, y 219, and is
			// 64×18, so it covers the space above the accuracy box.
			this.btnGoToCurrentMeasure.Location=new Point(this.tbAccuracy.Left,calc_789_ButtonsTop);
			this.btnGoToCurrentMeasure.Size=new Size(64,18);
			this.btnGoToCurrentMeasure.MouseUp+=new MouseEventHandler(this.btnGoToCurrentMeasure_MouseUp);
			this.btnGoToCurrentMeasure.BringToFront();
			this.Controls.Add(this.btnGoToCurrentMeasure);	

			#endregion

			#region btnReloadCurrencies
			stream=currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnRefresh.gif");
			img=new Bitmap(stream);
			stream=currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnRefresh_clicked.gif");
			img1=new Bitmap(stream);
			this.btnReloadCurrencies=new Talridor.Controls.ToggleButton();
			this.btnReloadCurrencies.BackImage=img;			
			this.btnReloadCurrencies.ClickedImage=img1;						
			this.btnReloadCurrencies.Pressed=false;					
			// 155 + 140 = 295 is the same top as the currency category button, and x 59 is just
			// past that button's shortened right edge (5 + 53 = 58), so the refresh icon sits
			// beside it on the same row.
			this.btnReloadCurrencies.Location=new Point(59,155+140);
			this.btnReloadCurrencies.Size=new Size(15,18);
			// Its handler asks before downloading and repaints only when the currency category is
			// shown.
			this.btnReloadCurrencies.MouseUp+=new MouseEventHandler(this.btnReloadCurrencies_MouseUp);
			this.btnReloadCurrencies.BringToFront();
			this.Controls.Add(this.btnReloadCurrencies);	
			#endregion
		}
        /// <summary>
        /// Stacks the category buttons in one column at x 5, each 69×18. top starts at 25 and grows
        /// by 18 after each button, so Temperature is at 25, Weight at 43, and the fifteenth,
        /// SpreadRateByVolume, at 25 + 14×18 = 277. Adding or reordering a block shifts every
        /// button below it.
        /// </summary>
        private void InitializeCategoriesButtons(System.IO.Stream stream, System.Reflection.Assembly currentAssembly)
        {
			int left=5;
			int width=69;
			int top=25;
			int height= 18;
			//btnTemperature			
			stream=currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnTemperature.gif");
			Image img=new Bitmap(stream);
			stream=currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnTemperature_clicked.gif");
			Image img1=new Bitmap(stream);
			Talridor.Controls.ToggleButton btnConvertorTemperature=new Talridor.Controls.ToggleButton();
			btnConvertorTemperature.BackImage=img;
			btnConvertorTemperature.ClickedImage=img1;			
			btnConvertorTemperature.Pressed=false;			
			btnConvertorTemperature.Location=new Point(left,top);		
			btnConvertorTemperature.Size=new Size(width,height);	
			// Each category handler calls ReloadTxtBoxes with the id for its category.
			btnConvertorTemperature.MouseUp+=new MouseEventHandler(this.btnTemperature_Click);
			top+=height;
			this.Controls.Add(btnConvertorTemperature);
			//btnWeight			
			stream=currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnWeight.gif");
			img=new Bitmap(stream);
			stream=currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnWeight_clicked.gif");
			img1=new Bitmap(stream);
			Talridor.Controls.ToggleButton btnConvertorWeight=new Talridor.Controls.ToggleButton();
			btnConvertorWeight.BackImage=img;
			btnConvertorWeight.ClickedImage=img1;			
			btnConvertorWeight.Pressed=false;			
			btnConvertorWeight.Location=new Point(left,top);		
			btnConvertorWeight.Size=new Size(width,height);	
			btnConvertorWeight.MouseUp+=new MouseEventHandler(this.btnWeight_Click);
			top+=height;
			this.Controls.Add(btnConvertorWeight);
			//btnSpeed			
			stream=currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnSpeed.gif");
			img=new Bitmap(stream);
			stream=currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnSpeed_clicked.gif");
			img1=new Bitmap(stream);
			Talridor.Controls.ToggleButton btnConvertorSpeed=new Talridor.Controls.ToggleButton();
			btnConvertorSpeed.BackImage=img;
			btnConvertorSpeed.ClickedImage=img1;			
			btnConvertorSpeed.Pressed=false;			
			btnConvertorSpeed.Location=new Point(left,top);		
			btnConvertorSpeed.Size=new Size(width,height);	
			btnConvertorSpeed.MouseUp+=new MouseEventHandler(this.btnSpeed_Click);
			top+=height;
			this.Controls.Add(btnConvertorSpeed);
			//btnLength			
			stream=currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnLength.gif");
			img=new Bitmap(stream);
			stream=currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnLength_clicked.gif");
			img1=new Bitmap(stream);
			Talridor.Controls.ToggleButton btnConvertorLength=new Talridor.Controls.ToggleButton();
			btnConvertorLength.BackImage=img;
			btnConvertorLength.ClickedImage=img1;			
			btnConvertorLength.Pressed=false;			
			btnConvertorLength.Location=new Point(left,top);		
			btnConvertorLength.Size=new Size(width,height);	
			btnConvertorLength.MouseUp+=new MouseEventHandler(this.btnLenght_Click);
			top+=height;
			this.Controls.Add(btnConvertorLength);
			//btnVolume			
			stream=currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnVolume.gif");
			img=new Bitmap(stream);
			stream=currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnVolume_clicked.gif");
			img1=new Bitmap(stream);
			Talridor.Controls.ToggleButton btnConvertorVolume=new Talridor.Controls.ToggleButton();
			btnConvertorVolume.BackImage=img;
			btnConvertorVolume.ClickedImage=img1;			
			btnConvertorVolume.Pressed=false;			
			btnConvertorVolume.Location=new Point(left,top);		
			btnConvertorVolume.Size=new Size(width,height);	
			btnConvertorVolume.MouseUp+=new MouseEventHandler(this.btnVolume_Click);
			top+=height;
			this.Controls.Add(btnConvertorVolume);
			//btnPower			
			stream=currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnPower.gif");
			img=new Bitmap(stream);
			stream=currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnPower_clicked.gif");
			img1=new Bitmap(stream);
			Talridor.Controls.ToggleButton btnConvertorPower=new Talridor.Controls.ToggleButton();
			btnConvertorPower.BackImage=img;
			btnConvertorPower.ClickedImage=img1;			
			btnConvertorPower.Pressed=false;					
			btnConvertorPower.Location=new Point(left,top);		
			btnConvertorPower.Size=new Size(width,height);	
			btnConvertorPower.MouseUp+=new MouseEventHandler(this.btnPower_Click);
			top+=height;
			this.Controls.Add(btnConvertorPower);
			//btnPressure			
			stream=currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnPressure.gif");
			img=new Bitmap(stream);
			stream=currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnPressure_clicked.gif");
			img1=new Bitmap(stream);
			Talridor.Controls.ToggleButton btnConvertorPressure=new Talridor.Controls.ToggleButton();
			btnConvertorPressure.BackImage=img;
			btnConvertorPressure.ClickedImage=img1;			
			btnConvertorPressure.Pressed=false;			
			btnConvertorPressure.Location=new Point(left,top);		
			btnConvertorPressure.Size=new Size(width,height);	
			btnConvertorPressure.MouseUp+=new MouseEventHandler(this.btnPressure_Click);
			top+=height;
			this.Controls.Add(btnConvertorPressure);
			//btnEnergy		
			stream=currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnEnergy.gif");
			img=new Bitmap(stream);
			stream=currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnEnergy_clicked.gif");
			img1=new Bitmap(stream);
			Talridor.Controls.ToggleButton btnConvertorEnergy=new Talridor.Controls.ToggleButton();
			btnConvertorEnergy.BackImage=img;
			btnConvertorEnergy.ClickedImage=img1;			
			btnConvertorEnergy.Pressed=false;			
			btnConvertorEnergy.Location=new Point(left,top);		
			btnConvertorEnergy.Size=new Size(width,height);	
			btnConvertorEnergy.MouseUp+=new MouseEventHandler(this.btnEnergy_Click);
			top+=height;
			this.Controls.Add(btnConvertorEnergy);
			//btnArea			
			stream=currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnArea.gif");
			img=new Bitmap(stream);
			stream=currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnArea_clicked.gif");
			img1=new Bitmap(stream);
			Talridor.Controls.ToggleButton btnConvertorArea=new Talridor.Controls.ToggleButton();
			btnConvertorArea.BackImage=img;
			btnConvertorArea.ClickedImage=img1;			
			btnConvertorArea.Pressed=false;			
			btnConvertorArea.Location=new Point(left,top);		
			btnConvertorArea.Size=new Size(width,height);	
			btnConvertorArea.MouseUp+=new MouseEventHandler(this.btnArea_Click);
			top+=height;
			this.Controls.Add(btnConvertorArea);

			//btnDensity			
			stream=currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnDensity.gif");
			img=new Bitmap(stream);
			stream=currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnDensity_clicked.gif");
			img1=new Bitmap(stream);
			// From here on the locals use the Conv_ prefix; the recipe is unchanged.
			Talridor.Controls.ToggleButton Conv_btnDensity=new Talridor.Controls.ToggleButton();
			Conv_btnDensity.BackImage=img;
			Conv_btnDensity.ClickedImage=img1;			
			Conv_btnDensity.Pressed=false;			
			Conv_btnDensity.Location=new Point(left,top);		
			Conv_btnDensity.Size=new Size(width,height);	
			Conv_btnDensity.MouseUp+=new MouseEventHandler(this.btnDensity_Click);
			top+=height;
			this.Controls.Add(Conv_btnDensity);

			//btnForce			
			stream=currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnForce.gif");
			img=new Bitmap(stream);
			stream=currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnForce_clicked.gif");
			img1=new Bitmap(stream);
			Talridor.Controls.ToggleButton Conv_btnForce=new Talridor.Controls.ToggleButton();
			Conv_btnForce.BackImage=img;
			Conv_btnForce.ClickedImage=img1;			
			Conv_btnForce.Pressed=false;			
			Conv_btnForce.Location=new Point(left,top);		
			Conv_btnForce.Size=new Size(width,height);	
			Conv_btnForce.MouseUp+=new MouseEventHandler(this.btnForce_Click);
			top+=height;
			this.Controls.Add(Conv_btnForce);

			//btnLineDensity			
			stream=currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnLineDensity.gif");
			img=new Bitmap(stream);
			stream=currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnLineDensity_clicked.gif");
			img1=new Bitmap(stream);
			Talridor.Controls.ToggleButton Conv_btnLineDensity=new Talridor.Controls.ToggleButton();
			Conv_btnLineDensity.BackImage=img;
			Conv_btnLineDensity.ClickedImage=img1;			
			Conv_btnLineDensity.Pressed=false;			
			Conv_btnLineDensity.Location=new Point(left,top);		
			Conv_btnLineDensity.Size=new Size(width,height);	
			Conv_btnLineDensity.MouseUp+=new MouseEventHandler(this.btnLineDensity_Click);
			top+=height;
			this.Controls.Add(Conv_btnLineDensity);

			//btnTorque			
			stream=currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnTorque.gif");
			img=new Bitmap(stream);
			stream=currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnTorque_clicked.gif");
			img1=new Bitmap(stream);
			Talridor.Controls.ToggleButton Conv_btnTorque=new Talridor.Controls.ToggleButton();
			Conv_btnTorque.BackImage=img;
			Conv_btnTorque.ClickedImage=img1;			
			Conv_btnTorque.Pressed=false;			
			Conv_btnTorque.Location=new Point(left,top);		
			Conv_btnTorque.Size=new Size(width,height);	
			Conv_btnTorque.MouseUp+=new MouseEventHandler(this.btnTorque_Click);
			top+=height;
			this.Controls.Add(Conv_btnTorque);

			//btnSpreadRateByMass			
			stream=currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnSpreadRateByMass.gif");
			img=new Bitmap(stream);
			stream=currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnSpreadRateByMass_clicked.gif");
			img1=new Bitmap(stream);
			Talridor.Controls.ToggleButton Conv_btnSpreadRateByMass=new Talridor.Controls.ToggleButton();
			Conv_btnSpreadRateByMass.BackImage=img;
			Conv_btnSpreadRateByMass.ClickedImage=img1;			
			Conv_btnSpreadRateByMass.Pressed=false;			
			Conv_btnSpreadRateByMass.Location=new Point(left,top);		
			Conv_btnSpreadRateByMass.Size=new Size(width,height);	
			Conv_btnSpreadRateByMass.MouseUp+=new MouseEventHandler(this.btnSpreadRateByMass_Click);
			top+=height;
			this.Controls.Add(Conv_btnSpreadRateByMass);

			//btnSpreadRateByVolume			
			stream=currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnSpreadRateByVolume.gif");
			img=new Bitmap(stream);
			stream=currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnSpreadRateByVolume_clicked.gif");
			img1=new Bitmap(stream);
			Talridor.Controls.ToggleButton Conv_btnSpreadRateByVolume=new Talridor.Controls.ToggleButton();
			Conv_btnSpreadRateByVolume.BackImage=img;
			Conv_btnSpreadRateByVolume.ClickedImage=img1;			
			Conv_btnSpreadRateByVolume.Pressed=false;			
			Conv_btnSpreadRateByVolume.Location=new Point(left,top);		
			Conv_btnSpreadRateByVolume.Size=new Size(width,height);	
			Conv_btnSpreadRateByVolume.MouseUp+=new MouseEventHandler(this.btnSpreadRateByVolume_Click);

			//btnCurrency			
			top+=height;
			// The step past SpreadRateByVolume is taken just above, so the currency button lands
			// one row lower at 277 + 18 = 295.
			stream=currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnCurrency.gif");
			img=new Bitmap(stream);
			stream=currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnCurrency_clicked.gif");
			img1=new Bitmap(stream);
			Talridor.Controls.ToggleButton btnConvertorCurrency=new Talridor.Controls.ToggleButton();
			btnConvertorCurrency.BackImage=img;
			btnConvertorCurrency.ClickedImage=img1;			
			btnConvertorCurrency.Pressed=false;			
			btnConvertorCurrency.Location=new Point(left,top);		
			// The currency button is 16 pixels narrower (53) so the reload icon at x 59 fits
			// beside it.
			btnConvertorCurrency.Size=new Size(width - 16,height);	
			btnConvertorCurrency.MouseUp+=new MouseEventHandler(this.btnCurrency_Click);
			top+=height;
			// SpreadRateByVolume, configured above, is only added to Controls here, just before
			// the currency button.
			this.Controls.Add(Conv_btnSpreadRateByVolume);
			this.Controls.Add(btnConvertorCurrency);
		}

        /// <summary>
        /// Draws in layers: the background at the origin, the top border from x 157 (the calculator
        /// tab's right edge), then the convertor tab image at the origin over both. The caption is
        /// drawn in Arial 7 at the link rectangle's top-left corner, with a font and brush created
        /// and disposed on every paint. base.OnPaint runs last, so Paint event subscribers draw
        /// over all of this.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.DrawImage(backImage,0,0);
            e.Graphics.DrawImage(topBorderImage,btnCalculator.Location.X + btnCalculator.Width,0);
            e.Graphics.DrawImage(buttonConvertor,0,0);
			Font font=new Font("Arial",7,FontStyle.Regular);						
			SolidBrush brush=new SolidBrush(Color.FromArgb(201,147,54));
			e.Graphics.DrawString("www.unit-tools.example",font,
				brush,linkTextLeft,linkTextTop);
			font.Dispose();
			brush.Dispose();

            // The date label depends on currency data, so it is drawn only for the currency
            // category; ReloadTxtBoxes invalidates whenever the flag may have changed.
            if (IsCurrencyChoosed)
            {
                DrawCurrencyDateUpdatedString(e.Graphics);
            }

            base.OnPaint(e);
        }

        /// <summary>
        /// Draws a two-line label under the accuracy box with one shared brush: "Last Updated:" in
        /// Arial 7 bold at tbAccuracy.Bottom + 5 (276) and the date in Arial 9 bold at
        /// tbAccuracy.Bottom + 13 (284), both at x 165.
        /// </summary>
        private void DrawCurrencyDateUpdatedString(Graphics gr)
        {
            Font font=new Font("Arial",9,FontStyle.Bold);						
            SolidBrush brush=new SolidBrush(Color.FromArgb(227,255,130));
                // The date comes from row 0, column Date, of the LastDateUpdated table in
                // Currency.dataSet and is formatted as abbreviated month, day and two-digit year
                // separated by dots. The table must hold at least one row; otherwise the row
                // indexer throws while painting.
                gr.DrawString(System.Convert.ToDateTime(Currency.dataSet.Tables["LastDateUpdated"].Rows[0]["Date"]).ToString("MMM.dd.yy"),
                font,
                brush,this.tbAccuracy.Location.X,tbAccuracy.Bottom+13);
            font.Dispose();

            font=new Font("Arial",7,FontStyle.Bold);						
				gr.DrawString("Last Updated:",font,
				brush,this.tbAccuracy.Location.X,tbAccuracy.Bottom+5);
            font.Dispose();
            brush.Dispose();
        }

        /// <summary>
        /// Platform invoke of CreateProcess in coredll, the Windows CE core library; OpenLink
        /// passes zero for every pointer, handle-inheritance and creation-flag argument and a
        /// ProcessInfo instance for the result.
        /// </summary>
        [DllImport("coredll", SetLastError=true)]
        private static extern bool CreateProcess(string pszImageName,string pszCmdLine,
            IntPtr psaProcess,IntPtr psaThread,int fInheritHandles,int fdwCreate,
            IntPtr pvEnvironment,IntPtr pszCurDir,IntPtr psiStartInfo,
            ProcessInfo pi);

        /// <summary>
        /// Switches the converter to a category. It stores the id for later handlers, sets
        /// IsCurrencyChoosed and invalidates so the date label appears or disappears. Then it
        /// rebuilds tbControl by passing the measure count of Categories.HTCategories[categoryId]
        /// to three setup calls in order (panel size, text boxes, slider buttons), and calls
        /// ClearValues last.
        /// </summary>
        private void ReloadTxtBoxes(int categoryId)
        {
            categoryID=categoryId;
            if(categoryID==(int)CurrentMeasurements.Currency)
            {
                IsCurrencyChoosed=true;                
            }
            else
            {
                IsCurrencyChoosed=false;
            }
            // Invalidate only queues a repaint, so OnPaint sees the new flag after this handler
            // returns.
            this.Invalidate();
            tbControl.InitPanelButtonsSize(((ICategory)Categories.HTCategories[categoryId]).Measures.Length);
            
            // LoadTextBoxes also receives the executing assembly and the category id along with
            // the measure count.
            tbControl.LoadTextBoxes(System.Reflection.Assembly.GetExecutingAssembly(),((ICategory)Categories.HTCategories[categoryId]).Measures.Length,categoryId);
			tbControl.SetSliderButtonsNewValues(((ICategory)Categories.HTCategories[categoryId]).Measures.Length);
			
			tbControl.ClearValues();

        }
        #endregion

        #region Handling Events
        /// <summary>
        /// Lowers the decimal count by one, stopping at 1. The new value is copied into
        /// tbControl.Accuracy, the box is redrawn, and the current values are recalculated for the
        /// active category. Example: at 2 one press gives 1, and a further press returns at once.
        /// </summary>
        private void btnDecrease_Click(object sender, EventArgs e)
        {
            if(tbAccuracy.AccuracyNumberValue==1)
            {
                return;
            }
            tbAccuracy.AccuracyNumberValue--;
            tbControl.Accuracy=tbAccuracy.AccuracyNumberValue;            
            tbAccuracy.Redraw();
            this.tbControl.RecalculateValues(categoryID);
        }

        /// <summary>
        /// Mirror of btnDecrease_Click with an upper limit of 16. Example: from 15 one press gives
        /// 16, and the next press returns without changing anything.
        /// </summary>
        private void btnIncrease_Click(object sender, EventArgs e)
        {
            if(tbAccuracy.AccuracyNumberValue==16)
            {
                return;
            }
            tbAccuracy.AccuracyNumberValue++;
            tbControl.Accuracy=tbAccuracy.AccuracyNumberValue;
			tbAccuracy.Redraw();            
			this.tbControl.RecalculateValues(categoryID);
        }

        private void btnConvertor_Click(object sender, MouseEventArgs e)
        {
			frmMain.Convertor.Hide();
			frmMain.Calculator.Show();
        }

        /// <summary>
        /// Shows the calculator first, then hides this converter panel, both through static members
        /// of frmMain.
        /// </summary>
        private void btnCalculator_Click(object sender, MouseEventArgs e)
        {
			frmMain.Calculator.Show();
			frmMain.Convertor.Hide();
        }

        /// <summary>
        /// Ends the whole application through Application.Exit.
        /// </summary>
        private void btnClose_Click(object sender, MouseEventArgs e)
        {            
            Application.Exit();            
        }

        /// <summary>
        /// Every digit handler follows this shape: one character as a string plus the active
        /// category id to tbControl.ConvertValues.
        /// </summary>
        private void btn1_Click(object sender, MouseEventArgs e)
        {
            tbControl.ConvertValues(categoryID,"1");
        }

        private void btn2_Click(object sender, MouseEventArgs e)
        {
            tbControl.ConvertValues(categoryID,"2");            
        }

        private void btn3_Click(object sender, MouseEventArgs e)
        {
            tbControl.ConvertValues(categoryID,"3");
        }

        private void btn4_Click(object sender, MouseEventArgs e)
        {
            tbControl.ConvertValues(categoryID,"4");           
        }

        private void btn5_Click(object sender, MouseEventArgs e)
        {
            tbControl.ConvertValues(categoryID,"5");
        }

        private void btn6_Click(object sender, MouseEventArgs e)
        {
            tbControl.ConvertValues(categoryID,"6");            
        }

        private void btn7_Click(object sender, MouseEventArgs e)
        {
            tbControl.ConvertValues(categoryID,"7");            
        }

        private void btn8_Click(object sender, MouseEventArgs e)
        {
            tbControl.ConvertValues(categoryID,"8");            
        }

        private void btn9_Click(object sender, MouseEventArgs e)
        {
            tbControl.ConvertValues(categoryID,"9");            
        }

        private void btn0_Click(object sender, MouseEventArgs e)
        {
            tbControl.ConvertValues(categoryID,"0");            
        }

        /// <summary>
        /// Sends the current culture's NumberDecimalSeparator, so the key enters a comma on
        /// cultures that use one.
        /// </summary>
        private void btnDecimalSeparator_Click(object sender, MouseEventArgs e)
        {
            tbControl.ConvertValues(categoryID,System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator.ToString());
        }

        /// <summary>
        /// Clears the entered values without reference to categoryID.
        /// </summary>
        private void btnClear_Click(object sender, MouseEventArgs e)
        {
            tbControl.ClearValues();
        }

        /// <summary>
        /// The prompt warns that fetching rates takes time. On Yes it shows the wait cursor and
        /// calls Currency.GetCurrenciesFromWeb synchronously on the UI thread. A return value of 1
        /// shows an error message; other values show nothing.
        /// </summary>
        private void btnReloadCurrencies_MouseUp(object sender, MouseEventArgs e)
        {
            if (System.Windows.Forms.MessageBox.Show("Retrieving actual currency rates will take some time! Continue?", "Currency rates"
                , System.Windows.Forms.MessageBoxButtons.YesNo
                , System.Windows.Forms.MessageBoxIcon.Question
                , System.Windows.Forms.MessageBoxDefaultButton.Button1
                ) == System.Windows.Forms.DialogResult.Yes)
            {
                Cursor.Current = Cursors.WaitCursor;
                int i = Currency.GetCurrenciesFromWeb();
                if (i == 1)
                {
                    MessageBox.Show("Error connecting to the web service!");
                }
                // Repaints only while the currency category is shown, so the last-updated date is
                // redrawn from the refreshed data.
                if (this.IsCurrencyChoosed)
                {
                    this.Invalidate();
                }
                // Restores the normal cursor after the download, whether or not it reported an
                // error.
                Cursor.Current = Cursors.Default;
            }
        }
        #region Categoties btns Clicked
        /// <summary>
        /// Each category handler passes one CurrentMeasurements value, cast to int, to
        /// ReloadTxtBoxes.
        /// </summary>
        private void btnArea_Click(object sender, MouseEventArgs e)
        {
            ReloadTxtBoxes((int)CurrentMeasurements.Area);
        }

        private void btnEnergy_Click(object sender, MouseEventArgs e)
        {
            ReloadTxtBoxes((int)CurrentMeasurements.Energy);
        }

        private void btnLenght_Click(object sender, MouseEventArgs e)
        {
            ReloadTxtBoxes((int)CurrentMeasurements.Length);
        }

        private void btnPower_Click(object sender, MouseEventArgs e)
        {
            ReloadTxtBoxes((int)CurrentMeasurements.Power);
        }

        private void btnPressure_Click(object sender, MouseEventArgs e)
        {
            ReloadTxtBoxes((int)CurrentMeasurements.Pressure);
        }

        private void btnSpeed_Click(object sender, MouseEventArgs e)
        {
            ReloadTxtBoxes((int)CurrentMeasurements.Speed);
        }

        private void btnTemperature_Click(object sender, MouseEventArgs e)
        {
            ReloadTxtBoxes((int)CurrentMeasurements.Temperature);
        }

        private void btnVolume_Click(object sender, MouseEventArgs e)
        {
            ReloadTxtBoxes((int)CurrentMeasurements.Volume);
        }

        private void btnWeight_Click(object sender, MouseEventArgs e)
        {
            ReloadTxtBoxes((int)CurrentMeasurements.Weight);
        }

        private void btnDensity_Click(object sender, MouseEventArgs e)
        {
			ReloadTxtBoxes((int)CurrentMeasurements.Density);
		}
		private void btnLineDensity_Click(object sender, MouseEventArgs e)
		{
			// Passes the id 10 directly instead of a CurrentMeasurements member.
			ReloadTxtBoxes(10);
		}
		private void btnForce_Click(object sender, MouseEventArgs e)
		{
			ReloadTxtBoxes((int)CurrentMeasurements.Force);
		}
		private void btnSpreadRateByMass_Click(object sender, MouseEventArgs e)
		{
			ReloadTxtBoxes((int)CurrentMeasurements.SpreadRateByMass);
		}
		private void btnSpreadRateByVolume_Click(object sender, MouseEventArgs e)
		{
			ReloadTxtBoxes((int)CurrentMeasurements.SpreadRateByVolume);
		}
		private void btnTorque_Click(object sender, MouseEventArgs e)
		{
			ReloadTxtBoxes((int)CurrentMeasurements.Torque);
		}
		private void btnCurrency_Click(object sender, MouseEventArgs e)
		{
			ReloadTxtBoxes((int)CurrentMeasurements.Currency);
		}

        /// <summary>
        /// Delegates to tbControl.GoToCurrentMeasure; nothing else on this panel changes.
        /// </summary>
        private void btnGoToCurrentMeasure_MouseUp(object sender, MouseEventArgs e)
        {
            this.tbControl.GoToCurrentMeasure();
        }

        #endregion
        #endregion

        /// <summary>
        /// Public, and not called by this panel's own handlers; a caller passes mouse coordinates
        /// in. It launches the browser with linkText only when the point lies strictly inside the
        /// constructor's rectangle: x between 83 and 223 and y between 304 and 324, edges excluded.
        /// Points outside do nothing.
        /// </summary>
        public void OpenLink(MouseEventArgs e)
        {
			if(e.X>linkTextLeft && e.X<linkTextRight
				&& e.Y>linkTextTop && e.Y<linkTextBottom)
			{
				try
				{
					ProcessInfo pi=new ProcessInfo();
					// iexplore.exe is the image name and linkText the command line, so the browser
					// starts with that address.
					CreateProcess("iexplore.exe",linkText,IntPtr.Zero,
						IntPtr.Zero,0,0,IntPtr.Zero,IntPtr.Zero,IntPtr.Zero,pi);
				}
				catch(Exception exc)
				{
					// Any exception from the launch is passed on to the caller.
					throw exc;
				}
			}

        }
    }
}
