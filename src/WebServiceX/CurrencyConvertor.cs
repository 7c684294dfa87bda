using System.Configuration;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace PocketMeasureConverter.WebServiceX
{
	/// <summary>
	/// The currencies the web service converts, in the order Currency.InitializeMeasures names
	/// them. They go over the wire by name.
	/// </summary>
	public enum Currency
	{
		EUR, USD, JPY, GBP, CHF, DKK, NOK, SEK, AUD, CAD, BRL, CZK, EEK, HKD, HRK, HUF, IDR,
		ISK, KRW, LTL, LVL, MXN, MYR, NZD, PHP, PLN, RUB, SGD, SKK, THB, TRY, ZAR, XAU, CNY
	}

	/// <summary>
	/// Client of the currency web service (SOAP 1.1, document/literal). Its address is the
	/// setting of the same name in the program's .config file, opened by path: Mono's
	/// SoapHttpClientProtocol constructor swaps the configuration system that AppSettings reads.
	/// </summary>
	[WebServiceBinding(Name = "CurrencyConvertorSoap", Namespace = "http://www.webserviceX.NET/")]
	public class CurrencyConvertor : SoapHttpClientProtocol
	{
		public CurrencyConvertor()
		{
			this.Url = ConfigurationManager.OpenExeConfiguration(System.Reflection.Assembly.GetExecutingAssembly().Location).AppSettings.Settings["PocketMeasureConverter.WebServiceX.CurrencyConvertor"].Value;
		}

		/// <summary>
		/// How many units of ToCurrency one unit of FromCurrency buys.
		/// </summary>
		[SoapDocumentMethod("http://www.webserviceX.NET/ConversionRate",
			RequestNamespace = "http://www.webserviceX.NET/", ResponseNamespace = "http://www.webserviceX.NET/")]
		public double ConversionRate(Currency FromCurrency, Currency ToCurrency)
		{
			object[] results = this.Invoke("ConversionRate", new object[] { FromCurrency, ToCurrency });
			return (double)results[0];
		}
	}
}
