/*
 * Builds an image-skinned calculator keypad on a panel and turns button presses into a display and
 * a stream of string tokens for a separate calculation engine. The constructor loads the panel
 * artwork from embedded resources, then InitializeControls creates every toggle button, the
 * display box and the CalcBase engine, and wires each button to a handler. Digit, decimal, sign,
 * root, reciprocal and memory keys edit the display's current number directly. Operator, equals
 * and percent keys feed that number and operator strings to the engine, which reports values back
 * through ReturnValue and failures through OnError. Four fields carry state between presses:
 * addNum decides whether the next digit extends or replaces the current number, lastInputValue
 * remembers the last key, memory holds the M value and error locks input until Clear.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Security.AccessControl;
using System.Globalization;
using System.Reflection;
using System.IO;

namespace PocketMeasureConverter
{
  /// <summary>
  /// A Panel rather than a Form: the mode handlers at the end hide and show it against the
  /// converter view through frmMain.Calculator and frmMain.Convertor.
  /// </summary>
  public class frmCalculator : System.Windows.Forms.Panel
  {
    // private defined members for Calculator.
    private Talridor.Controls.ToggleButton btnConvertor;
    /// <summary>
    /// Display with two parts used throughout: ResultText holds the number currently shown, and a
    /// history line is built with AddText, ReplaceLastChar, RemoveLastNum and SetText; handlers
    /// call ReDraw after editing either part.
    /// </summary>
    private Talridor.Controls.TalridorTextBox tbOutPut;

    // private defined members to contorl panel.
    private System.Drawing.Image backImage=null;
    /// <summary>
    /// Drawn by OnPaint to fill the top strip to the right of the calculator tab image.
    /// </summary>
    private System.Drawing.Image topBorderImage=null;
    /// <summary>
    /// Drawn by OnPaint as a plain image directly right of btnConvertor; it is not a control and
    /// takes no clicks.
    /// </summary>
    private System.Drawing.Image buttonCalculator=null;
    public System.Drawing.Image CalculatorImage;
    /// <summary>
    /// Engine fed one string token at a time through InputValue; values come back through its
    /// ReturnValue event, which calc_ReturnValue writes into ResultText.
    /// </summary>
    private Calculator.CalcBase calc;

    //control members
    private bool addNum=true;
    /// <summary>
    /// Token of the last key: a digit string, "+", "-", "*", "/", "=", "c" or "". Operator handlers
    /// use it to ignore a repeated operator and to swap one operator for another, and Clear uses
    /// "=" and "c" to choose a full reset. Decimal, sign, root, reciprocal, percent and most memory
    /// keys leave it unchanged; MR sets it to the recalled text through AddNumer.
    /// </summary>
    private string lastInputValue = "";
    /// <summary>
    /// M value, kept apart from the engine; changed only by M+, M- and MC and read by MR.
    /// </summary>
    private double memory = 0;
    /// <summary>
    /// Lock set by calc_OnError or by a square root of a negative number. Every input handler
    /// except Clear, the two arrows and the mode and close buttons returns at once while it is set,
    /// and only btnClear_Click resets it.
    /// </summary>
    private bool error = false;

    /// <summary>
    /// The panel images are loaded before InitializeControls, and InitializeControls has to finish
    /// before the first paint because OnPaint reads btnConvertor.Width.
    /// </summary>
    public frmCalculator()
    {
      // required for the windows form designer support.
      InitializeComponent();

      // Manifest resource names are the default namespace, the folder and the file name joined by
      // dots, so renaming the folder or the namespace changes every string below.
      Assembly myAssembly = Assembly.GetExecutingAssembly();
      Stream stream = null;

      // background image of panel
      stream = myAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.backGround.jpg");
      // GetManifestResourceStream returns null for an unknown name; only the background is checked
      // here, and Dispose checks backImage the same way.
      if(stream!=null)
      {
        this.backImage = new Bitmap(stream);
        stream.Close();
      }

      // top border image
      stream = myAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.frmMain_TopBorder.gif");
      this.topBorderImage = new Bitmap(stream);

      // button convertor image
      stream = myAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnCalculator_down.gif");
      this.buttonCalculator = new Bitmap(stream);

      // Establish toggle buttons onto panel
      this.InitializeControls();
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      // The panel images are released only on an explicit dispose; the toggle buttons and the
      // display were added to Controls, so base.Dispose disposes them as child controls.
      if (disposing)
      {
        if (this.backImage != null)
          this.backImage.Dispose();
        this.topBorderImage.Dispose();
        this.buttonCalculator.Dispose();
      }
      base.Dispose( disposing );
    }

    #region Component Designer generated code
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      // 
      // frmCalculator
      // 
      this.ClientSize = new System.Drawing.Size(234, 288);

    }
    #endregion

    /// <summary>
    /// The top strip is laid out left to right: the btnConvertor control at x 0, the
    /// buttonCalculator image at x equal to btnConvertor.Width (77), then topBorderImage starting
    /// where that image ends. The background is drawn first so both sit above it, and base.OnPaint
    /// runs last to raise the Paint event.
    /// </summary>
    protected override void OnPaint(PaintEventArgs e)
    {
      e.Graphics.DrawImage(this.backImage,0,0);
      e.Graphics.DrawImage(this.topBorderImage, buttonCalculator.Width + this.btnConvertor.Width, 0);
      e.Graphics.DrawImage(this.buttonCalculator, this.btnConvertor.Width, 0);

      base.OnPaint(e);
    }

     
    #region Events 
    /// <summary>
    /// Extends or starts the current number with the digit text num. The parameter addNum, not the
    /// field of the same name, chooses the branch, which lets btnMR_Click force a new number. After
    /// either branch ResultText is parsed into calc.LastEnteredNumber, so after each digit the
    /// engine's last number matches the shown one.
    /// </summary>
    private void AddNumer(string num, bool addNum)
    {
      if(error)
      {
        return;
      }

      // Extending: the history always gains the digit, and a lone leading zero without a separator
      // is replaced, so ResultText "0" plus "7" gives "7" and "0" plus "0" stays "0", while "0."
      // plus "5" gives "0.5" and "12" plus "3" gives "123".
      if (addNum)
      {
         this.tbOutPut.AddText(num);
         if ((tbOutPut.ResultText.StartsWith("0")) && (tbOutPut.ResultText.IndexOf(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator) == -1))
            tbOutPut.ResultText = num;
         else
            tbOutPut.ResultText += num;
      }
      else
      {
        // Starting a new number: when the engine reports "=" as its last operator the history of
        // the finished calculation is wiped; after an operator the history is kept and the digit
        // follows it.
        if (calc.lastOperator == "=")
        {
          this.tbOutPut.SetText("");
        }
        this.tbOutPut.AddText(num);
        // ResultText is replaced outright, so a leftover result or "0" is not extended by the new
        // digit.
        this.tbOutPut.ResultText = num;
      }

      lastInputValue = num;
      // double.Parse uses the current culture, the same culture whose decimal separator
      // btnDecilamSeparator_Click inserts.
      calc.LastEnteredNumber = double.Parse(this.tbOutPut.ResultText);
      this.tbOutPut.ReDraw();
    }
    #endregion 

    #region  Initialize controls and member variables
    /// <summary>
    /// Each key is a ToggleButton with a normal and a pressed image from embedded resources, a
    /// fixed size and an absolute position. The keypad keys are 42x32 on a grid with columns at x
    /// 5, 52, 99, 146 and 193, 47 pixels apart, and rows at y 100, 144, 187, 232 and 275. The
    /// engine is created and its two events subscribed at the end.
    /// </summary>
    private void InitializeControls()
    {
      // Reference to resources.
      Assembly myAssembly = Assembly.GetExecutingAssembly();
      Stream stream = null;

      // load image for normal btn of Convertor
      stream = myAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnConvertor_Up.gif");
      Image imgConvertorButtonNormal = new Bitmap(stream);

      // load image for clicked btn of Convertor
      stream = myAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnConvertor_Down.gif");
      Image imgConvertorButtonClicked = new Bitmap(stream);
    
      //init Convertor Button
      this.btnConvertor= new Talridor.Controls.ToggleButton();
      this.btnConvertor.BackImage = imgConvertorButtonNormal;
      this.btnConvertor.ClickedImage = imgConvertorButtonClicked;
      // Top-left tab, 77 pixels wide; OnPaint positions the two top-strip images from this width.
      this.btnConvertor.Location = new Point(0,0);
      this.btnConvertor.Size = new Size(77,18);
      this.btnConvertor.BringToFront();
      this.btnConvertor.Click += new EventHandler(this.btnConvertor_Click);
      this.Controls.Add(this.btnConvertor);

      //init close button
      stream = myAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnCloseApplication.gif");
      Image imgCloseButtonNormal = new Bitmap(stream);
      stream = myAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnCloseApplication_clicked.gif");
      Image imgCloseButtonClicked = new Bitmap(stream);
      Talridor.Controls.ToggleButton btnClose = new Talridor.Controls.ToggleButton();
      btnClose.BackImage = imgCloseButtonNormal;
      btnClose.ClickedImage = imgCloseButtonClicked;
      btnClose.Pressed = false;
      // Close button in the top-right corner of the strip.
      btnClose.Location = new Point(224,1);
      btnClose.Size = new Size(15,16);
      btnClose.BringToFront();
      btnClose.Click += new EventHandler(this.btnClose_Click);
      this.Controls.Add(btnClose);

      //init display field of calculator
      this.tbOutPut = new Talridor.Controls.TalridorTextBox();
      this.tbOutPut.Width = 232;
      this.tbOutPut.Height = 53;		
      this.tbOutPut.Location = new Point(3,27);
      stream = myAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.display.gif");
      this.tbOutPut.Background = new Bitmap(stream);
      this.tbOutPut.Text = "";
      // The display starts at "0" with addNum true, so the first digit replaces the zero through
      // AddNumer's leading-zero rule.
      this.tbOutPut.ResultText ="0";
      this.Controls.Add(this.tbOutPut);
      this.tbOutPut.BringToFront();



      //init toggle button "1"															
      Talridor.Controls.ToggleButton btn1 = new Talridor.Controls.ToggleButton();
      // Digit keys sit in the three left columns: 7 to 9 on row y 144, 4 to 6 on 187, 1 to 3 on
      // 232 and 0 on 275, next to the separator and sign keys.
      stream = myAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btn1.jpg");
      btn1.BackImage = new Bitmap(stream);
      stream = myAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btn1Clicked.jpg");
      btn1.ClickedImage = new Bitmap(stream);
      btn1.Click += new EventHandler(this.button1_Click);
      btn1.Pressed = false;
      btn1.Size = new Size(42,32);
      btn1.Location = new Point (5,232);
      this.Controls.Add(btn1);

      //init toggle button "2"															
      Talridor.Controls.ToggleButton btn2 = new Talridor.Controls.ToggleButton();
      stream = myAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btn2.jpg");
      btn2.BackImage = new Bitmap(stream);
      stream = myAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btn2Clicked.jpg");
      btn2.ClickedImage = new Bitmap(stream);
      btn2.Pressed = false;
      btn2.Click += new EventHandler(this.button2_Click); 
      btn2.Size = new Size(42,32);
      btn2.Location = new Point (52,232);
      this.Controls.Add(btn2);

      //init toggle button "3"															
      Talridor.Controls.ToggleButton btn3 = new Talridor.Controls.ToggleButton();
      stream = myAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btn3.jpg");
      btn3.BackImage = new Bitmap(stream);
      stream = myAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btn3Clicked.jpg");
      btn3.ClickedImage = new Bitmap(stream);
      btn3.Pressed = false;
      btn3.Click += new EventHandler(this.button3_Click); 
      btn3.Size = new Size(42,32);
      btn3.Location = new Point (99,232);
      this.Controls.Add(btn3);

      //init toggle button "4"															
      Talridor.Controls.ToggleButton btn4 = new Talridor.Controls.ToggleButton();
      stream = myAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btn4.jpg");
      btn4.BackImage = new Bitmap(stream);
      stream = myAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btn4Clicked.jpg");
      btn4.ClickedImage = new Bitmap(stream);
      btn4.Pressed = false;
      btn4.Click += new EventHandler(this.button4_Click); 
      btn4.Size = new Size(42,32);
      btn4.Location = new Point (5,187);
      this.Controls.Add(btn4);
      
      //init toggle button "5"															
      Talridor.Controls.ToggleButton btn5 = new Talridor.Controls.ToggleButton();
      stream = myAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btn5.jpg");
      btn5.BackImage = new Bitmap(stream);
      stream = myAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btn5Clicked.jpg");
      btn5.ClickedImage = new Bitmap(stream);
      btn5.Pressed = false;
      btn5.Click += new EventHandler(this.button5_Click); 
      btn5.Size = new Size(42,32);
      btn5.Location = new Point (52,187);
      this.Controls.Add(btn5);

      //init toggle button "6"															
      Talridor.Controls.ToggleButton btn6 = new Talridor.Controls.ToggleButton();
      stream = myAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btn6.jpg");
      btn6.BackImage = new Bitmap(stream);
      stream = myAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btn6Clicked.jpg");
      btn6.ClickedImage = new Bitmap(stream);
      btn6.Click += new EventHandler(this.button6_Click); 
      btn6.Pressed = false;
      btn6.Size = new Size(42,32);
      btn6.Location = new Point (99,187);
      this.Controls.Add(btn6);

      //init toggle button "7"															
      Talridor.Controls.ToggleButton btn7 = new Talridor.Controls.ToggleButton();
      stream = myAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btn7.jpg");
      btn7.BackImage = new Bitmap(stream);
      stream = myAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btn7Clicked.jpg");
      btn7.ClickedImage = new Bitmap(stream);
      btn7.Click += new EventHandler(this.button7_Click);
      btn7.Pressed = false;
      btn7.Size = new Size(42,32);
      btn7.Location = new Point (5,144);
      this.Controls.Add(btn7);

      //init toggle button "8"															
      Talridor.Controls.ToggleButton btn8 = new Talridor.Controls.ToggleButton();
      stream = myAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btn8.jpg");
      btn8.BackImage = new Bitmap(stream);
      stream = myAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btn8Clicked.jpg");
      btn8.ClickedImage = new Bitmap(stream);
      btn8.Click += new EventHandler(this.button8_Click);
      btn8.Pressed = false;
      btn8.Size = new Size(42,32);
      btn8.Location = new Point (52,144);
      this.Controls.Add(btn8);

      //init toggle button "9"															
      Talridor.Controls.ToggleButton btn9 = new Talridor.Controls.ToggleButton();
      stream = myAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btn9.jpg");
      btn9.BackImage = new Bitmap(stream);
      stream = myAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btn9Clicked.jpg");
      btn9.ClickedImage = new Bitmap(stream);
      btn9.Click += new EventHandler(this.button9_Click);
      btn9.Pressed = false;
      btn9.Size = new Size(42,32);
      btn9.Location = new Point (99,144);
      this.Controls.Add(btn9);

      // init toggle button "0"															
      Talridor.Controls.ToggleButton btn0 = new Talridor.Controls.ToggleButton();
      stream = myAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btn0.jpg");
      btn0.BackImage = new Bitmap(stream);
      stream = myAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btn0Clicked.jpg");
      btn0.ClickedImage = new Bitmap(stream);
      btn0.Click += new EventHandler(this.button0_Click); 
      btn0.Pressed = false;
      btn0.Size = new Size(42,32);
      btn0.Location = new Point (5,275);
      this.Controls.Add(btn0);

      // init toggle button "Decilam"															
      Talridor.Controls.ToggleButton btnDecilam = new Talridor.Controls.ToggleButton();
      stream = myAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnPoint.png");
      btnDecilam.BackImage = new Bitmap(stream);
      stream = myAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnPointClicked.png");
      btnDecilam.ClickedImage = new Bitmap(stream);
      btnDecilam.Click += new EventHandler(this.btnDecilamSeparator_Click); 
      btnDecilam.Pressed = false;
      btnDecilam.Size = new Size(42,32);
      btnDecilam.Location = new Point (52,275);
      this.Controls.Add(btnDecilam);

      //init toggle button plus minus
      Talridor.Controls.ToggleButton btnPlusMinus = new Talridor.Controls.ToggleButton();
      stream = myAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnPlusMinus.png");
      btnPlusMinus.BackImage = new Bitmap(stream);
      stream = myAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnPlusMinusClicked.png");
      btnPlusMinus.ClickedImage = new Bitmap(stream);
      btnPlusMinus.Pressed = false;
      btnPlusMinus.Click += new EventHandler(this.btnPlusMinus_Click);
      btnPlusMinus.Size = new Size(42,32);
      btnPlusMinus.Location = new Point(99,275);
      this.Controls.Add(btnPlusMinus);

      //init toggle button PerCent
      Talridor.Controls.ToggleButton btnPerCent = new Talridor.Controls.ToggleButton();
      stream = myAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnPerCent.png");
      btnPerCent.BackImage = new Bitmap(stream);
      stream = myAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnPerCentClicked.png");
      btnPerCent.ClickedImage = new Bitmap(stream);
      btnPerCent.Click += new EventHandler(this.btnPerCent_Click);
      btnPerCent.Pressed = false;
      btnPerCent.Size = new Size(42,32);
      btnPerCent.Location = new Point(146,275);
      this.Controls.Add(btnPerCent);

      //init toggle button Equals
      Talridor.Controls.ToggleButton btnEquals = new Talridor.Controls.ToggleButton();
      stream = myAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnEquals.png");
      btnEquals.BackImage = new Bitmap(stream);
      stream = myAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnEqualsClicked.png");
      btnEquals.ClickedImage = new Bitmap(stream);
      btnEquals.Pressed = false;
      btnEquals.Click += new EventHandler(this.btnEquals_Click);
      btnEquals.Size = new Size(42,32);
      btnEquals.Location = new Point(193,275);
      this.Controls.Add(btnEquals);

      //init toggle button Plus
      Talridor.Controls.ToggleButton btnPlus = new Talridor.Controls.ToggleButton();
      stream = myAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnPlus.png");
      btnPlus.BackImage = new Bitmap(stream);
      stream = myAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnPlusClicked.png");
      btnPlus.ClickedImage = new Bitmap(stream);
      // Plus is wired to btnSum_Click and Minus to btnSubtract_Click. Operator keys fill the two
      // right columns: + and - on row 232, * and / on 187, square root and 1/x on 144, with % and
      // = on the bottom row.
      btnPlus.Click += new EventHandler(this.btnSum_Click);
      btnPlus.Pressed = false;
      btnPlus.Size = new Size(42,32);
      btnPlus.Location = new Point(146,232);
      this.Controls.Add(btnPlus);

      //init toggle button Minus
      Talridor.Controls.ToggleButton btnMinus = new Talridor.Controls.ToggleButton();
      stream = myAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnMinus.png");
      btnMinus.BackImage = new Bitmap(stream);
      stream = myAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnMinusClicked.png");
      btnMinus.ClickedImage = new Bitmap(stream);
      btnMinus.Pressed = false;
      btnMinus.Click += new EventHandler(this.btnSubtract_Click);
      btnMinus.Size = new Size(42,32);
      btnMinus.Location = new Point(193,232);
      this.Controls.Add(btnMinus);

      //init toggle button Multiply
      Talridor.Controls.ToggleButton btnMultiply = new Talridor.Controls.ToggleButton();
      stream = myAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnMultiply.png");
      btnMultiply.BackImage = new Bitmap(stream);
      stream = myAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnMultiplyClicked.png");
      btnMultiply.ClickedImage = new Bitmap(stream);
      btnMultiply.Pressed = false;
      btnMultiply.Click += new EventHandler(this.btnMultiply_Click);
      btnMultiply.Size = new Size(42,32);
      btnMultiply.Location = new Point(146,187);
      this.Controls.Add(btnMultiply);

      //init toggle button Devide
      Talridor.Controls.ToggleButton btnDevide = new Talridor.Controls.ToggleButton();
      stream = myAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnDevide.png");
      btnDevide.BackImage = new Bitmap(stream);
      stream = myAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnDevideClicked.png");
      btnDevide.ClickedImage = new Bitmap(stream);
      btnDevide.Click += new EventHandler(this.btnDevide_Click);
      btnDevide.Pressed = false;
      btnDevide.Size = new Size(42,32);
      btnDevide.Location = new Point(193,187);
      this.Controls.Add(btnDevide);

      //init toggle button btnSqrt
      Talridor.Controls.ToggleButton btnSqrt= new Talridor.Controls.ToggleButton();
      stream = myAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnSqrt.png");
      btnSqrt.BackImage = new Bitmap(stream);
      stream = myAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnSqrtClicked.png");
      btnSqrt.ClickedImage = new Bitmap(stream);
      btnSqrt.Click += new EventHandler(this.btnSqrt_Click);
      btnSqrt.Pressed = false;
      btnSqrt.Size = new Size(42,32);
      btnSqrt.Location = new Point(146,144);
      this.Controls.Add(btnSqrt);

      //init toggle button 1/x
      Talridor.Controls.ToggleButton btn1toX = new Talridor.Controls.ToggleButton();
      stream = myAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btn1toX.png");
      btn1toX.BackImage = new Bitmap(stream);
      stream = myAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btn1toXClicked.png");
      btn1toX.ClickedImage = new Bitmap(stream);
      btn1toX.Pressed = false;
      btn1toX.Click += new EventHandler(this.btn1toX_Click);
      btn1toX.Size = new Size(42,32);
      btn1toX.Location = new Point(193,144);
      this.Controls.Add(btn1toX);

      //init toggle button Clear
      Talridor.Controls.ToggleButton btnClear = new Talridor.Controls.ToggleButton();
      stream = myAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnClear.png");
      btnClear.BackImage = new Bitmap(stream);
      stream = myAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnClearClicked.png");
      btnClear.ClickedImage = new Bitmap(stream);
      btnClear.Click += new EventHandler(this.btnClear_Click);
      btnClear.Pressed = false;
      btnClear.Size = new Size(42,32);
      // Row y 100 holds MC, MR, M+, M- and C from left to right.
      btnClear.Location = new Point(193,100);
      this.Controls.Add(btnClear);

      //init toggle button MMinus
      Talridor.Controls.ToggleButton btnMMinus = new Talridor.Controls.ToggleButton();
      stream = myAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnMMinus.png");
      btnMMinus.BackImage = new Bitmap(stream);
      stream = myAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnMMinusClicked.png");
      btnMMinus.ClickedImage = new Bitmap(stream);
      btnMMinus.Pressed = false;
      btnMMinus.Click += new EventHandler(this.btnMMinus_Click);
      btnMMinus.Size = new Size(42,32);
      btnMMinus.Location = new Point(146,100);
      this.Controls.Add(btnMMinus);

      //init toggle button MPlus
      Talridor.Controls.ToggleButton btnMPlus = new Talridor.Controls.ToggleButton();
      stream = myAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnMPlus.png");
      btnMPlus.BackImage = new Bitmap(stream);
      stream = myAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnMPlusClicked.png");
      btnMPlus.ClickedImage = new Bitmap(stream);
      btnMPlus.Click += new EventHandler(this.btnMPlus_Click);
      btnMPlus.Pressed = false;
      btnMPlus.Size = new Size(42,32);
      btnMPlus.Location = new Point(99,100);
      this.Controls.Add(btnMPlus);

      //init toggle button MR
      Talridor.Controls.ToggleButton btnMR= new Talridor.Controls.ToggleButton();
      stream = myAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnMR.png");
      btnMR.BackImage = new Bitmap(stream);
      stream = myAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnMRClicked.png");
      btnMR.ClickedImage = new Bitmap(stream);
      btnMR.Pressed = false;
      btnMR.Click += new EventHandler(this.btnMR_Click);
      btnMR.Size = new Size(42,32);
      btnMR.Location = new Point(52,100);
      this.Controls.Add(btnMR);

      //init toggle button MC
      Talridor.Controls.ToggleButton btnMC= new Talridor.Controls.ToggleButton();
      stream = myAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnMC.png");
      btnMC.BackImage = new Bitmap(stream);
      stream = myAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnMCClicked.png");
      btnMC.ClickedImage = new Bitmap(stream);
      btnMC.Click += new EventHandler(this.btnMC_Click);
      btnMC.Pressed = false;
      btnMC.Size = new Size(42,32);
      btnMC.Location = new Point(5,100);
      this.Controls.Add(btnMC);
      
      //init AmountHighLigherArrows      
      Talridor.Controls.ToggleButton btnMoveLeft = new Talridor.Controls.ToggleButton();
      stream = myAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnMoveLeft.png");
      btnMoveLeft.BackImage = new Bitmap(stream);
      stream = myAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnMoveLeftClick1.png");
      btnMoveLeft.ClickedImage = new Bitmap(stream);
      btnMoveLeft.Click += new EventHandler(this.btnMoveLeft_Click);
      btnMoveLeft.Pressed = false;
      btnMoveLeft.Size = new Size(11,12);
      btnMoveLeft.Location = new Point(10,35);
      this.Controls.Add(btnMoveLeft);
      // Added after tbOutPut and brought to front, so the arrow draws over the display it sits on:
      // (10,35) lies inside the display's area from x 3 to 235 and y 27 to 80, as does the right
      // arrow at (216,35).
      btnMoveLeft.BringToFront();

      // add toggle button toggleBtnAmountHighLiggerRight
      Talridor.Controls.ToggleButton btnMoveRigth = new Talridor.Controls.ToggleButton();
      stream = myAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnMoveRight.png");
      btnMoveRigth.BackImage = new Bitmap(stream);
      stream = myAssembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnMoveRightClick1.png");
      btnMoveRigth.ClickedImage = new Bitmap(stream);
      btnMoveRigth.Click += new EventHandler(this.btnMoveRight_Click);
      btnMoveRigth.Pressed = false;
      btnMoveRigth.Size = new Size(11,12);
      btnMoveRigth.Location = new Point(216,35);
      this.Controls.Add(btnMoveRigth);
      btnMoveRigth.BringToFront();

       // calculater initialisieren
      calc = new Calculator.CalcBase();
      // ReturnValue is how engine values reach the display; OnError sets the error lock.
      calc.ReturnValue +=new Calculator.CalcBase.CalculateDelegate(this.calc_ReturnValue);

      // handle event
      calc.OnError +=new Calculator.CalcBase.ErrorDelegate(this.calc_OnError);           
    }
    #endregion
  
    #region Calculate handler
    /// <summary>
    /// Replaces ResultText with the engine's value formatted in the current culture, so the
    /// handlers' later double.Parse calls read it back. The history is not touched here;
    /// btnEquals_Click reads ResultText right after its InputValue calls to add the result to the
    /// history.
    /// </summary>
    private void calc_ReturnValue(object sender, Calculator.CalcEventArgs e)
    {
      this.tbOutPut.ResultText = e.value.ToString();
      this.tbOutPut.ReDraw();
    }
    #endregion

    /// <summary>
    /// The arrows pass straight to the display and, unlike the keypad handlers, ignore the error
    /// lock and leave the equals counter alone.
    /// </summary>
    private void btnMoveRight_Click(object sender, System.EventArgs e)
    {
      this.tbOutPut.MoveRight();
    }

    private void btnMoveLeft_Click(object sender, System.EventArgs e)
    {
      this.tbOutPut.MoveLeft();
    }

    #region Number Button Eventhandler 
    /// <summary>
    /// Every digit handler follows the same three steps: reset the engine's equals counter so a
    /// later = counts as a first press, add the digit with the current addNum, then set addNum so
    /// further digits extend this number. Example: after "+", addNum is false, "4" starts
    /// ResultText "4", and "2" then extends it to "42".
    /// </summary>
    private void button1_Click(object sender, System.EventArgs e)
    {
      this.calc.EqualPressedCounter = 0;
      this.AddNumer("1", this.addNum);
      this.addNum = true;
    }

    private void button2_Click(object sender, System.EventArgs e)
    {
      this.calc.EqualPressedCounter = 0;
      this.AddNumer("2", this.addNum);
      this.addNum = true;
    }

    private void button3_Click(object sender, System.EventArgs e)
    {
      this.calc.EqualPressedCounter = 0;
      this.AddNumer("3", this.addNum);
      this.addNum = true;
    }

    private void button4_Click(object sender, System.EventArgs e)
    {
      this.calc.EqualPressedCounter = 0;
      this.AddNumer("4", this.addNum);
      this.addNum = true;
    }

    private void button5_Click(object sender, System.EventArgs e)
    {
      this.calc.EqualPressedCounter = 0;
      this.AddNumer("5", this.addNum);
      this.addNum = true;
    }

    private void button6_Click(object sender, System.EventArgs e)
    {
      this.calc.EqualPressedCounter = 0;
      this.AddNumer("6", this.addNum);
      this.addNum = true;
    }

    private void button7_Click(object sender, System.EventArgs e)
    {
      this.calc.EqualPressedCounter = 0;
      this.AddNumer("7", this.addNum);
      this.addNum = true;
    }

    private void button8_Click(object sender, System.EventArgs e)
    {
      this.calc.EqualPressedCounter = 0;
      this.AddNumer("8", this.addNum);
      this.addNum = true;
    }

    private void button9_Click(object sender, System.EventArgs e)
    {
      this.calc.EqualPressedCounter = 0;
      this.AddNumer("9", this.addNum);
      this.addNum = true;
    }

    /// <summary>
    /// With ResultText "0" and addNum true, pressing 0 keeps "0" through AddNumer's leading-zero
    /// rule, though the history still gains "0".
    /// </summary>
    private void button0_Click(object sender, System.EventArgs e)
    {
      this.calc.EqualPressedCounter = 0;
      this.AddNumer("0", this.addNum);
      this.addNum = true;
    }
    #endregion
   
    #region Operator Button Eventhandler
    private void btnEquals_Click(object sender, System.EventArgs e)
    {
      if (error)
      {
         return;
      }

      // anzahl gedrueckter equals zuweisen
      calc.EqualPressedCounter += 1;

      // The counter has just been raised, so it reads 1 on a first = and more on repeats. The
      // shown number is fed first, then "=", so the engine completes its pending operation with
      // it; ResultText read below is whatever the engine left there through ReturnValue.
      calc.InputValue(this.tbOutPut.ResultText);      
      calc.InputValue("=");

      if(!error)
      {
        // From the second consecutive = on, the history repeats the engine's last operator and
        // number before the result, so operator "+", number 5 and result 15 add "+5=15"; a first
        // press adds only "=" and the result. Nothing is added when the engine raised OnError
        // during the calls above.
        if (this.calc.EqualPressedCounter > 1)
          this.tbOutPut.AddText(this.calc.LastEnteredOperand + this.calc.LastEnteredNumber + "=" + this.tbOutPut.ResultText);
        else
          this.tbOutPut.AddText("=" + this.tbOutPut.ResultText);
      }

      // "=" is not an operator for IsOperator, so a following operator key feeds the result as its
      // first operand, and it makes the next Clear a full reset.
      lastInputValue = "=";      
      this.tbOutPut.ReDraw();
      // The next digit starts a new number and, when the engine reports "=" as its last operator,
      // also wipes the history.
      this.addNum = false;
    }

    /// <summary>
    /// Adds "+" as the next operator. Pressing + twice in a row does nothing, and pressing it right
    /// after another operator swaps that operator in the engine and in the history instead of
    /// feeding a second operand, so a history ending "5*" becomes "5+".
    /// </summary>
    private void btnSum_Click(object sender, System.EventArgs e)
    {
      if (error)
         return;

      // Prevent users from pressing the same operator
      if(this.lastInputValue == "+")
         return;

      // EqualCounter initialisieren
      calc.EqualPressedCounter = 0;

      // check letzter input (temporarly solution to display '+' and '-' in the right order
      if(this.IsOperator(lastInputValue))
      {
         calc.ChangeLastOperator("+");
         this.tbOutPut.ReplaceLastChar("+");
         this.lastInputValue = "+";
         calc.LastEnteredOperand = "+";
         return;
      }
        
      // Otherwise the shown number and then "+" go to the engine as two tokens; LastEnteredOperand
      // is kept for the history of repeated = presses.
      calc.InputValue(this.tbOutPut.ResultText);
      calc.InputValue("+");
      calc.LastEnteredOperand = "+";
      this.tbOutPut.AddText("+");
      this.tbOutPut.ReDraw();
      this.lastInputValue = "+";
      // The next digit starts a new operand instead of extending the number just fed.
      this.addNum = false;
    }

    /// <summary>
    /// Works on the display only: the root replaces ResultText and "√" goes to the history, but no
    /// token reaches the engine, so the root becomes an operand only when the next operator or =
    /// sends ResultText. Example: 16 gives 4. A negative number sets the same error lock that
    /// calc_OnError sets.
    /// </summary>
    private void btnSqrt_Click(object sender, System.EventArgs e)
    {
      if (error)
      {
         return;
      }

      calc.EqualPressedCounter = 0;

      double num = double.Parse(tbOutPut.ResultText);

      if (num < 0)
      {
         this.tbOutPut.ShowErrorMessage();
         this.error = true;        
      }
      else
      {
         num = Math.Sqrt(num);
         this.tbOutPut.AddText("√");
         this.tbOutPut.ResultText = num.ToString();
         this.tbOutPut.ReDraw();
      }

      this.addNum = false;
    }

    /// <summary>
    /// Same flow as btnSum_Click with "-": a repeated "-" is ignored, "-" after another operator
    /// swaps it, otherwise the number and "-" are fed.
    /// </summary>
    private void btnSubtract_Click(object sender, System.EventArgs e)
    {
      if (error)
      {
         return;
      }

      // Prevent users from pressing the same operator
      if (this.lastInputValue == "-")
         return;

      // EqualCounter initialisieren
      calc.EqualPressedCounter = 0;

      // check letzter input (temporarly solution to display '+' and '-' in the right order
      if (this.IsOperator(lastInputValue))
      {
         calc.ChangeLastOperator("-");
         this.tbOutPut.ReplaceLastChar("-");
         this.lastInputValue = "-";
         calc.LastEnteredOperand = "-";
         return;
      }

      calc.InputValue(this.tbOutPut.ResultText);         
      calc.InputValue("-");
      calc.LastEnteredOperand = "-";
      this.tbOutPut.AddText("-");
      this.lastInputValue = "-";
      this.tbOutPut.ReDraw();
      this.addNum = false;
    }

    /// <summary>
    /// Same flow as btnSum_Click with "*".
    /// </summary>
    private void btnMultiply_Click(object sender, System.EventArgs e)
    {
      if (error)
      {
         return;
      }
      
      if (this.lastInputValue == "*")
         return;

      // EqualCounter initialisieren
      calc.EqualPressedCounter = 0;

      // check letzter input (temporarly solution to display '+' and '-' in the right order
      if (this.IsOperator(lastInputValue))
      {
         calc.ChangeLastOperator("*");
         this.tbOutPut.ReplaceLastChar("*");
         this.lastInputValue = "*";
         calc.LastEnteredOperand = "*";
         return;
      }

      calc.InputValue(this.tbOutPut.ResultText);      
      calc.InputValue("*");
      this.tbOutPut.AddText("*");
      this.tbOutPut.ReDraw();
      this.lastInputValue = "*";
      calc.LastEnteredOperand = "*";
      this.addNum = false;        
    }

    /// <summary>
    /// Only the four binary operators count; "=", "c", "" and digit strings do not, which is why an
    /// operator after =, C or a digit feeds the shown number instead of swapping.
    /// </summary>
    private bool IsOperator(string str)
    {
      return (str == "+" || str == "-" || str == "/" || str == "*");
    }

    /// <summary>
    /// Same flow as btnSum_Click with "/".
    /// </summary>
    private void btnDevide_Click(object sender, System.EventArgs e)
    {
      if (error)
      {
         return;
      }

      if (this.lastInputValue == "/")
         return;

      // EqualCounter initialisieren
      calc.EqualPressedCounter = 0;

      // check letzter input (temporarly solution to display '+' and '-' in the right order
      if(this.IsOperator(lastInputValue))
      {
         calc.ChangeLastOperator("/");
         this.tbOutPut.ReplaceLastChar("/");
         this.lastInputValue = "/";
         calc.LastEnteredOperand = "/";
         return;
      }

      calc.InputValue(this.tbOutPut.ResultText);        
      calc.InputValue("/");
      this.tbOutPut.AddText("/");
      this.lastInputValue = "/";
      calc.LastEnteredOperand = "/";
      this.tbOutPut.ReDraw();
      this.addNum = false;
    }

    /// <summary>
    /// Adds the current culture's decimal separator to the current number, at most once per number;
    /// it does not change lastInputValue.
    /// </summary>
    private void btnDecilamSeparator_Click(object sender, System.EventArgs e)
    {
      if (error)
      {
         return;
      }

      // EqualCounter initialisieren
      calc.EqualPressedCounter = 0;

      // Where a digit would start a new number, the separator starts one too, as "0.".
      if (!this.addNum)
      {
         if (calc.lastOperator == "=")
            this.tbOutPut.SetText("");
         this.tbOutPut.ResultText = "0";
         this.addNum = true;
      }

      // A press is ignored once ResultText already contains the separator. With "." as separator,
      // ResultText "12" becomes "12." and the history gains "."; a ResultText of "0" becomes "0."
      // and the history gains "0." as a whole.
      if (this.tbOutPut.ResultText.IndexOf(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator) == -1)
      {
         this.tbOutPut.ResultText += CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

         if (this.tbOutPut.ResultText == "0" + CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator)
             this.tbOutPut.AddText("0" + CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
         else
            this.tbOutPut.AddText(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);

         this.tbOutPut.ReDraw();
      }
    }

    /// <summary>
    /// Two-stage clear: after ordinary input the first press drops the number being typed, while a
    /// press right after =, after another C, or under the error lock resets the display, history,
    /// engine, memory-independent state and the lock. Both paths end with lastInputValue "c", so
    /// two presses in a row always reach the full reset. The M value is not touched.
    /// </summary>
    private void btnClear_Click(object sender, System.EventArgs e)
    {
      calc.EqualPressedCounter = 0;

      if (this.lastInputValue == "c" || (this.lastInputValue == "=") || error)
      {
        // clear all
        this.tbOutPut.ResultText = "0";
        this.tbOutPut.HideErrorMessage();
        this.tbOutPut.SetText("");
        lastInputValue = "";
        calc.LastEnteredOperand = "";
        calc.LastEnteredNumber = 0;
        calc.Clear();
        this.error = false;
      }
      else
      {
       // clear last Num
        this.tbOutPut.RemoveLastNum();
        this.tbOutPut.ResultText = "0";
      }
      this.tbOutPut.ReDraw();
      this.lastInputValue = "c";
    }

    /// <summary>
    /// Like btnSqrt_Click this only changes the display; an empty ResultText or zero is ignored
    /// silently rather than locking. Example: 4 becomes 0.25 and the history gains "1/n".
    /// </summary>
    private void btn1toX_Click(object sender, System.EventArgs e)
    {
      if (error)
      {
         return;
      }

      if (this.tbOutPut.ResultText == "")
         return;

      calc.EqualPressedCounter = 0;

      double num = Double.Parse(tbOutPut.ResultText);

      if (num == 0)
      {
        return;
      }

      // 1/x
      num = (1/num);

      this.tbOutPut.ResultText = num.ToString();
      this.tbOutPut.AddText("1/n");
      this.tbOutPut.ReDraw();
      // The next digit starts a new number instead of extending the reciprocal.
      this.addNum = false;
    }
    #endregion

    #region Special Button event handler

      /// <summary>
      /// toggle between pos and neg
      /// </summary>
     private void btnPlusMinus_Click(object sender, System.EventArgs e)
     {
        if (error)
        {
           return;
        }

        // EqualCounter initialisieren
        calc.EqualPressedCounter = 0;
        
        // Positive values are negated and all others go through Math.Abs, so 5 becomes -5, -5
        // becomes 5 and 0 stays 0.
        double tmp = Double.Parse(tbOutPut.ResultText);
      
        // > 0
        if (tmp > 0)
        {
           tmp = (0 - tmp);          
        }
        else
        {
           // to prevent omitting the old operator we use the Abs() function which always returns the positive
           // part of a number
           tmp = Math.Abs(tmp);
        }

      // addNum is left unchanged, so when a number is being typed the following digits extend the
      // signed value: "-5" then 3 gives "-53". The engine's LastEnteredNumber is not updated here.
      tbOutPut.ResultText = tmp.ToString();
      this.tbOutPut.AddText("+-");
      this.tbOutPut.ReDraw();
    }

    /// <summary>
    /// Memory minus
    /// </summary>
    private void btnMMinus_Click(object sender, System.EventArgs e)
    {
       if (error)
       {
          return;
       }

       // EqualCounter initialisieren
       calc.EqualPressedCounter = 0;

       // display 'M'  
       this.tbOutPut.ShowMString();

       // Subtracts the shown value from memory and then shows the new memory value: memory 10 and
       // display 4 give memory 6 and display "6". The history is not changed.
       this.memory -= Double.Parse(this.tbOutPut.ResultText);

       // display new number
       this.tbOutPut.ResultText = this.memory.ToString();
       this.tbOutPut.ReDraw();
       // The shown memory value is replaced, not extended, by the next digit.
       this.addNum = false;
    }

    /// <summary>
    /// Unlike M-, the display keeps the number that was added; only memory changes and "M" is
    /// shown. Example: memory 0 and display 7 give memory 7.
    /// </summary>
    private void btnMPlus_Click(object sender, System.EventArgs e)
    {
       if (error)
       {
          return;
       }

       // EqualCounter initialisieren
       calc.EqualPressedCounter = 0;

       this.tbOutPut.ShowMString();

       this.memory += Double.Parse(this.tbOutPut.ResultText);
       this.addNum = false;
    }

    /// <summary>
    /// The memory value replaces a number being typed: that number leaves the history first, and
    /// AddNumer starts a new one with the memory text, recording it in the history and in
    /// calc.LastEnteredNumber.
    /// </summary>
    private void btnMR_Click(object sender, System.EventArgs e)
    {
       if (error)
       {
          return;
       }

       // EqualCounter initialisieren
       calc.EqualPressedCounter = 0;

       if (this.addNum)
          this.tbOutPut.RemoveLastNum();
       // memory.ToString uses the current culture, so AddNumer's double.Parse reads it back;
       // setting addNum false afterwards makes the next digit replace the recalled value rather
       // than append to it.
       this.AddNumer(this.memory.ToString(), false);
       this.addNum = false;
    }

    /// <summary>
    /// Clears memory and hides the "M" mark; the display and engine are unchanged.
    /// </summary>
    private void btnMC_Click(object sender, System.EventArgs e)
    {
       if (error)
       {
          return;
       }

       // EqualCounter initialisieren
       calc.EqualPressedCounter = 0;

       this.tbOutPut.HideMString();
       this.memory = 0;
       this.addNum = false;
    }

    /// <summary>
    /// Rewrites the pending operation as a longer token sequence for the engine, chosen by the
    /// engine's last operator; with no pending +, -, * or / nothing is fed or drawn and only addNum
    /// changes.
    /// </summary>
    private void btnPerCent_Click(object sender, System.EventArgs e)
    {
       if (error)
       {
          return;
       }

       // EqualCounter initialisieren
       calc.EqualPressedCounter = 0;

       // For + and -, the tokens are ResultText, "*", the engine's lastNumber, "/", "100" and "=".
       // If lastNumber holds 200 and the display shows 10, the engine receives 10 * 200 / 100 =
       // after its pending 200 +, and the history gains "%*200".
       if (calc.lastOperator == "+" || calc.lastOperator == "-")
       {
          this.tbOutPut.AddText("%");
          this.tbOutPut.AddText("*");
          this.tbOutPut.AddText(calc.lastNumber.ToString());

          // Read before the InputValue calls, so the value sent is the one written to the history
          // whatever feeding ResultText does to calc.lastNumber.
          double tempVar = this.calc.lastNumber;

          this.calc.InputValue(this.tbOutPut.ResultText);

          calc.InputValue("*");
          calc.InputValue(tempVar.ToString());
          calc.InputValue("/");
          calc.InputValue("100");
          calc.InputValue("=");
      }
      else if (calc.lastOperator == "*" )
      {
          // For *, the tokens are ResultText, "/", "100" and "=": with 50 * 20 % the engine
          // receives 20 / 100 = after its pending 50 *.
          this.tbOutPut.AddText("%");

          this.calc.InputValue(this.tbOutPut.ResultText);

          calc.InputValue("/");
          calc.InputValue("100");
          calc.InputValue("=");
      }
      else if (calc.lastOperator == "/")
      {
         // For /, the tokens are ResultText, "*", "100" and "=".
         this.tbOutPut.AddText("%");

         this.calc.InputValue(this.tbOutPut.ResultText);

         calc.InputValue("*");
         calc.InputValue("100");
         calc.InputValue("=");
      }

      this.addNum = false;
    }

    /// <summary>
    /// show error if an exception occured
    /// </summary>
    private void calc_OnError(object sender, System.EventArgs e)
    {
      // Raised by the engine during InputValue; btnEquals_Click checks error after its calls, so a
      // failed = adds nothing to the history.
      tbOutPut.ShowErrorMessage();
      this.error = true;
    }
    
    #endregion

    #region Mode change event handler
      /// <summary>
      /// Switches views through the static frmMain.Calculator and frmMain.Convertor instances; this
      /// panel keeps its display, memory and engine state while hidden.
      /// </summary>
      private void btnConvertor_Click(object sender,System.EventArgs e)
      {
        // Calculator frmae verbergen
        frmMain.Calculator.Hide();
        frmMain.Convertor.Show(); 
      }
      /// <summary>
      /// Reverse of btnConvertor_Click: hides the converter view and shows the calculator.
      /// </summary>
      private void btnCalculator_Click(object sender,System.EventArgs e)
      {
        // show calculator
        frmMain.Convertor.Hide();
        frmMain.Calculator.Show();
      }

      private void btnClose_Click(object sender,System.EventArgs e)
      {
        // Application.Exit closes the whole application, not just this panel.
        Application.Exit();
      }
    #endregion
  }
}
