/*
 * Keeps a typed arithmetic expression in Text and shows a 27-character window of it, starting at
 * currentPos, together with a result string. AddText, RemoveLastNum, ReplaceLastChar and SetText
 * rewrite Text around its last operator and recompute the window into VisibleString. AddText and
 * SetText do not repaint, so a ReDraw call must follow them. ReDraw copies Background, and
 * InitPicture draws onto that copy: the expression as GDI text, the result through the base
 * class's glyph sheet, and the error and "M" marks. OnPaintBackground then paints the copy, so
 * Background must be set before the first ReDraw.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Common;

namespace Talridor.Controls
{
	public class TalridorTextBox : Talridor.Controls.TextBoxBase
	{
		/// <summary>
		/// The image OnPaintBackground paints: Background itself until the first ReDraw, then a
		/// copy that InitPicture has drawn on.
		/// </summary>
		private System.Drawing.Image drawImage;
		private Font resultTextFont= new Font("Arial",12,FontStyle.Regular);	
		private Font errorTextFont= new Font("Arial",10,FontStyle.Regular);
		public Font Font=new Font("Arial",10,FontStyle.Regular);
		public int MovableTextX=22;
		public int MovableTextY=5;
		public int ResultTextX=80;
		public int ResultTextY=30;
		private bool ErrorMessageVisible=false;
		private string ErrorMessage="Err";		
		public Color errorTextColor=Color.Red;
		public Color ResultTextColor=Color.Black;
		private int errorMessageX=10;
		private int errorMessageY=34;
		public int MTextX=0;
		public int MTextY=0;
		private int MStringX=10;
		private int MStringY=22;
		public Font MStringFont=new Font("Arial",10,FontStyle.Regular);		
		private bool _MStringVisible=false;
		public Color MStringColor=Color.Black;
		private string resultText="";
		private Image background=null;
		public string Text="";
		/// <summary>
		/// Counts +- presses since the last other input; an odd count means the last operand is
		/// wrapped in "(-...)" and the next press unwraps it.
		/// </summary>
		private int plusMinusPressed = 0;
		/// <summary>
		/// Index in Text of the first visible character; after AddText it equals max(0, Text.Length
		/// - 27), so the window ends at the end of the text.
		/// </summary>
		private int currentPos=0;
		private int position=-1;
		private bool moveLeft=false;		
		private int movabelTextLength=27;
		private bool moveRight=false;
		private float x=0;
		public TalridorTextBox()
		{
			
		}
		public Font ResultTextFont
		{
			get
			{
				return resultTextFont;
			}
			set
			{
				resultTextFont=value;
			}
			
		}
		public void ReDraw()
		{			
			Image old=drawImage;
			// Drawing on a copy leaves background unmarked, so each ReDraw starts again from the
			// plain image.
			drawImage=InitPicture(CopyBitmap(background));			
			// The Background setter makes drawImage the background itself, so disposing it here
			// would destroy the image that later copies are taken from.
			if (old!=null && old!=background)
				old.Dispose();
			Invalidate();						
		}
		
		public string ResultText
		{
			get
			{
				return resultText;
			}
			set
			{
				resultText=value;			
			}
		}
		public Image Background
		{
			get
			{
				return background;
			}
			set
			{				
				background=value;
				drawImage=value;
			}
		}
		public string Text_
		{
			get
			{
				return Text;
			}
			set
			{
				Text=value;
			}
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
		public void RemoveLastNum()
		{
			int plusIndex=Text.LastIndexOf("+");
			int minusIndex=Text.LastIndexOf("-");
			int multyIndex=Text.LastIndexOf("*");
			int divideIndex=Text.LastIndexOf("/");
			int equalIndex=Text.LastIndexOf("=");
						
			// '=' is not considered here, and with no operator maxIndex is -1, so the whole text
			// is removed. For example "12+345" becomes "12+", "5*(-3)" becomes "5*", and text
			// ending in an operator is left unchanged.
			int maxIndex=Math.Max(Math.Max(plusIndex,minusIndex),Math.Max(multyIndex,divideIndex));
			// A wrapped operand is cut together with its brackets; otherwise the '-' inside would
			// count as the last operator, and "5*(-3)" would become "5*(-".
			if (Text.EndsWith(")"))
				maxIndex=Text.LastIndexOf("(")-1;
			
			if (maxIndex!=Text.Length-1)
			{
				Text=Text.Remove(maxIndex+1, Text.Length-(maxIndex+1));
			}
			// Any wrapped operand has been removed, so the +- parity starts again.
			plusMinusPressed=0;
			// A shorter text moves the window back, so it still ends at the end of the text.
			currentPos=Math.Max(0,Math.Min(currentPos,Text.Length-movabelTextLength));
			if (Text.Length>movabelTextLength)
				VisibleString=Text.Substring(currentPos,movabelTextLength);
			else
				VisibleString=Text;
			ReDraw();
        }
		public void AddText(string str)
		{
			// √ goes in front of the current operand, after the last operator or '='; "8+4"
			// becomes "8+√4" and "9" becomes "√9".
			if (str=="√")
			{
				int plusIndex=Text.LastIndexOf("+");
				int minusIndex=Text.LastIndexOf("-");
				int multyIndex=Text.LastIndexOf("*");
				int divideIndex=Text.LastIndexOf("/");
				int equalIndex=Text.LastIndexOf("=");
						
				int maxIndex=Math.Max(Math.Max(plusIndex,minusIndex),Math.Max(multyIndex,divideIndex));
				maxIndex=Math.Max(maxIndex,equalIndex);
				if (maxIndex!=-1)
				{
					Text=Text.Insert(maxIndex+1,str);
				}
				else
				{
					Text=Text.Insert(0,str);
				}
				plusMinusPressed = 0;
			}
			else if(str == "+-")
			{
				
				// Even count wraps the operand. After '=', or with no operator at all (both
				// indexes are -1), the text up to and including '=' is dropped and the rest is
				// wrapped, so "2*3=6" becomes "(-6)" and "4" becomes "(-4)". A negative result
				// such as "5-8=-3" just loses its minus and becomes "3".
				if (plusMinusPressed % 2 == 0)
				{
					int plusIndex=Text.LastIndexOf("+");
					int minusIndex=Text.LastIndexOf("-");
					int multyIndex=Text.LastIndexOf("*");
					int divideIndex=Text.LastIndexOf("/");
					int equalIndex=Text.LastIndexOf("=");
						
					int maxIndex=Math.Max(Math.Max(plusIndex,minusIndex),Math.Max(multyIndex,divideIndex));
					maxIndex=Math.Max(maxIndex,equalIndex);
					if ((maxIndex==Text.LastIndexOf("="))||(((maxIndex==Text.LastIndexOf("-"))&&(Text.LastIndexOf("-")==Text.LastIndexOf("=")+1))))
					{
						bool flag=false;
						if (maxIndex!=-1 && maxIndex==Text.LastIndexOf("-"))
						{
							Text=Text.Remove(0,maxIndex+1);
							flag = true;
							// Nothing is wrapped, so the count stays even and the next press wraps.
							plusMinusPressed++;
						}
						else
						{
							Text=Text.Remove(0,maxIndex+1);
						}
						// currentPos moves left by the number of removed characters and stops at
						// 0.
						currentPos-=maxIndex+1;
						if (currentPos<0)
							currentPos=0;
						if (flag == false)
						{
							Text = Text.Insert(0, "(-");
							Text += ")";
						}
					}
					else
					{
						// "8+4" becomes "8+(-4)"; the closing bracket goes at the end because the
						// operand is the tail of the text.
						Text=Text.Insert(maxIndex+1,"(-");
						Text += ")";
					}
				}
				else
				{
					// Odd count undoes the wrap by removing the last ')' and the "(-" at the last
					// '(', so "8+(-4)" becomes "8+4".
					Text = Text.Remove(Text.LastIndexOf(")"), 1);
					Text = Text.Remove(Text.LastIndexOf("("), 2);
				}
				plusMinusPressed++;
			}
			else if (str=="1/n")
			{
				
				int plusIndex=Text.LastIndexOf("+");
				int minusIndex=Text.LastIndexOf("-");
				int multyIndex=Text.LastIndexOf("*");
				int divideIndex=Text.LastIndexOf("/");
				int equalIndex=Text.LastIndexOf("=");
						
				int maxIndex=Math.Max(Math.Max(plusIndex,minusIndex),Math.Max(multyIndex,divideIndex));
				maxIndex=Math.Max(maxIndex,equalIndex);
				// After '=' only "1/" plus the result remains ("2*3=6" becomes "1/6"). Otherwise
				// "1/" prefixes the current operand ("8+4" becomes "8+1/4", "-5+4" becomes
				// "-5+1/4"). The +- counter is left as is.
				if ((maxIndex==Text.LastIndexOf("="))||((maxIndex==Text.LastIndexOf("-"))&&(Text.LastIndexOf("-")==Text.LastIndexOf("=")+1)))
				{
					Text=Text.Remove(0,maxIndex+1);
					currentPos-=maxIndex+1;
					if (currentPos<0)
						currentPos=0;
					Text=Text.Insert(0,"1/");
				}
				else
				{
					Text=Text.Insert(maxIndex+1,"1/");
				}
			}

			else
			{
				Text += str;
				plusMinusPressed=0;
			}
			// The clamp and the loop leave currentPos at max(0, Text.Length - 27). For example,
			// with 30 characters and currentPos 0, the loop steps it to 3 and shows characters 3
			// to 29.
			currentPos=Math.Max(0,Math.Min(currentPos,Text.Length-movabelTextLength));
			VisibleString=Text.Substring(currentPos,Math.Min(movabelTextLength,Text.Length));
			while(currentPos+movabelTextLength<Text.Length)
			{
				VisibleString=Text.Substring(Text.Length-movabelTextLength,movabelTextLength);
				currentPos++;
			}
		}
		public void ReplaceLastChar(string str)
		{
			// On empty text str is dropped. Otherwise the length does not change, so the window
			// taken from currentPos keeps its bounds.
			if (Text.Length>0)
			{
				Text=Text.Remove(Text.Length-1,1);
				Text+=str;
			}	
			if (Text.Length>movabelTextLength)
				VisibleString=Text.Substring(currentPos,movabelTextLength);
			else
				VisibleString=Text;
			ReDraw();
        }
		/// <summary>
		/// Resets the scroll to the start and shows str whole, even when it is longer than 27
		/// characters; it does not repaint.
		/// </summary>
		public void SetText(string str)
		{
			Text=str;
			VisibleString=str;
			position=Text.Length;
			currentPos=0;
			plusMinusPressed=0;
		}
		public void MoveLeft()
		{
			if (currentPos>0)
			{
				currentPos--;
				VisibleString=Text.Substring(currentPos,movabelTextLength);
				// InitPicture clears moveLeft and moveRight during each ReDraw, so the flags only
				// hold between a move and its repaint.
				if (!moveRight)
					position--;
				moveLeft=true;
				moveRight=false;
				ReDraw();
			}
		}
		public void MoveRight()
		{
			if ((currentPos+movabelTextLength)<Text.Length)
			{
				currentPos++;
				VisibleString=Text.Substring(currentPos,movabelTextLength);
				if (position<Text.Length)
				{
					if (!moveLeft)
						position++;
					moveRight=true;
					moveLeft=false;
				}
				ReDraw();
			}
		}
		protected Bitmap CopyBitmap(Image source)
		{
			Bitmap result = new Bitmap(source);						
			return result;
		}
		/// <summary>
		/// Draws the window text at MovableTextX/MovableTextY and then the result through the base
		/// glyph drawing, placed from the right edge at y 30 with the big font. The error text and
		/// the "M" mark are drawn last, when visible. A null image gives null.
		/// </summary>
		public override Image InitPicture(Image img)
		{		
			if (img==null)
				return null;
            
			Graphics gr = Graphics.FromImage(img);			
			x=MovableTextX;	
			gr.DrawString(VisibleString, Font,new SolidBrush(ForeColor),x, MovableTextY);
			// base.InitPicture draws VisibleString, so it holds resultText only meanwhile.
			string history=VisibleString;
			VisibleString=resultText;
			base.InitPicture(img);          
			VisibleString=history;
			gr.Dispose();
			gr = Graphics.FromImage(img);
			if (ErrorMessageVisible)
				gr.DrawString(ErrorMessage,errorTextFont,new SolidBrush(errorTextColor),errorMessageX,errorMessageY);
			if (_MStringVisible)
				gr.DrawString("M",MStringFont,new SolidBrush(MStringColor),MStringX,MStringY);
			moveRight=false;
			moveLeft=false;
			gr.Dispose();
			return img;
		}
		public void ShowMString()
		{
			_MStringVisible=true;
			ReDraw();
		}
		public void HideMString()
		{
			_MStringVisible=false;				
			ReDraw();			
		}
		/// <summary>
		/// Paints the prepared image in place of the default background, which appears only while
		/// no image is set.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{	
			if (drawImage!=null)
				e.Graphics.DrawImage(drawImage,0,0);
			else
				base.OnPaintBackground(e);
		}				

	}
}
