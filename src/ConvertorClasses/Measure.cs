/*
 * Plain record pairing a unit name, its conversion factor, and a Currency value.
 */
using PocketMeasureConverter.WebServiceX;

namespace ConvertorClasses
{
	public class Measure
	{
		public string Name;
		public double OwnCoef;
		public PocketMeasureConverter.WebServiceX.Currency Currency;
	}
}
