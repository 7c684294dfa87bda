/*
 * Sets up twenty-one power units with factors in watts and converts a value between any pair of
 * them. W and J/sec both have factor 1, so they act as the common reference. Callers run
 * InitializeMeasures once after construction; until then Measures holds only nulls. Convert turns
 * the value into watts with the source factor and then out of watts with the target factor.
 */
using System;

namespace ConvertorClasses
{
	public class Power : ICategory
	{
		private int categoryId;
		public int CategoryId
		{
			get { return categoryId; }
			set { if (categoryId != value) { categoryId = value; } }
		}

		/// <summary>
		/// This must stay at 21 to hold indices 0 through 20; a smaller size makes
		/// InitializeMeasures throw IndexOutOfRangeException.
		/// </summary>
		private Measure[] measures = new Measure[21];
		public Measure[] Measures
		{
			get { return measures; }
		}

		public void InitializeMeasures()
		{
			Measure m = new Measure();
			m.Name = "Btu/h";
			m.OwnCoef = 0.293071;
			measures[0] = m;

			m = new Measure();
			m.Name = "Btu/min";
			m.OwnCoef = 17.584267;
			measures[1] = m;

			m = new Measure();
			m.Name = "Btu/sec";
			m.OwnCoef = 1055.056;
			measures[2] = m;

			m = new Measure();
			m.Name = "cal/h";
			m.OwnCoef = 0.001163;
			measures[3] = m;

			m = new Measure();
			m.Name = "cal/min";
			m.OwnCoef = 0.06978;
			measures[4] = m;

			m = new Measure();
			m.Name = "cal/sec";
			m.OwnCoef = 4.1868;
			measures[5] = m;

			m = new Measure();
			m.Name = "ft lbf/min";
			m.OwnCoef = 0.022597;
			measures[6] = m;

			m = new Measure();
			m.Name = "ft lbf/sec";
			m.OwnCoef = 1.35582;
			measures[7] = m;

			m = new Measure();
			m.Name = "GW";
			m.OwnCoef = 1000000000;
			measures[8] = m;

			m = new Measure();
			m.Name = "hp (el.)";
			m.OwnCoef = 746;
			measures[9] = m;

			m = new Measure();
			m.Name = "hp (met.)";
			m.OwnCoef = 735.499;
			measures[10] = m;

			m = new Measure();
			m.Name = "W";
			m.OwnCoef = 1;
			measures[11] = m;

			m = new Measure();
			m.Name = "J/h";
			// The per-hour and per-minute joule factors are 1/3600 and 1/60 of a watt, written as
			// decimals.
			m.OwnCoef = 0.0002777777777777778;
			measures[12] = m;

			m = new Measure();
			m.Name = "J/min";
			m.OwnCoef = 0.01666666666666666666;
			measures[13] = m;

			m = new Measure();
			m.Name = "J/sec";
			m.OwnCoef = 1;
			measures[14] = m;

			m = new Measure();
			m.Name = "kcal/h";
			m.OwnCoef = 1.163;
			measures[15] = m;

			m = new Measure();
			m.Name = "kcal/min";
			m.OwnCoef = 69.78;
			measures[16] = m;

			m = new Measure();
			m.Name = "kgf m/h";
			m.OwnCoef = 0.002724;
			measures[17] = m;

			m = new Measure();
			m.Name = "kgf m/min";
			m.OwnCoef = 0.163444;
			measures[18] = m;

			m = new Measure();
			m.Name = "kW";
			m.OwnCoef = 1000;
			measures[19] = m;

			m = new Measure();
			m.Name = "MW";
			m.OwnCoef = 1000000;
			measures[20] = m;
		}

		public double Convert(double value, Measure fromMeasure, Measure toMeasure)
		{
			if (fromMeasure.Name == toMeasure.Name)
				return value;

			string commandType = "from " + fromMeasure.Name + " to " + toMeasure.Name;
			double result = 0;
			// Example: 1 hp (el.) to kW gives 1 * 746 / 1000 = 0.746, and 2 kW to W gives 2000.
			result = value * fromMeasure.OwnCoef / toMeasure.OwnCoef;
			return result;
		}
	}
}
