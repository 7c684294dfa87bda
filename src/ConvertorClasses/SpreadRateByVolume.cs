/*
 * Defines sixteen units of volume spread over area, with factors in litres per square metre, and
 * converts between them. l/sq m and mm of rainfall have factor 1 and are the reference. The array
 * holds only nulls until InitializeMeasures runs, and that must happen before any conversion.
 * Convert multiplies by the source factor and divides by the target factor.
 */
using System;

namespace ConvertorClasses
{
	public class SpreadRateByVolume : ICategory
	{
		private int categoryId;
		public int CategoryId
		{
			get { return categoryId; }
			set { if (categoryId != value) { categoryId = value; } }
		}

		/// <summary>
		/// Sixteen slots, indices 0 to 15.
		/// </summary>
		private Measure[] measures = new Measure[16];
		public Measure[] Measures
		{
			get { return measures; }
		}

		public void InitializeMeasures()
		{
			Measure m = new Measure();
			m.Name = "cub ft/ac";
			m.OwnCoef = 0.006997264069748728;
			measures[0] = m;

			m = new Measure();
			m.Name = "cub in/sq yd";
			m.OwnCoef = 0.019598620257133898;
			measures[1] = m;

			m = new Measure();
			m.Name = "cub yd/sq mi";
			m.OwnCoef = 0.0002951962420337604;
			measures[2] = m;

			m = new Measure();
			m.Name = "cub m/sq ha";
			m.OwnCoef = 0.1;
			measures[3] = m;

			m = new Measure();
			m.Name = "cub m/sq km";
			m.OwnCoef = 0.001;
			measures[4] = m;

			m = new Measure();
			m.Name = "cub m/sq m";
			// One cubic metre per square metre is 1000 litres per square metre, hence the factor
			// 1000.
			m.OwnCoef = 1000;
			measures[5] = m;

			m = new Measure();
			m.Name = "fl oz (UK)/sq yd";
			m.OwnCoef = 0.03398124235422047;
			measures[6] = m;

			m = new Measure();
			m.Name = "l/sq m";
			m.OwnCoef = 1;
			measures[7] = m;

			m = new Measure();
			m.Name = "gal (UK)/ac";
			m.OwnCoef = 0.0011233632597305726;
			measures[8] = m;

			m = new Measure();
			m.Name = "gal (US)/ac";
			m.OwnCoef = 0.0009353959437490296;
			measures[9] = m;

			m = new Measure();
			m.Name = "gal (UK)/ha";
			m.OwnCoef = 0.0004546090998194293;
			measures[10] = m;

			m = new Measure();
			m.Name = "gal (US)/ha";
			m.OwnCoef = 0.00037854111013237206;
			measures[11] = m;

			m = new Measure();
			m.Name = "in of rainfall";
			m.OwnCoef = 25.4;
			measures[12] = m;

			m = new Measure();
			m.Name = "l/ha";
			m.OwnCoef = 0.0001;
			measures[13] = m;

			m = new Measure();
			m.Name = "mm/sq m";
			m.OwnCoef = 0.001;
			measures[14] = m;

			m = new Measure();
			m.Name = "mm of rainfall";
			m.OwnCoef = 1;
			measures[15] = m;
		}

		public double Convert(double value, Measure fromMeasure, Measure toMeasure)
		{
			// A null fromMeasure or toMeasure throws on the Name read, before any arithmetic runs.
			if (fromMeasure.Name == toMeasure.Name)
				return value;

			string commandType = "from " + fromMeasure.Name + " to " + toMeasure.Name;
			double result = 0;
			// Example: 1 in of rainfall to mm of rainfall gives 1 * 25.4 / 1 = 25.4, and 10 l/ha
			// to l/sq m gives 0.001.
			result = value * fromMeasure.OwnCoef / toMeasure.OwnCoef;
			return result;
		}
	}
}
