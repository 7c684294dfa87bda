/*
 * Builds a vertical scroller: a fixed-height viewport between an up-arrow panel and a down-arrow
 * panel, inside which a taller panel of category toggle buttons slides one row at a time. All
 * layout, images and handlers are set up once in the constructor from gif resources embedded in
 * the given assembly. The order is: up panel, down panel, control size, button panel, then
 * category buttons. The arrow handlers move pnlButtons in Step-pixel moves until it has shifted by
 * UnitHeightSize, then raise the opposite arrow's VisibleUnitCount. Each category button raises
 * ReloadTXTBoxesEvent with its own fixed integer ID.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Reflection;

namespace Talridor.Controls
{
	/// <summary>
	/// The constructor's layout reads the four property fields before any caller can set them, so
	/// setting the properties afterwards moves or resizes nothing. UnitHeightSize and Step are also
	/// read by the arrow handlers, so changing those two does alter scrolling.
	/// </summary>
	public class ButtonsSlider : System.Windows.Forms.Control
	{
		#region -	Properties	-
		/// <summary>
		/// Pixel height of one row. The category buttons, the distance moved per arrow click, and
		/// the viewport height (times VisibleUnitsCount) all derive from it.
		/// </summary>
		private int unitHeightSize = 18;

		public int UnitHeightSize
		{
			get{ return unitHeightSize;}

			set { 
					if( value != unitHeightSize )
					{ 
						unitHeightSize = value;
					}
				}	
		}

		/// <summary>
		/// Number of rows pnlButtons is sized for: 20 * 18 = 360 pixels.
		/// </summary>
		private int unitCount = 20;

		public int UnitCount
		{
			get{ return unitCount;}

			set { 
					if( value != unitCount )
					{ 
						unitCount = value;
					}
				}
		}

		/// <summary>
		/// Pixels moved per animation step. The arrow loops stop only when Y equals the target
		/// exactly, so UnitHeightSize must be a whole multiple of Step; with 18 and 9, each click
		/// takes two moves.
		/// </summary>
		private int step = 9;

		public int Step
		{
			get{ return step;}
			set 
			{
				if (value != step)
				{
					step = value;
				}
			}
		}
		
		/// <summary>
		/// Rows shown between the arrows: 14 * 18 = 252 pixels of viewport.
		/// </summary>
		private int visibleUnitsCount = 14;

		public int VisibleUnitsCount
		{
			get{ return visibleUnitsCount;}

			set { 
					if( value != visibleUnitsCount )
					{ 
						visibleUnitsCount = value;
					}
				}
		}
		
		#endregion
		#region -	Events	-
		
		public delegate void ReloadTXTBoxesDelegate( int categoryID );
		public event ButtonsSlider.ReloadTXTBoxesDelegate ReloadTXTBoxesEvent;

		public static void Target(){}
		#endregion

		#region -	my variables	-

		/// <summary>
		/// Target Y for the move in progress; set at the start of each arrow click and compared on
		/// every loop pass.
		/// </summary>
		private int newPanelButtonPostion = 0;
		
		/// <summary>
		/// pnlUp and pnlDown hold the arrow buttons; pnlButtons holds the category buttons and is
		/// the panel that moves.
		/// </summary>
		private Panel pnlUp			= new Panel();
		private Panel pnlDown		= new Panel();
		private Panel pnlButtons	= new Panel();

		private SliderToggleButton btnUp;
		private SliderToggleButton btnDown;

		#endregion

		/// <summary>
		/// Every resource name read below must be embedded in this assembly. A missing one yields a
		/// null stream, and building the Bitmap from it throws during construction.
		/// </summary>
		public ButtonsSlider(Assembly assembly )
		{
			///reset the location (absolve the user of this responisibllity)
			this.Location = new Point(0,0);

			this.InitializeUserControlPanel(assembly);
		}

		private void InitializeUserControlPanel( Assembly assembly )
		{
			#region -	panel cima  -
			///setup the control
			
			this.pnlUp.Size = new Size(this.pnlUp.Size.Width, 13);


			// pnlUp keeps its default origin and was just given a height of 13, the same height as
			// btnUp.
			btnUp							= new SliderToggleButton();
			
			// The streams are left open: a Bitmap built from a stream needs it for the Bitmap's
			// whole lifetime, so these must not be disposed while the images are in use.
			Stream backImg					= assembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnUp.gif");
			btnUp.BackImage					= new Bitmap( backImg );
			
			Stream clickedImg				= assembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnUp_clicked.gif");
			btnUp.ClickedImage				= new Bitmap( clickedImg );

			btnUp.Pressed					= false;

			// pnlButtons has not been positioned or sized yet, so its default X and current width
			// are used here.
			btnUp.Location					= new Point(this.pnlButtons.Location.X ,  0 );
			btnUp.Size						= new Size(this.pnlButtons.Size.Width, 13);
			
			btnUp.Click						+= new System.EventHandler(this.btnUp_Click);
			btnUp.UnitRectangleWidth		= 5;

			// With the defaults this is 20 - 14 = 6, the number of rows that can be scrolled.
			// btnUp starts at 0 because the list begins at its top.
			btnUp.MaxVisibleUnitCount		= this.unitCount - this.visibleUnitsCount;
			btnUp.VisibleUnitCount			= 0;

			Coordinates coords;
			
			// Released-state box; the pressed box below is the same rectangle shifted 2 right and
			// 1 down.
			coords = new Coordinates();
			coords.x1=20;
			coords.x2=64;
			coords.y1=2;
			coords.y2=8;
			coords.isButtonDown = false;
			btnUp.CoordsOnMouseUp = coords;

			coords = new Coordinates();
			coords.x1=22;
			coords.x2=66;
			coords.y1=3;
			coords.y2=9;
			coords.isButtonDown = true;
			btnUp.CoordsOnMouseDown = coords;

			this.pnlUp.Controls.Add( this.btnUp );

			this.btnUp.Show();

			#endregion

			#region -	panel baixo  -
			///setup the control
			
			this.pnlDown.Size = new Size(this.pnlDown.Size.Width, 13);

			// Places the down panel just under the viewport: 13 + 18 * 14 = 265.
			this.pnlDown.Location			= new Point(0 , this.pnlUp.Size.Height + this.unitHeightSize * this.visibleUnitsCount);


			btnDown							= new SliderToggleButton();
			
			
			backImg							= assembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnDown.gif");
			btnDown.BackImage				= new Bitmap( backImg );
			
			clickedImg						= assembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnDown_clicked.gif");
			btnDown.ClickedImage			= new Bitmap( clickedImg );

			btnDown.Pressed					= false;

			btnDown.Location				= new Point(this.pnlButtons.Location.X ,  0 );
			btnDown.Size					= new Size(this.pnlButtons.Size.Width, 13);
			
			btnDown.Click					+= new System.EventHandler(this.btnDown_Click);
			btnDown.UnitRectangleWidth		= 5;
			btnDown.MaxVisibleUnitCount		= this.unitCount - this.visibleUnitsCount;

			// btnDown starts at the full 6 because every hidden row is below the viewport at
			// first. The clamp covers a UnitCount smaller than VisibleUnitsCount, which would make
			// this negative.
			btnDown.VisibleUnitCount		= this.unitCount - this.visibleUnitsCount;

			if (btnDown.VisibleUnitCount < 0)
			{
				btnDown.VisibleUnitCount			= 0;
			}

			coords							= new Coordinates();
			coords.x1						=20;
			coords.x2						=64;
			coords.y1						=2;
			coords.y2						=8;
			coords.isButtonDown				= false;
			btnDown.CoordsOnMouseUp			= coords;

			coords							= new Coordinates();
			coords.x1						=22;
			coords.x2						=66;
			coords.y1						=3;
			coords.y2						=9;
			coords.isButtonDown				= true;
			btnDown.CoordsOnMouseDown		= coords;

			this.pnlDown.Controls.Add( this.btnDown );

			this.btnDown.Show();

			#endregion


			///add buttons to usercontrol
			this.Controls.Add(this.pnlUp);

			///add buttons to usercontrol
			this.Controls.Add(this.pnlDown);

			this.pnlUp.Show();
			this.pnlDown.Show();

			///OVERWRITE usercontrol control size
			
			this.Size			= new Size( 69 , this.pnlUp.Size.Height + this.pnlDown.Size.Height + this.unitHeightSize * this.visibleUnitsCount);
			// By now the control is forced to 69 wide and 13 + 13 + 252 = 278 high.
			// InitPanelButtonsSize runs after pnlUp is sized and placed, because it positions
			// pnlButtons directly below pnlUp.
			this.InitPanelButtonsSize();
			LoadButtons(assembly);
		}

		private void InitPanelButtonsSize()
		{
			// Full list height, 18 * 20 = 360, taller than the 252-pixel viewport; the width is
			// left unchanged.
			this.pnlButtons.Size			= new Size(this.pnlButtons.Size.Width , this.unitHeightSize * this.unitCount);
			// The list's top starts at pnlUp's bottom edge, which is Y 13 with pnlUp at its
			// default origin.
			this.pnlButtons.Location		= new Point(this.pnlButtons.Location.X , this.pnlUp.Location.Y + this.pnlUp.Size.Height);

			this.Controls.Add(this.pnlButtons);
		}

		/// <summary>
		/// Stacks ten category buttons top to bottom, each UnitHeightSize high at Y = 0, 18, 36 and
		/// so on up to 162, and wires each to its own handler. baseUnit is the running Y and must
		/// advance after each button is placed, or the next button lands on top of it.
		/// </summary>
		void LoadButtons(Assembly assembly )
		{
			///Temperature
			int baseUnit = 0;

			Stream backImg					= assembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnTemperature.gif");
			Image backIm					= new Bitmap( backImg );
			
			Stream clickedImg				= assembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnTemperature_clicked.gif");
			Image clickedIm				= new Bitmap( clickedImg );
				
			ToggleButton btn				= new ToggleButton();
			btn.BackImage					= backIm;
			btn.ClickedImage				= clickedIm;
			
			btn.Pressed						= false;
			btn.Location					= new Point(0 ,  baseUnit );
			btn.Size						= new Size(this.pnlButtons.Width, this.unitHeightSize);
			
			btn.Click						+= new System.EventHandler(this.btnTemperature_Click);
			
			baseUnit								+= this.unitHeightSize;

			this.pnlButtons.Controls.Add(btn);

			///	Weight
			backImg							= assembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnWeight.gif");
			backIm							= new Bitmap( backImg );
			
			clickedImg						= assembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnWeight_clicked.gif");
			clickedIm						= new Bitmap( clickedImg );
				
			btn								= new ToggleButton();
			btn.BackImage					= backIm;
			btn.ClickedImage				= clickedIm;
			
			btn.Pressed						= false;
			btn.Location					= new Point(0 ,  baseUnit );
			btn.Size						= new Size(this.pnlButtons.Width, this.unitHeightSize);
			
			btn.Click						+= new System.EventHandler(this.btnWeight_Click);

			baseUnit						+= this.unitHeightSize;


			this.pnlButtons.Controls.Add(btn);

			///	Speed
			backImg							= assembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnSpeed.gif");
			backIm							= new Bitmap( backImg );
			
			clickedImg						= assembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnSpeed_clicked.gif");
			clickedIm						= new Bitmap( clickedImg );
				
			btn								= new ToggleButton();
			btn.BackImage					= backIm;
			btn.ClickedImage				= clickedIm;
			
			btn.Pressed						= false;
			btn.Location					= new Point(0 ,  baseUnit );
			btn.Size						= new Size(this.pnlButtons.Width, this.unitHeightSize);
			
			btn.Click						+= new System.EventHandler(this.btnSpeed_Click);
		
			baseUnit						+= this.unitHeightSize;

			this.pnlButtons.Controls.Add(btn);

			///	Length
			backImg							= assembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnLength.gif");
			backIm							= new Bitmap( backImg );
			
			clickedImg						= assembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnLength_clicked.gif");
			clickedIm						= new Bitmap( clickedImg );
				
			btn								= new ToggleButton();
			btn.BackImage					= backIm;
			btn.ClickedImage				= clickedIm;
			
			btn.Pressed						= false;
			btn.Location					= new Point(0 ,  baseUnit );
			btn.Size						= new Size(this.pnlButtons.Width, this.unitHeightSize);
			
			btn.Click						+= new System.EventHandler(this.btnLenght_Click);

			baseUnit						+= this.unitHeightSize;

			this.pnlButtons.Controls.Add(btn);

			///Volume
			backImg							= assembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnVolume.gif");
			backIm							= new Bitmap( backImg );
			
			clickedImg						= assembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnVolume_clicked.gif");
			clickedIm						= new Bitmap( clickedImg );
				
			btn								= new ToggleButton();
			btn.BackImage					= backIm;
			btn.ClickedImage				= clickedIm;
			
			btn.Pressed						= false;
			btn.Location					= new Point(0 ,  baseUnit );
			btn.Size						= new Size(this.pnlButtons.Width, this.unitHeightSize);
			
			btn.Click						+= new System.EventHandler(this.btnVolume_Click);

			baseUnit						+= this.unitHeightSize;

			this.pnlButtons.Controls.Add(btn);

			///Currency
			backImg							= assembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnCurrency.gif");
			backIm							= new Bitmap( backImg );
			
			clickedImg						= assembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnCurrency_clicked.gif");
			clickedIm						= new Bitmap( clickedImg );
				
			btn								= new ToggleButton();
			btn.BackImage					= backIm;
			btn.ClickedImage				= clickedIm;
			
			btn.Pressed						= false;
			btn.Location					= new Point(0 ,  baseUnit );
			btn.Size						= new Size(this.pnlButtons.Width, this.unitHeightSize);
			
			btn.Click						+= new System.EventHandler(this.btnCurrency_Click);

			baseUnit						+= this.unitHeightSize;

			this.pnlButtons.Controls.Add(btn);

			///Power
			backImg							= assembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnPower.gif");
			backIm							= new Bitmap( backImg );
			
			clickedImg						= assembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnPower_clicked.gif");
			clickedIm						= new Bitmap( clickedImg );
				
			btn								= new ToggleButton();
			btn.BackImage					= backIm;
			btn.ClickedImage				= clickedIm;
			
			btn.Pressed						= false;
			btn.Location					= new Point(0 ,  baseUnit );
			btn.Size						= new Size(this.pnlButtons.Width, this.unitHeightSize);
			
			btn.Click						+= new System.EventHandler(this.btnPower_Click);
		
			baseUnit						+= this.unitHeightSize;

			this.pnlButtons.Controls.Add(btn);

			///Pressure
			backImg							= assembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnPressure.gif");
			backIm							= new Bitmap( backImg );
			
			clickedImg						= assembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnPressure_clicked.gif");
			clickedIm						= new Bitmap( clickedImg );
				
			btn								= new ToggleButton();
			btn.BackImage					= backIm;
			btn.ClickedImage				= clickedIm;
			
			btn.Pressed						= false;
			btn.Location					= new Point(0 ,  baseUnit );
			btn.Size						= new Size(this.pnlButtons.Width, this.unitHeightSize);
			
			btn.Click						+= new System.EventHandler(this.btnPressure_Click);

			baseUnit						+= this.unitHeightSize;

			this.pnlButtons.Controls.Add(btn);

			///Energy
			backImg							= assembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnEnergy.gif");
			backIm							= new Bitmap( backImg );
			
			clickedImg						= assembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnEnergy_clicked.gif");
			clickedIm						= new Bitmap( clickedImg );
				
			btn								= new ToggleButton();
			btn.BackImage					= backIm;
			btn.ClickedImage				= clickedIm;
			
			btn.Pressed						= false;
			btn.Location					= new Point(0 ,  baseUnit );
			btn.Size						= new Size(this.pnlButtons.Width, this.unitHeightSize);
			
			btn.Click						+= new System.EventHandler(this.btnEnergy_Click);

			baseUnit						+= this.unitHeightSize;

			this.pnlButtons.Controls.Add(btn);

			///Area
			backImg							= assembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnArea.gif");
			backIm							= new Bitmap( backImg );
			
			clickedImg						= assembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.btnArea_clicked.gif");
			clickedIm						= new Bitmap( clickedImg );
			
			btn								= new ToggleButton();
			btn.BackImage					= backIm;
			btn.ClickedImage				= clickedIm;

			btn.Pressed						= false;
			btn.Location					= new Point(0 ,  baseUnit );
			btn.Size						= new Size(this.pnlButtons.Width, this.unitHeightSize);
			
			btn.Click						+= new System.EventHandler(this.btnArea_Click);

			baseUnit						+= this.unitHeightSize;

			this.pnlButtons.Controls.Add(btn);
		}


		/// <summary>
		/// Moves the list down one row, bringing the row above into view, but only while its top is
		/// above the viewport top (Y below 13). Example: from Y -95 the target is -77, reached in
		/// two 9-pixel moves with a Refresh after each so every step is drawn.
		/// </summary>
		private void btnUp_Click(object sender, EventArgs e)
		{
			
			if (this.pnlButtons.Location.Y < this.pnlUp.Location.Y + this.pnlUp.Size.Height)
			{
				this.newPanelButtonPostion = this.pnlButtons.Location.Y + this.unitHeightSize;
				
				while (this.pnlButtons.Location.Y != this.newPanelButtonPostion)
				{
					this.pnlButtons.Location		= new Point(this.pnlButtons.Location.X ,  this.pnlButtons.Location.Y + this.Step);
					this.pnlButtons.Refresh();
				}
			}

			// Runs even when the list did not move, so this count is bounded only by
			// MaxVisibleUnitCount, not by the scroll position.
			if (this.btnDown.VisibleUnitCount < this.btnDown.MaxVisibleUnitCount)
			{
				this.btnDown.VisibleUnitCount ++;
				this.btnDown.Refresh();
			}

		}

		/// <summary>
		/// Mirror of btnUp_Click: moves the list up one row while its bottom edge is below the top
		/// of pnlDown. Starting at Y 13 the bottom is 373 against 265, so six clicks are allowed;
		/// after them Y is -95 and the bottom is exactly 265, which stops further moves.
		/// </summary>
		private void btnDown_Click(object sender, EventArgs e)
		{
			if (this.pnlButtons.Location.Y + this.pnlButtons.Size.Height > this.pnlDown.Location.Y)
			{
				this.newPanelButtonPostion = this.pnlButtons.Location.Y - this.unitHeightSize;
				
				while (this.pnlButtons.Location.Y != this.newPanelButtonPostion)
				{
					this.pnlButtons.Location		= new Point(this.pnlButtons.Location.X ,  this.pnlButtons.Location.Y - this.Step);
					this.pnlButtons.Refresh();
				}
			}

			// Raises btnUp's count in the same capped way, independent of whether the list moved.
			if (this.btnUp.VisibleUnitCount < this.btnUp.MaxVisibleUnitCount)
			{
				this.btnUp.VisibleUnitCount ++;
				this.btnUp.Refresh();
			}

		}

		/// <summary>
		/// Each category handler raises ReloadTXTBoxesEvent with a fixed ID; the null check skips
		/// the call when nothing has subscribed, which would otherwise throw
		/// NullReferenceException. IDs by button: Weight 1, Temperature 2, Speed 3, Length 4,
		/// Volume 5, Power 6, Pressure 7, Energy 8, Area 9, Currency 16.
		/// </summary>
		private void btnArea_Click(object sender, EventArgs e)
		{
			if( this.ReloadTXTBoxesEvent != null)
				this.ReloadTXTBoxesEvent(9); 
		}

		private void btnCurrency_Click(object sender, EventArgs e)
		{
			if( this.ReloadTXTBoxesEvent != null)
				this.ReloadTXTBoxesEvent(16); 
		}

		private void btnEnergy_Click(object sender, EventArgs e)
		{
			if( this.ReloadTXTBoxesEvent != null)
				this.ReloadTXTBoxesEvent(8); 
		}

		private void btnLenght_Click(object sender, EventArgs e)
		{
			if( this.ReloadTXTBoxesEvent != null)
				this.ReloadTXTBoxesEvent(4); 
		}

		private void btnPower_Click(object sender, EventArgs e)
		{
			if( this.ReloadTXTBoxesEvent != null)
				this.ReloadTXTBoxesEvent(6); 
		}

		private void btnPressure_Click(object sender, EventArgs e)
		{
			if( this.ReloadTXTBoxesEvent != null)
				this.ReloadTXTBoxesEvent(7); 
		}

		private void btnSpeed_Click(object sender, EventArgs e)
		{
			if( this.ReloadTXTBoxesEvent != null)
				this.ReloadTXTBoxesEvent(3); 
		}

		private void btnTemperature_Click(object sender, EventArgs e)
		{
			if( this.ReloadTXTBoxesEvent != null)
				this.ReloadTXTBoxesEvent(2); 
		}

		private void btnVolume_Click(object sender, EventArgs e)
		{
			if( this.ReloadTXTBoxesEvent != null)
				this.ReloadTXTBoxesEvent(5); 
		}

		/// <summary>
		/// The IDs do not follow the top-to-bottom button order: Temperature is first on screen but
		/// sends 2, while Weight sends 1.
		/// </summary>
		private void btnWeight_Click(object sender, EventArgs e)
		{
			if( this.ReloadTXTBoxesEvent != null)
				this.ReloadTXTBoxesEvent(1); 
		}

	}
}
