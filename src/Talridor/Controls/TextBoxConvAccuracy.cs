/*
 * A small display for an accuracy number, drawn over a background loaded from an embedded
 * resource. Setting AccuracyNumberValue updates VisibleString only. Redraw then renders a copy of
 * the background through InitPicture and invalidates the control so OnPaintBackground can blit it.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Web.Services;

using Talridor.Controls;
using Common;
using System.IO;
using System.Reflection;

namespace Talridor.Controls
{
	public class TextBoxConvAccuracy:TextBoxBase
	{
		#region private field
		private string s="";
		private Font ShowFont=new Font("Arial",14,FontStyle.Regular);
		private string text="";
		private int accuracyNumberValue=0;
		private Image drawImage;
		private Image background;
		#endregion
		
		#region public properties
	
		public int AccuracyNumberValue
		{
			get{return accuracyNumberValue;}
			set 
			{
				// Setting the same value again leaves VisibleString untouched.
				if(value!=accuracyNumberValue)
				{
					accuracyNumberValue=value;
					VisibleString=accuracyNumberValue.ToString();
				}
			}
		}
	
		#endregion

		#region constructor
		public TextBoxConvAccuracy(Assembly assembly)
		{
			s=System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);

			// The resource is read from the assembly passed in, not from the one running this
			// code.
			Stream strm = assembly.GetManifestResourceStream("PocketMeasureConverter.Buttons_Resources.accuracyBackground.gif");
			background=new Bitmap(strm);

			s=System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
			strm = assembly.GetManifestResourceStream("PocketMeasureConverter.Font_Resources.font.fnt");
			if(strm!=null)
				strm.Close();
		}
		#endregion
			
		#region public methods
		protected Bitmap CopyBitmap(Image source)
		{
			return new Bitmap(source);
		}
		public void  Redraw()
		{
			// A fresh copy is made on each call so the loaded background is never drawn on.
			drawImage=InitPicture(CopyBitmap(background));
			this.Invalidate();
			
		}
    	
		public void AddText(string str)
		{
			this.text = str;
		}

		#endregion

		#region private methods
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			// ensure the bit map image is loaded otherwise just call the base
			if(drawImage!=null)
			{
				e.Graphics.DrawImage(drawImage,0,0);
				return;
			}
			else
				base.OnPaintBackground(e);
		}
		#endregion	
	}
}
