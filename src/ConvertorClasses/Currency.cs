/*
 * Keeps a fixed list of currencies whose coefficients are measured against USD, refreshes them
 * from a remote conversion service, and saves or reloads them through an XML file so the last
 * rates survive a restart. The measure array, the code lookup and the DataSet are static, so every
 * instance and every static method works on the same data. InitializeMeasures must run first,
 * because both the web refresh and the XML reload write into the Measure objects it creates.
 * GetCurrenciesFromWeb copies fresh coefficients into the DataSet and writes the file;
 * ReadCurrenciesCoefInXml reads the file back and copies its rows into the array by position.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.Xml;

namespace ConvertorClasses
{
	//16.Currency
	//
	public class Currency: ICategory
	{
		/// <summary>
		/// Thirty-four slots for the currencies set at indices 0 to 33; this index order is also
		/// the row order written to and read from the XML file.
		/// </summary>
		static Measure[] measures = new Measure[34];
		private int categoryId;
		/// <summary>
		/// Maps each currency code to the same Measure object held in the array, so a coefficient
		/// updated through this table also changes the array entry.
		/// </summary>
		static private Hashtable htCurrencies = new Hashtable();
		/// <summary>
		/// Shared holder for the Currencies table, one coefficient and code per row, and the
		/// LastDateUpdated table, one timestamp row; it is what gets written to and read from the
		/// XML file.
		/// </summary>
		static public DataSet dataSet = new DataSet();
		
		/// <summary>
		/// Builds the two tables in the static DataSet. The columns are created without a type, so
		/// they hold strings, and Coeficient comes before Abbreviation, which is the order the row
		/// arrays in GetCurrenciesFromWeb rely on.
		/// </summary>
		public Currency()
		{
			DataTable dt = new DataTable("Currencies");
			DataColumn dc = new DataColumn("Coeficient");
			dt.Columns.Add(dc);
			dc = new DataColumn("Abbreviation");
			dt.Columns.Add(dc);
			dataSet.Tables.Add(dt);

			dt = new DataTable("LastDateUpdated");
			dc = new DataColumn("Date");
			dt.Columns.Add(dc);
			dataSet.Tables.Add(dt);
		}

		/// <summary>
		/// Fills the array and the code lookup together, and records on each entry the matching
		/// service currency value. Because both collections are static and Hashtable.Add throws on
		/// an existing key, this must run only once per process.
		/// </summary>
		public void InitializeMeasures()
		{
			Measure m = new Measure();
			m.Name = "EUR";
			m.OwnCoef = 1;	//during initialization, each 'Currency' has a coefficient of 1
			m.Currency = PocketMeasureConverter.WebServiceX.Currency.EUR;
			measures[0] = m;
			htCurrencies.Add(m.Name, m);

			m = new Measure();
			// USD is never updated by GetCurrenciesFromWeb, so its coefficient stays 1 and serves
			// as the base for all the others.
			m.Name = "USD";
			m.OwnCoef = 1;
			m.Currency = PocketMeasureConverter.WebServiceX.Currency.USD;
			measures[1] = m;
			htCurrencies.Add(m.Name, m);

			m = new Measure();
			m.Name = "JPY";
			m.OwnCoef = 1;
			m.Currency = PocketMeasureConverter.WebServiceX.Currency.JPY;
			measures[2] = m;
			htCurrencies.Add(m.Name, m);

			m = new Measure();
			m.Name = "GBP";
			m.OwnCoef = 1;
			m.Currency = PocketMeasureConverter.WebServiceX.Currency.GBP;
			measures[3] = m;
			htCurrencies.Add(m.Name, m);

			m = new Measure();
			m.Name = "CHF";
			m.OwnCoef = 1;
			m.Currency = PocketMeasureConverter.WebServiceX.Currency.CHF;
			measures[4] = m;
			htCurrencies.Add(m.Name, m);

			m = new Measure();
			m.Name = "DKK";
			m.OwnCoef = 1;
			m.Currency = PocketMeasureConverter.WebServiceX.Currency.DKK;
			measures[5] = m;
			htCurrencies.Add(m.Name, m);

			m = new Measure();
			m.Name = "NOK";
			m.OwnCoef = 1;
			m.Currency = PocketMeasureConverter.WebServiceX.Currency.NOK;
			measures[6] = m;
			htCurrencies.Add(m.Name, m);

			m = new Measure();
			m.Name = "SEK";
			m.OwnCoef = 1;
			m.Currency = PocketMeasureConverter.WebServiceX.Currency.SEK;
			measures[7] = m;
			htCurrencies.Add(m.Name, m);

			m = new Measure();
			m.Name = "AUD";
			m.OwnCoef = 1;
			m.Currency = PocketMeasureConverter.WebServiceX.Currency.AUD;
			measures[8] = m;
			htCurrencies.Add(m.Name, m);

			m = new Measure();
			m.Name = "CAD";
			m.OwnCoef = 1;
			m.Currency = PocketMeasureConverter.WebServiceX.Currency.CAD;
			measures[9] = m;
			htCurrencies.Add(m.Name, m);

			m = new Measure();
			m.Name = "BRL";
			m.OwnCoef = 1;
			m.Currency = PocketMeasureConverter.WebServiceX.Currency.BRL;
			measures[10] = m;
			htCurrencies.Add(m.Name, m);

			m = new Measure();
			m.Name = "CZK";
			m.OwnCoef = 1;
			m.Currency = PocketMeasureConverter.WebServiceX.Currency.CZK;
			measures[11] = m;
			htCurrencies.Add(m.Name, m);

			m = new Measure();
			m.Name = "EEK";
			m.OwnCoef = 1;
			m.Currency = PocketMeasureConverter.WebServiceX.Currency.EEK;
			measures[12] = m;
			htCurrencies.Add(m.Name, m);

			m = new Measure();
			m.Name = "HKD";
			m.OwnCoef = 1;
			m.Currency = PocketMeasureConverter.WebServiceX.Currency.HKD;
			measures[13] = m;
			htCurrencies.Add(m.Name, m);

			m = new Measure();
			m.Name = "HRK";
			m.OwnCoef = 1;
			m.Currency = PocketMeasureConverter.WebServiceX.Currency.HRK;
			measures[14] = m;
			htCurrencies.Add(m.Name, m);

			m = new Measure();
			m.Name = "HUF";
			m.OwnCoef = 1;
			m.Currency = PocketMeasureConverter.WebServiceX.Currency.HUF;
			measures[15] = m;
			htCurrencies.Add(m.Name, m);

			m = new Measure();
			m.Name = "IDR";
			m.OwnCoef = 1;
			m.Currency = PocketMeasureConverter.WebServiceX.Currency.IDR;
			measures[16] = m;
			htCurrencies.Add(m.Name, m);

			m = new Measure();
			m.Name = "ISK";
			m.OwnCoef = 1;
			m.Currency = PocketMeasureConverter.WebServiceX.Currency.ISK;
			measures[17] = m;
			htCurrencies.Add(m.Name, m);

			m = new Measure();
			m.Name = "KRW";
			m.OwnCoef = 1;
			m.Currency = PocketMeasureConverter.WebServiceX.Currency.KRW;
			measures[18] = m;
			htCurrencies.Add(m.Name, m);

			m = new Measure();
			m.Name = "LTL";
			m.OwnCoef = 1;
			m.Currency = PocketMeasureConverter.WebServiceX.Currency.LTL;
			measures[19] = m;
			htCurrencies.Add(m.Name, m);

			m = new Measure();
			m.Name = "LVL";
			m.OwnCoef = 1;
			m.Currency = PocketMeasureConverter.WebServiceX.Currency.LVL;
			measures[20] = m;
			htCurrencies.Add(m.Name, m);

			m = new Measure();
			m.Name = "MXN";
			m.OwnCoef = 1;
			m.Currency = PocketMeasureConverter.WebServiceX.Currency.MXN;
			measures[21] = m;
			htCurrencies.Add(m.Name, m);

			m = new Measure();
			m.Name = "MYR";
			m.OwnCoef = 1;
			m.Currency = PocketMeasureConverter.WebServiceX.Currency.MYR;
			measures[22] = m;
			htCurrencies.Add(m.Name, m);

			m = new Measure();
			m.Name = "NZD";
			m.OwnCoef = 1;
			m.Currency = PocketMeasureConverter.WebServiceX.Currency.NZD;
			measures[23] = m;
			htCurrencies.Add(m.Name, m);

			m = new Measure();
			m.Name = "PHP";
			m.OwnCoef = 1;
			m.Currency = PocketMeasureConverter.WebServiceX.Currency.PHP;
			measures[24] = m;
			htCurrencies.Add(m.Name, m);

			m = new Measure();
			m.Name = "PLN";
			m.OwnCoef = 1;
			m.Currency = PocketMeasureConverter.WebServiceX.Currency.PLN;
			measures[25] = m;
			htCurrencies.Add(m.Name, m);

			m = new Measure();
			m.Name = "RUB";
			m.OwnCoef = 1;
			m.Currency = PocketMeasureConverter.WebServiceX.Currency.RUB;
			measures[26] = m;
			htCurrencies.Add(m.Name, m);

			m = new Measure();
			m.Name = "SGD";
			m.OwnCoef = 1;
			m.Currency = PocketMeasureConverter.WebServiceX.Currency.SGD;
			measures[27] = m;
			htCurrencies.Add(m.Name, m);

			m = new Measure();
			m.Name = "SKK";
			m.OwnCoef = 1;
			m.Currency = PocketMeasureConverter.WebServiceX.Currency.SKK;
			measures[28] = m;
			htCurrencies.Add(m.Name, m);

			m = new Measure();
			m.Name = "THB";
			m.OwnCoef = 1;
			m.Currency = PocketMeasureConverter.WebServiceX.Currency.THB;
			measures[29] = m;
			htCurrencies.Add(m.Name, m);

			m = new Measure();
			m.Name = "TRY";
			m.OwnCoef = 1;
			m.Currency = PocketMeasureConverter.WebServiceX.Currency.TRY;
			measures[30] = m;
			htCurrencies.Add(m.Name, m);

			m = new Measure();
			m.Name = "ZAR";
			m.OwnCoef = 1;
			m.Currency = PocketMeasureConverter.WebServiceX.Currency.ZAR;
			measures[31] = m;
			htCurrencies.Add(m.Name, m);

			m = new Measure();
			m.Name = "XAU";
			m.OwnCoef = 1;
			m.Currency = PocketMeasureConverter.WebServiceX.Currency.XAU;
			measures[32] = m;
			htCurrencies.Add(m.Name, m);

			m = new Measure();
			m.Name = "CNY";
			m.OwnCoef = 1;
			m.Currency = PocketMeasureConverter.WebServiceX.Currency.CNY;
			measures[33] = m;
			htCurrencies.Add(m.Name, m);
		}

		/// <summary>
		/// Asks the service, for each currency other than USD, for the rate from USD and stores its
		/// reciprocal as the coefficient. With a rate of 0.8 for EUR, EUR gets 1.25, and Convert
		/// then turns 10 EUR into 10 * 1.25 / 1 = 12.5 USD. Returns 0 once the rates are stored and
		/// saved, and 1 if any service call throws.
		/// </summary>
		public static int GetCurrenciesFromWeb()
		{
			int i;
			// A new service proxy is created on each refresh; nothing from it is kept after the
			// method returns.
			PocketMeasureConverter.WebServiceX.CurrencyConvertor currencyConvertor = new PocketMeasureConverter.WebServiceX.CurrencyConvertor();
			
			//get ConversionRates from USD
			try 
			{
				((Measure)htCurrencies["EUR"]).OwnCoef = 1/ currencyConvertor.ConversionRate(PocketMeasureConverter.WebServiceX.Currency.USD, PocketMeasureConverter.WebServiceX.Currency.EUR); 
				((Measure)htCurrencies["AUD"]).OwnCoef = 1/ currencyConvertor.ConversionRate(PocketMeasureConverter.WebServiceX.Currency.USD, PocketMeasureConverter.WebServiceX.Currency.AUD); 
				((Measure)htCurrencies["BRL"]).OwnCoef = 1/ currencyConvertor.ConversionRate(PocketMeasureConverter.WebServiceX.Currency.USD, PocketMeasureConverter.WebServiceX.Currency.BRL); 
				((Measure)htCurrencies["CAD"]).OwnCoef = 1/ currencyConvertor.ConversionRate(PocketMeasureConverter.WebServiceX.Currency.USD, PocketMeasureConverter.WebServiceX.Currency.CAD); 
				((Measure)htCurrencies["CHF"]).OwnCoef = 1/ currencyConvertor.ConversionRate(PocketMeasureConverter.WebServiceX.Currency.USD, PocketMeasureConverter.WebServiceX.Currency.CHF); 
				((Measure)htCurrencies["CNY"]).OwnCoef = 1/ currencyConvertor.ConversionRate(PocketMeasureConverter.WebServiceX.Currency.USD, PocketMeasureConverter.WebServiceX.Currency.CNY); 
				((Measure)htCurrencies["CZK"]).OwnCoef = 1/ currencyConvertor.ConversionRate(PocketMeasureConverter.WebServiceX.Currency.USD, PocketMeasureConverter.WebServiceX.Currency.CZK); 
				((Measure)htCurrencies["DKK"]).OwnCoef = 1/ currencyConvertor.ConversionRate(PocketMeasureConverter.WebServiceX.Currency.USD, PocketMeasureConverter.WebServiceX.Currency.DKK); 
				((Measure)htCurrencies["EEK"]).OwnCoef = 1/ currencyConvertor.ConversionRate(PocketMeasureConverter.WebServiceX.Currency.USD, PocketMeasureConverter.WebServiceX.Currency.EEK); 
				((Measure)htCurrencies["GBP"]).OwnCoef = 1/ currencyConvertor.ConversionRate(PocketMeasureConverter.WebServiceX.Currency.USD, PocketMeasureConverter.WebServiceX.Currency.GBP); 
				((Measure)htCurrencies["HKD"]).OwnCoef = 1/ currencyConvertor.ConversionRate(PocketMeasureConverter.WebServiceX.Currency.USD, PocketMeasureConverter.WebServiceX.Currency.HKD); 
				((Measure)htCurrencies["HRK"]).OwnCoef = 1/ currencyConvertor.ConversionRate(PocketMeasureConverter.WebServiceX.Currency.USD, PocketMeasureConverter.WebServiceX.Currency.HRK); 
				((Measure)htCurrencies["HUF"]).OwnCoef = 1/ currencyConvertor.ConversionRate(PocketMeasureConverter.WebServiceX.Currency.USD, PocketMeasureConverter.WebServiceX.Currency.HUF); 
				((Measure)htCurrencies["IDR"]).OwnCoef = 1/ currencyConvertor.ConversionRate(PocketMeasureConverter.WebServiceX.Currency.USD, PocketMeasureConverter.WebServiceX.Currency.IDR); 
				((Measure)htCurrencies["ISK"]).OwnCoef = 1/ currencyConvertor.ConversionRate(PocketMeasureConverter.WebServiceX.Currency.USD, PocketMeasureConverter.WebServiceX.Currency.ISK); 
				((Measure)htCurrencies["JPY"]).OwnCoef = 1/ currencyConvertor.ConversionRate(PocketMeasureConverter.WebServiceX.Currency.USD, PocketMeasureConverter.WebServiceX.Currency.JPY); 
				((Measure)htCurrencies["KRW"]).OwnCoef = 1/ currencyConvertor.ConversionRate(PocketMeasureConverter.WebServiceX.Currency.USD, PocketMeasureConverter.WebServiceX.Currency.KRW); 
				((Measure)htCurrencies["LTL"]).OwnCoef = 1/ currencyConvertor.ConversionRate(PocketMeasureConverter.WebServiceX.Currency.USD, PocketMeasureConverter.WebServiceX.Currency.LTL); 
				((Measure)htCurrencies["LVL"]).OwnCoef = 1/ currencyConvertor.ConversionRate(PocketMeasureConverter.WebServiceX.Currency.USD, PocketMeasureConverter.WebServiceX.Currency.LVL); 
				((Measure)htCurrencies["MXN"]).OwnCoef = 1/ currencyConvertor.ConversionRate(PocketMeasureConverter.WebServiceX.Currency.USD, PocketMeasureConverter.WebServiceX.Currency.MXN); 
				((Measure)htCurrencies["MYR"]).OwnCoef = 1/ currencyConvertor.ConversionRate(PocketMeasureConverter.WebServiceX.Currency.USD, PocketMeasureConverter.WebServiceX.Currency.MYR); 
				((Measure)htCurrencies["NOK"]).OwnCoef = 1/ currencyConvertor.ConversionRate(PocketMeasureConverter.WebServiceX.Currency.USD, PocketMeasureConverter.WebServiceX.Currency.NOK); 
				((Measure)htCurrencies["NZD"]).OwnCoef = 1/ currencyConvertor.ConversionRate(PocketMeasureConverter.WebServiceX.Currency.USD, PocketMeasureConverter.WebServiceX.Currency.NZD); 
				((Measure)htCurrencies["PHP"]).OwnCoef = 1/ currencyConvertor.ConversionRate(PocketMeasureConverter.WebServiceX.Currency.USD, PocketMeasureConverter.WebServiceX.Currency.PHP); 
				((Measure)htCurrencies["PLN"]).OwnCoef = 1/ currencyConvertor.ConversionRate(PocketMeasureConverter.WebServiceX.Currency.USD, PocketMeasureConverter.WebServiceX.Currency.PLN); 
				((Measure)htCurrencies["RUB"]).OwnCoef = 1/ currencyConvertor.ConversionRate(PocketMeasureConverter.WebServiceX.Currency.USD, PocketMeasureConverter.WebServiceX.Currency.RUB); 
				((Measure)htCurrencies["SEK"]).OwnCoef = 1/ currencyConvertor.ConversionRate(PocketMeasureConverter.WebServiceX.Currency.USD, PocketMeasureConverter.WebServiceX.Currency.SEK); 
				((Measure)htCurrencies["SGD"]).OwnCoef = 1/ currencyConvertor.ConversionRate(PocketMeasureConverter.WebServiceX.Currency.USD, PocketMeasureConverter.WebServiceX.Currency.SGD); 
				((Measure)htCurrencies["SKK"]).OwnCoef = 1/ currencyConvertor.ConversionRate(PocketMeasureConverter.WebServiceX.Currency.USD, PocketMeasureConverter.WebServiceX.Currency.SKK); 
				((Measure)htCurrencies["THB"]).OwnCoef = 1/ currencyConvertor.ConversionRate(PocketMeasureConverter.WebServiceX.Currency.USD, PocketMeasureConverter.WebServiceX.Currency.THB); 
				((Measure)htCurrencies["TRY"]).OwnCoef = 1/ currencyConvertor.ConversionRate(PocketMeasureConverter.WebServiceX.Currency.USD, PocketMeasureConverter.WebServiceX.Currency.TRY); 
				((Measure)htCurrencies["ZAR"]).OwnCoef = 1/ currencyConvertor.ConversionRate(PocketMeasureConverter.WebServiceX.Currency.USD, PocketMeasureConverter.WebServiceX.Currency.ZAR); 
				((Measure)htCurrencies["XAU"]).OwnCoef = 1/ currencyConvertor.ConversionRate(PocketMeasureConverter.WebServiceX.Currency.USD, PocketMeasureConverter.WebServiceX.Currency.XAU); 
			}
			catch(Exception)
			{
				// A failure part-way leaves the coefficients already assigned in this call updated
				// and the rest as they were, while the DataSet and the file keep their previous
				// values.
				return 1;	//service unavailable
			}

			//save curencies lates coefs in Xml
			dataSet.Tables["Currencies"].Rows.Clear();
			// Rows are rebuilt in array order, so row i always holds measures[i];
			// ReloadCurrenciesCoef depends on that position match.
			for (i = 0; i < measures.Length; i++)
			{
				// Values go in column order, coefficient first and code second, as the constructor
				// laid the columns out.
				dataSet.Tables["Currencies"].Rows.Add(new object[]{measures[i].OwnCoef,measures[i].Name});
			}

			// Only one timestamp row is kept, replaced on every successful refresh.
			dataSet.Tables["LastDateUpdated"].Rows.Clear();
			dataSet.Tables["LastDateUpdated"].Rows.Add(new object[]{DateTime.Now});

			// This call is outside the try, so a file error here reaches the caller as an
			// exception instead of producing the return value 1.
			SaveCurrenciesCoefInXml();

			return 0;
		}

		//This method is called only one time at begining
		public static void ReadCurrenciesCoefInXml(string path)
		{
			// Drops the tables the constructor built so that ReadXml can rebuild them, with their
			// rows, from the file. InitializeMeasures must already have run, since the reload
			// writes into existing Measure objects.
			dataSet.Tables.Clear();
			dataSet.ReadXml(path);
			//actualize coefs in Measure list
			ReloadCurrenciesCoef();
		}

		//get Currency Coef from DataSet and actualize it in the Measure list
		static private void ReloadCurrenciesCoef()
		{
			// Copies by position, not by code: the file must hold at least 34 Currencies rows in
			// the same order as the array, or rows land on the wrong currency or indexing past the
			// last row throws.
			for (int i = 0; i < measures.Length; i++)
			{
				// double.Parse uses the current culture, so the stored text must use the decimal
				// separator the device is set to.
				measures[i].OwnCoef = double.Parse(dataSet.Tables["Currencies"].Rows[i]["Coeficient"].ToString());
			}
		}

		//save latest coefs in Xml
		private static void SaveCurrenciesCoefInXml()
		{
			try
			{
				// The file sits in the directory of the running assembly; its name is joined with
				// a backslash, as Windows paths expect.
				string path = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
				
				// An existing file is deleted first so that WriteXml starts from an empty file.
				if (System.IO.File.Exists(path + @"\currencies.xml"))
				{
					System.IO.File.Delete(path + @"\currencies.xml");
				}

				dataSet.WriteXml(path + @"\currencies.xml");	
			}
			catch (Exception exc)
			{
				// Any exception from finding, deleting or writing the file is passed on to the
				// caller.
				throw exc;
			}
		}

		/// <summary>
		/// Same rule as the other categories: value times the source coefficient over the target's,
		/// returned unchanged when both names match. Until a refresh or reload, every coefficient
		/// is 1, so every conversion returns the input as it is.
		/// </summary>
		public double Convert(double value, Measure fromMeasure, Measure toMeasure)
		{	
			double result = 0;

			if (fromMeasure.Name == toMeasure.Name)
			{
				return value;
			}			

			result = value * fromMeasure.OwnCoef / toMeasure.OwnCoef;

			return result;
		}

		public int CategoryId
		{
			get
			{
				return categoryId;
			}
			set
			{
				if(categoryId != value)
				{
					categoryId = value;
				}
			}
		}
		/// <summary>
		/// Returns the shared static DataSet itself, so changes made through it affect what is
		/// saved and what the reload reads.
		/// </summary>
		public DataSet DataSetCurrencies
		{
			get
			{
				return dataSet;
			}
		}

		/// <summary>
		/// Returns the static array shared by every Currency instance, not a copy.
		/// </summary>
		public Measure[] Measures
		{
			get
			{
				return measures;
			}
		}
	}
}
