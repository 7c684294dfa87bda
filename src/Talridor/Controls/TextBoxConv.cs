/*
 * Shows a converter value as a scrolling text field over a prerendered background bitmap. The full
 * value lives in Text, and VisibleString holds a window of up to 19 characters starting at
 * currentPos. AddText, SetText and ReplaceLastChar edit the value, and MoveLeft and MoveRight
 * slide the window. ReDraw and ReDraw2 copy one of the two backgrounds, let InitPicture draw the
 * measure name, the input prompt and any error text onto it, and invalidate the control;
 * OnPaintBackground then blits that picture. AddText and SetText only update state, so callers
 * redraw afterwards.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Web.Services;

using Talridor.Controls;
using Common;

namespace Talridor.Controls
{
	public class TextBoxConv:TextBoxBase
	{
		#region private fields
		private Font resultTextFont=new Font("Arial",14,FontStyle.Regular);
		private Font errorTextFont=new Font("Arial",14,FontStyle.Regular);
		private Image background=null;
		private Image background2=null;
		private string resultText=string.Empty;
		/// <summary>
		/// Picture blitted by OnPaintBackground. It is either one of the background images itself
		/// or a copy that ReDraw or ReDraw2 built from one.
		/// </summary>
		private Image drawImage;
		#endregion

		#region public fields
		public ConvertorClasses.Measure Measure;
		public bool IsClicked=false;
		public bool IsVisible=false;
		public string Text=string.Empty;
		private int   plusMinusPressed=0; // the + or - keys were pressed
		public Color  errorTextColor=Color.Red;
		#endregion

		#region public properties
		public string ResultText
		{
			get{return resultText;}
			set{resultText=value;}
		}

		public Image Background 
		{
			get{ return background;}
			// Assigning a background also makes it the painted picture right away, before any
			// ReDraw builds a decorated copy.
			set
			{
				background=value;
				drawImage=value;
			}
		}

		public Image Background2 
		{
			get{ return background2;}
			set
			{
				background2=value;
				drawImage=value;
			}
		}

		public string Text_
		{
			get{return this.Text;}
			set{this.Text=value;}
		}
		#endregion

		#region private fields
		private Label lblMeasure = new Label();
		/// <summary>
		/// Index in Text of the first visible character.
		/// </summary>
		private int currentPos=0;
		/// <summary>
		/// Changed by SetText, MoveLeft and MoveRight; it stays -1 until SetText runs.
		/// </summary>
		private int position=-1;
		private bool moveLeft=false;
		public Font Font=new Font("Arial",12,FontStyle.Regular);
		public Font MeasureFont=new Font("Arial",8,FontStyle.Bold);
		private bool ErrorMessageVisible=false;
		private string ErrorMessage="Err";
		private int errorMessageX=15;
		private int errorMessageY=30;
		/// <summary>
		/// Width of the visible window in characters.
		/// </summary>
		private int movabelTextLength=19;
		private bool moveRight=false;
		private float x=0;
		#endregion		

		#region public methods
		public TextBoxConv()
		{}

		public void ReDraw()
		{
			// Drawing goes onto a copy so the stored background stays unmarked. The previous
			// picture is disposed only when it is such a copy and not one of the two backgrounds,
			// which the properties still hold.
			Image old=drawImage;
			drawImage=InitPicture(CopyBitmap(background));
			if(old!=null && old!=background && old!=background2)
				old.Dispose();
			this.Invalidate();
		}
	
		public void ReDraw2()
		{
			Image old=drawImage;
			drawImage=InitPicture(CopyBitmap(background2));
			if(old!=null && old!=background && old!=background2)
				old.Dispose();
			this.Invalidate();
		}

		public void ShowErrorMessage()
		{
			ErrorMessageVisible=true;
			ReDraw();
		}

		public void HideErrorMessage()
		{
			ErrorMessageVisible=false;
			ReDraw();
		}

		public void AddText(string str)
		{
			this.Text+=str;
			this.plusMinusPressed=0;

			this.VisibleString=this.Text;

			// Advances the window until it ends at the end of Text. With a 21-character Text and
			// currentPos 0, the loop runs twice, leaving currentPos at 2 and the last 19
			// characters visible.
			while(currentPos+movabelTextLength<this.Text.Length)
			{
				VisibleString=Text.Substring(Text.Length-movabelTextLength,movabelTextLength);
				currentPos++;
			}
		}

		public void ReplaceLastChar(string str)
		{			
			// On an empty Text nothing is removed and str is not added, so the text stays empty.
			if(this.Text.Length>0)
			{
				this.Text=this.Text.Remove(this.Text.Length-1,1)+str;
			}

			// This Substring relies on currentPos plus 19 not running past the end of Text.
			if(Text.Length>movabelTextLength)
			{
				this.VisibleString=Text.Substring(this.currentPos,this.movabelTextLength);
			}
			else
			{
				this.VisibleString=Text;
			}
			this.ReDraw();
		}

		public void SetText(string str)
		{
			this.Text=str;
			// The whole string becomes visible, even when it is longer than the window, until a
			// move or an edit narrows it.
			this.VisibleString=str;
			this.position=Text.Length;
			this.currentPos=0;
			this.plusMinusPressed=0;
		}

		public void MoveLeft()
		{
			if(currentPos>0)
			{
				currentPos--;
				VisibleString=Text.Substring(currentPos,movabelTextLength);
				// The first step left right after a step right leaves position unchanged;
				// MoveRight does the same when the direction changes the other way.
				if(!moveRight)
					position--;
				moveLeft=true;
				moveRight=false;
				ReDraw();

			}
		}

		public void MoveRight()
		{
			// Scrolls only while characters remain beyond the window's right end.
			if(this.currentPos+this.movabelTextLength<this.Text.Length)
			{
				currentPos++;
				VisibleString=Text.Substring(currentPos,movabelTextLength);
				if(position<Text.Length)
				{
					if(!moveLeft)
						position++;

					moveRight=true;
					moveLeft=false;
				}
				ReDraw();
			}
		}
		#endregion

		#region private methods
		protected Bitmap CopyBitmap(Image source)
		{
			return new Bitmap(source);
		}


		/// <summary>
		/// Draws onto the bitmap the base returns: the error text when it is shown, the measure
		/// name at the top left, and either the input prompt or blank spaces, depending on
		/// IsClicked.
		/// </summary>
		public override Image InitPicture(Image img)
		{
			Image bmp=base.InitPicture(img);

			Graphics gr=System.Drawing.Graphics.FromImage(bmp);
			
			if(ErrorMessageVisible)
			{
				SolidBrush errorBrush=new SolidBrush(this.errorTextColor);
				gr.DrawString(ErrorMessage,errorTextFont,errorBrush,errorMessageX,errorMessageY);
				errorBrush.Dispose();
			}

			SolidBrush brush=new SolidBrush(ForeColor);
			gr.DrawString(Measure.Name,MeasureFont,brush,5,2);

			if(IsClicked)
			{
				gr.DrawString("INPUT VALUE", MeasureFont, brush, 82, 2);
			}
			else
			{
				gr.DrawString("           ", MeasureFont, brush, 85, 2);
			}
			brush.Dispose();
			gr.Dispose();

			return img;
		}

		private void DrawNumericSymbols(string str,int x,Graphics gr,System.Drawing.Imaging.ImageAttributes attr)
		{
			int len=0;

			// The first pass sums glyph widths so the number can be right-aligned. Characters
			// other than digits, comma and period add nothing and are skipped in both passes.
			for(int i=0;i<str.Length;i++)
			{
				if(str[i]==',' || str[i]=='.')
					len+=((Symbol)SymbolCoordinates.HtSymbols["decimal separator"]).Width;

				if(str[i]=='0')
					len+=((Symbol)SymbolCoordinates.HtSymbols["zero"]).Width;
				if(str[i]=='1')
					len+=((Symbol)SymbolCoordinates.HtSymbols["one"]).Width;
				if(str[i]=='2')
					len+=((Symbol)SymbolCoordinates.HtSymbols["two"]).Width;
				if(str[i]=='3')
					len+=((Symbol)SymbolCoordinates.HtSymbols["three"]).Width;
				if(str[i]=='4')
					len+=((Symbol)SymbolCoordinates.HtSymbols["four"]).Width;
				if(str[i]=='5')
					len+=((Symbol)SymbolCoordinates.HtSymbols["five"]).Width;
				if(str[i]=='6')
					len+=((Symbol)SymbolCoordinates.HtSymbols["six"]).Width;
				if(str[i]=='7')
					len+=((Symbol)SymbolCoordinates.HtSymbols["seven"]).Width;
				if(str[i]=='8')
					len+=((Symbol)SymbolCoordinates.HtSymbols["eight"]).Width;
				if(str[i]=='9')
					len+=((Symbol)SymbolCoordinates.HtSymbols["nine"]).Width;
			}
			

			// Starts the glyphs so they end about 10 pixels from the right edge. The drawing pass
			// adds a one-pixel gap per glyph that this sum does not include. With Width 100 and
			// two 7-pixel digits, temp is 76 and the glyphs land at 76 and 84.
			int temp=this.Width-len-10;
			
			for(int i=0;i<str.Length;i++)
			{
				if(str[i]==',' || str[i]=='.')
				{
					DrawSymbol(gr,(Symbol)SymbolCoordinates.HtSymbols["decimal separator"],temp,attr);
					temp+=((Symbol)SymbolCoordinates.HtSymbols["decimal separator"]).Width+1;
				}

				if(str[i]=='0')
				{
					DrawSymbol(gr,(Symbol)SymbolCoordinates.HtSymbols["zero"],temp,attr);
					temp+=((Symbol)SymbolCoordinates.HtSymbols["zero"]).Width+1;
				}
				if(str[i]=='1')
				{
					DrawSymbol(gr,(Symbol)SymbolCoordinates.HtSymbols["one"],temp,attr);
					temp+=((Symbol)SymbolCoordinates.HtSymbols["one"]).Width+1;
				}
				if(str[i]=='2')
				{
					DrawSymbol(gr,(Symbol)SymbolCoordinates.HtSymbols["two"],temp,attr);
					temp+=((Symbol)SymbolCoordinates.HtSymbols["two"]).Width+1;
				}
				if(str[i]=='3')
				{
					DrawSymbol(gr,(Symbol)SymbolCoordinates.HtSymbols["three"],temp,attr);
					temp+=((Symbol)SymbolCoordinates.HtSymbols["three"]).Width+1;
				}
				if(str[i]=='4')
				{
					DrawSymbol(gr,(Symbol)SymbolCoordinates.HtSymbols["four"],temp,attr);
					temp+=((Symbol)SymbolCoordinates.HtSymbols["four"]).Width+1;
				}
				if(str[i]=='5')
				{
					DrawSymbol(gr,(Symbol)SymbolCoordinates.HtSymbols["five"],temp,attr);
					temp+=((Symbol)SymbolCoordinates.HtSymbols["five"]).Width+1;
				}
				if(str[i]=='6')
				{
					DrawSymbol(gr,(Symbol)SymbolCoordinates.HtSymbols["six"],temp,attr);
					temp+=((Symbol)SymbolCoordinates.HtSymbols["six"]).Width+1;
				}
				if(str[i]=='7')
				{
					DrawSymbol(gr,(Symbol)SymbolCoordinates.HtSymbols["seven"],temp,attr);
					temp+=((Symbol)SymbolCoordinates.HtSymbols["seven"]).Width+1;
				}
				if(str[i]=='8')
				{
					DrawSymbol(gr,(Symbol)SymbolCoordinates.HtSymbols["eight"],temp,attr);
					temp+=((Symbol)SymbolCoordinates.HtSymbols["eight"]).Width+1;
				}
				if(str[i]=='9')
				{
					DrawSymbol(gr,(Symbol)SymbolCoordinates.HtSymbols["nine"],temp,attr);
					temp+=((Symbol)SymbolCoordinates.HtSymbols["nine"]).Width+1;
				}
			}
		}

		private void DrawSymbol(Graphics gr,Symbol symbol,int temp,System.Drawing.Imaging.ImageAttributes attr)
		{
			// Copies the glyph's cell from the shared SmallFontImage into a rectangle of the same
			// size at the given x, 15 pixels from the top.
			gr.DrawImage(TextBoxBase.SmallFontImage,new Rectangle(temp,15,symbol.Width,symbol.Height),symbol.Left,symbol.Top ,symbol.Width,symbol.Height,GraphicsUnit.Pixel,attr);
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			// ensure the bit map image is loaded otherwise just call the base
			if(drawImage!=null)
			{
				// Drawn at its own size with no scaling, and the base background paint is skipped.
				e.Graphics.DrawImage(drawImage,0,0);
				return;
			}
			else
				base.OnPaintBackground(e);
		}
		#endregion	
	}
}
