/*
 * Defines fifteen length units with factors in metres and converts a value from one unit to
 * another. The measures array is allocated at construction, but its entries stay null until
 * InitializeMeasures fills them, so callers must initialise first. Convert multiplies by the
 * source factor to reach metres, then divides by the target factor.
 */
using System;

namespace ConvertorClasses
{
	public class Lenght : ICategory
	{
		private int categoryId;
		public int CategoryId
		{
			get { return categoryId; }
			set { if (categoryId != value) { categoryId = value; } }
		}

		/// <summary>
		/// The size must equal the highest index written in InitializeMeasures plus one, here 15.
		/// </summary>
		private Measure[] measures = new Measure[15];
		public Measure[] Measures
		{
			get { return measures; }
		}

		public void InitializeMeasures()
		{
			Measure m = new Measure();
			m.Name = "barleycorns";
			m.OwnCoef = 0.008467;
			measures[0] = m;

			m = new Measure();
			m.Name = "cm";
			m.OwnCoef = 0.01;
			measures[1] = m;

			m = new Measure();
			m.Name = "fathoms";
			m.OwnCoef = 1.8288;
			measures[2] = m;

			m = new Measure();
			m.Name = "ft (UK and US)";
			m.OwnCoef = 0.3048;
			measures[3] = m;

			m = new Measure();
			m.Name = "ft (US survey)";
			m.OwnCoef = 0.3048006096;
			measures[4] = m;

			m = new Measure();
			m.Name = "fur";
			m.OwnCoef = 201.168;
			measures[5] = m;

			m = new Measure();
			m.Name = "hands";
			m.OwnCoef = 0.1016;
			measures[6] = m;

			m = new Measure();
			m.Name = "in";
			m.OwnCoef = 0.0254;
			measures[7] = m;

			m = new Measure();
			m.Name = "km";
			m.OwnCoef = 1000;
			measures[8] = m;

			m = new Measure();
			m.Name = "m";
			m.OwnCoef = 1;
			measures[9] = m;

			m = new Measure();
			m.Name = "microns";
			m.OwnCoef = 0.000001;
			measures[10] = m;

			m = new Measure();
			m.Name = "mi (UK and US)";
			m.OwnCoef = 1609.344;
			measures[11] = m;

			m = new Measure();
			m.Name = "mi (nautical)";
			m.OwnCoef = 1852;
			measures[12] = m;

			m = new Measure();
			m.Name = "rods";
			m.OwnCoef = 5.0292;
			measures[13] = m;

			m = new Measure();
			m.Name = "yd";
			m.OwnCoef = 0.9144;
			measures[14] = m;
		}

		public double Convert(double value, Measure fromMeasure, Measure toMeasure)
		{
			// Matching names skip the arithmetic entirely; a null measure throws here when Name is
			// read.
			if (fromMeasure.Name == toMeasure.Name)
				return value;

			string commandType = "from " + fromMeasure.Name + " to " + toMeasure.Name;
			double result = 0;
			// Example: 3 ft (UK and US) to in gives 3 * 0.3048 / 0.0254, which is 36 up to
			// floating-point rounding.
			result = value * fromMeasure.OwnCoef / toMeasure.OwnCoef;
			return result;
		}
	}
}
