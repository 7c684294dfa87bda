using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using ConvertorClasses;
using Xunit;

namespace PocketMeasureConverter.Tests
{
	[Collection("Program")]
	public class CurrencyTests
	{
		static readonly string FilePath = Path.Combine(Path.GetDirectoryName(typeof(frmMain).Assembly.Location), "currencies.xml");

		static Measure[] Currencies
		{
			get { return ((ICategory)Categories.HTCategories[16]).Measures; }
		}

		static Measure Unit(string name)
		{
			return Currencies.Single(m => m.Name == name);
		}

		[Fact]
		public void CurrencyShowsTheRatesReadFromTheFileAndItsDate()
		{
			XmlDocument file = new XmlDocument();
			file.Load(FilePath);
			XmlNodeList rows = file.SelectNodes("/NewDataSet/Currencies");
			Assert.Equal(Currencies.Select(m => m.Name), rows.Cast<XmlNode>().Select(r => r["Abbreviation"].InnerText));
			// The file's rows give the units' names and factors in the same order, and
			// double.Parse reads them in the current culture.
			Assert.Equal(rows.Cast<XmlNode>().Select(r => double.Parse(r["Coeficient"].InnerText)), Currencies.Select(m => m.OwnCoef));

			ConvertorTests.Category(16);
			ConvertorTests.Keys("C1");
			Assert.Equal((Unit("EUR").OwnCoef / Unit("USD").OwnCoef).ToString("0.00"), ConvertorTests.Rows()[1].Text);
			using (Bitmap screen = new Bitmap(240, 320))
			using (Graphics graphics = Graphics.FromImage(screen))
			{
				// Paints into an off-screen bitmap and asserts nothing, so this part fails only if
				// OnPaint throws.
				ProgramFixture.Invoke(frmMain.Convertor, "OnPaint", new PaintEventArgs(graphics, new Rectangle(0, 0, 240, 320)));
			}
		}

		[Fact]
		public void RefreshFetchesEveryRateFromTheStandInAndSavesThem()
		{
			Assert.Equal(1, Currency.GetCurrenciesFromWeb());

			string server = Path.Combine(ProgramFixture.RepositoryPath(), "stubs", "currency-service");
			Process stub = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(server, "server.py") + "\"") { UseShellExecute = false });
			try
			{
				// Polls up to 100 times, 100 ms apart, until a TCP connection succeeds.
				for (int tries = 0; !Listening(); tries++)
				{
					Assert.True(tries < 100, "the currency stand-in did not start");
					System.Threading.Thread.Sleep(100);
				}
				Assert.Equal(0, Currency.GetCurrenciesFromWeb());
			}
			finally
			{
				// Killed in finally so the server does not outlive a failed assertion.
				stub.Kill();
			}
			double eurPerUsd = double.Parse(Regex.Match(File.ReadAllText(Path.Combine(server, "rates.json")), "\"EUR\": ([0-9.]+)").Groups[1].Value);
			// The stored EUR factor is the inverse of the served rate, so a rate of 0.5 would give
			// 2.
			Assert.Equal(1 / eurPerUsd, Unit("EUR").OwnCoef, 12);
			Assert.Equal(DateTime.Today, Convert.ToDateTime(Currency.dataSet.Tables["LastDateUpdated"].Rows[0]["Date"]).Date);

			// Putting another factor in memory and reading the file again shows that the refresh
			// also wrote the new rate to disk.
			Unit("EUR").OwnCoef = 1;
			Currency.ReadCurrenciesCoefInXml(FilePath);
			Assert.Equal(1 / eurPerUsd, Unit("EUR").OwnCoef, 9);
		}

		static bool Listening()
		{
			try
			{
				using (new TcpClient("127.0.0.1", 8731))
					return true;
			}
			catch (SocketException)
			{
				return false;
			}
		}
	}
}
