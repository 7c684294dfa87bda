using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ConvertorClasses;

namespace PocketMeasureConverter
{
	/// <summary>
	/// The main window: it holds the converter and the calculator panels, of which one is shown
	/// at a time.
	/// </summary>
	public class frmMain : Form
	{
		public static frmConvertor Convertor;
		public static frmCalculator Calculator;

		/// <summary>
		/// The font sheets come first, since every text box draws its digits from them. The
		/// converter panel fills the categories and the glyph table, so it is created before the
		/// currency rates are read and before the calculator.
		/// </summary>
		public frmMain()
		{
			Assembly currentAssembly = Assembly.GetExecutingAssembly();
			Talridor.Controls.TextBoxBase.SmallFontImage = new Bitmap(currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Font_Resources.smallFont.png"));
			Talridor.Controls.TextBoxBase.BigFontImage = new Bitmap(currentAssembly.GetManifestResourceStream("PocketMeasureConverter.Font_Resources.bigFont.png"));

			this.Text = "PocketMeasureConverter";
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.ClientSize = new Size(240, 320);

			Convertor = new frmConvertor();
			Currency.ReadCurrenciesCoefInXml(Path.Combine(Path.GetDirectoryName(currentAssembly.Location), "currencies.xml"));
			Calculator = new frmCalculator();

			Convertor.Location = new Point(0, 0);
			Convertor.Size = this.ClientSize;
			Convertor.MouseUp += new MouseEventHandler(this.Convertor_MouseUp);
			Calculator.Location = new Point(0, 0);
			Calculator.Size = this.ClientSize;
			this.Controls.Add(Convertor);
			this.Controls.Add(Calculator);
			Convertor.Show();
			Calculator.Hide();
		}

		private void Convertor_MouseUp(object sender, MouseEventArgs e)
		{
			Convertor.OpenLink(e);
		}

		[STAThread]
		static void Main()
		{
			Application.Run(new frmMain());
		}
	}
}
