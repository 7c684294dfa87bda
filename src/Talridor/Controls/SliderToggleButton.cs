/*
 * Draws a toggle button whose face is an image plus a sunken frame holding a row of green bars,
 * one bar per visible unit. OnPaint and OnMouseUp draw with BackImage and the CoordsOnMouseUp
 * frame. OnMouseDown paints ClickedImage and the CoordsOnMouseDown frame directly through
 * CreateGraphics. Each mouse release removes one bar until none remain, so VisibleUnitCount works
 * as a countdown that callers set before use.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Talridor.Controls
{
	public class SliderToggleButton : ToggleButton
	{
		#region private fields
		/// <summary>
		/// Number of bars drawn; OnMouseUp lowers it by one per release and never takes it below
		/// zero.
		/// </summary>
		private int visibleUnitCount=0;
		private int maxVisibleUnitCount=0;
		/// <summary>
		/// Width in pixels of each bar; bars are separated by a one-pixel gap.
		/// </summary>
		private int unitRectangleWidth=0;
		/// <summary>
		/// Frame corners used while the button is released, with x1,y1 the top-left and x2,y2 the
		/// bottom-right corner; OnPaint and OnMouseUp read them.
		/// </summary>
		private Coordinates coordsOnMouseUp;
		private Coordinates coordsOnMouseDown;
		private SolidBrush solBrushUnit=new SolidBrush(Color.FromArgb(0,255,0));
		private SolidBrush solBrushBackground=new SolidBrush(Color.Gray);
		private SolidBrush solBrushUnitAreaFull=new SolidBrush(Color.DarkRed);
		private Pen blackPen=new Pen(Color.FromArgb(68,68,68));
		private Pen whitePen=new Pen(Color.FromArgb(239,239,238));
		
		private Image clickedImage;
		private Image backImage;
		private Image toggleImage;
		
		#endregion
		#region pubclic properties
		public int VisibleUnitCount
		{
			get{ return visibleUnitCount;}
			set{ visibleUnitCount=value;}
		}

		public int MaxVisibleUnitCount
		{
			get{ return maxVisibleUnitCount;}
			set{ maxVisibleUnitCount=value;}
		}

		public int UnitRectangleWidth
		{
			get{return unitRectangleWidth;}
			set{unitRectangleWidth=value;}
		}

		public Image BackImage							
		{
			get{ return backImage;}
			set{ backImage=value;}
		}
	
		public Image ToggleImage 
		{
			get { return toggleImage;}
			set	{ toggleImage = value; }
		}

		public Image ClickedImage
		{
			get{ return clickedImage;}
			set{ clickedImage=value;}
		}

		public Coordinates CoordsOnMouseUp
		{
			get{ return coordsOnMouseUp;}
			set{ coordsOnMouseUp=value;}
		}

		public Coordinates CoordsOnMouseDown
		{
			get{ return coordsOnMouseDown;}
			set{ coordsOnMouseDown=value;}
		}	
		#endregion
		#region constructor
		public SliderToggleButton()
		{}
		#endregion
		#region private methods
		/// <summary>
		/// Paints the background image first, then the frame, then the bars, so the bars stay
		/// visible on top; without a BackImage the frame and bars still draw.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			if(backImage!=null)
			{
				e.Graphics.DrawImage(backImage,0,0,ClientRectangle,GraphicsUnit.Pixel);
			}
			DrawUnitBackgroundRectangle(e.Graphics,coordsOnMouseUp);
			DrawUnitRectangles(e.Graphics,coordsOnMouseUp);
		}

		private void DrawUnitBackgroundRectangle(Graphics gr,Coordinates coordinates)
		{
			gr.FillRectangle(solBrushBackground,coordinates.x1,coordinates.y1,coordinates.x2-coordinates.x1,coordinates.y2-coordinates.y1);

			// Black on the top and left edges and light on the bottom and right edges give the
			// frame a sunken look.
			gr.DrawLine(blackPen,coordinates.x1,coordinates.y1,coordinates.x2,coordinates.y1);
			gr.DrawLine(whitePen,coordinates.x1,coordinates.y2,coordinates.x2,coordinates.y2);
			gr.DrawLine(blackPen,coordinates.x1,coordinates.y1,coordinates.x1,coordinates.y2);
			gr.DrawLine(whitePen,coordinates.x2,coordinates.y1,coordinates.x2,coordinates.y2);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			Graphics gr=this.CreateGraphics();
			gr.DrawImage(ClickedImage,0,0,ClientRectangle,GraphicsUnit.Pixel);
			DrawUnitBackgroundRectangle(gr,coordsOnMouseDown);
			DrawUnitRectangles(gr,coordsOnMouseDown);
			gr.Dispose();
		}
	
		/// <summary>
		/// The count drops before the bars are redrawn, so the frame already shows one bar fewer:
		/// with 3 units, a release draws 2.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
        {
			Graphics gr=this.CreateGraphics();
			gr.DrawImage(BackImage,0,0,ClientRectangle,GraphicsUnit.Pixel);
			DrawUnitBackgroundRectangle(gr,coordsOnMouseUp);
			if(visibleUnitCount>0)
	            visibleUnitCount--;

			DrawUnitRectangles(gr,coordsOnMouseUp);
			gr.Dispose();

            base.OnMouseUp(e);
        }

		private void DrawUnitRectangles(Graphics gr,Coordinates coordinates)
		{
			if(visibleUnitCount==0)
				return;
			// Bars start one pixel inside the left edge line. y is their height, one less than the
			// frame height, so a frame from y1=5 to y2=25 gets bars 19 pixels tall starting at row
			// 6.
			int x=coordinates.x1+1;
			int y=(coordinates.y2-coordinates.y1)-1;

			for(int i=0;i<visibleUnitCount;i++)
			{
				// Bars that would reach the right edge line at x2 are not drawn, and the count is
				// left as it is. Example: x1=10, x2=50, width 5 gives bars at 11, 17, 23, 29, 35
				// and 41; a seventh at 47 would end at 52 and stops the loop.
				if(x+unitRectangleWidth>coordinates.x2)
					return;

				gr.FillRectangle(solBrushUnit,x,coordinates.y1+1,unitRectangleWidth,y);
				x+=unitRectangleWidth+1;
			}
		}
		#endregion
	}
}
