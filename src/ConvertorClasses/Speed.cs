/*
 * Builds twenty speed units whose factors give metres per second, and converts values between
 * them. m/sec has factor 1 and is the reference. The array starts with every slot null, and
 * InitializeMeasures must populate it before any conversion. Convert multiplies by the source
 * factor and divides by the target factor, so only the ratio of the two factors matters.
 */
using System;

namespace ConvertorClasses
{
	public class Speed : ICategory
	{
		private int categoryId;
		public int CategoryId
		{
			get { return categoryId; }
			set { if (categoryId != value) { categoryId = value; } }
		}

		/// <summary>
		/// Twenty slots, one for each assignment in InitializeMeasures.
		/// </summary>
		private Measure[] measures = new Measure[20];
		public Measure[] Measures
		{
			get { return measures; }
		}

		public void InitializeMeasures()
		{
			Measure m = new Measure();
			m.Name = "cm/min";
			// Per-minute and per-hour factors are the per-second factor divided by 60 and by 3600;
			// here that is 0.01 / 60.
			m.OwnCoef = 0.00016666666666666666;
			measures[0] = m;

			m = new Measure();
			m.Name = "cm/sec";
			m.OwnCoef = 0.01;
			measures[1] = m;

			m = new Measure();
			m.Name = "ft/h";
			m.OwnCoef = 0.00008466683600033866;
			measures[2] = m;

			m = new Measure();
			m.Name = "ft/min";
			m.OwnCoef = 0.00508;
			measures[3] = m;

			m = new Measure();
			m.Name = "ft/sec";
			m.OwnCoef = 0.3048;
			measures[4] = m;

			m = new Measure();
			m.Name = "in/min";
			m.OwnCoef = 0.0004233341800016934;
			measures[5] = m;

			m = new Measure();
			m.Name = "in/sec";
			m.OwnCoef = 0.0254;
			measures[6] = m;

			m = new Measure();
			m.Name = "km/h";
			m.OwnCoef = 0.2777777777777778;
			measures[7] = m;

			m = new Measure();
			m.Name = "km/sec";
			m.OwnCoef = 1000;
			measures[8] = m;

			m = new Measure();
			m.Name = "knots";
			m.OwnCoef = 0.514444;
			measures[9] = m;

			m = new Measure();
			m.Name = "Mach number";
			// Mach number uses a single fixed speed of 331.5 m/sec, so it does not vary with any
			// other input.
			m.OwnCoef = 331.5;
			measures[10] = m;

			m = new Measure();
			m.Name = "m/h";
			m.OwnCoef = 0.0002777777777777778;
			measures[11] = m;

			m = new Measure();
			m.Name = "m/min";
			m.OwnCoef = 0.016666666666666666;
			measures[12] = m;

			m = new Measure();
			m.Name = "m/sec";
			m.OwnCoef = 1;
			measures[13] = m;

			m = new Measure();
			m.Name = "mi/h";
			m.OwnCoef = 0.44704;
			measures[14] = m;

			m = new Measure();
			m.Name = "mil/min";
			m.OwnCoef = 26.8224;
			measures[15] = m;

			m = new Measure();
			m.Name = "mi/sec";
			m.OwnCoef = 1609.344;
			measures[16] = m;

			m = new Measure();
			m.Name = "yd/h";
			m.OwnCoef = 0.000254000508001016;
			measures[17] = m;

			m = new Measure();
			m.Name = "yd/min";
			m.OwnCoef = 0.01524;
			measures[18] = m;

			m = new Measure();
			m.Name = "yd/sec";
			m.OwnCoef = 0.9144;
			measures[19] = m;
		}

		public double Convert(double value, Measure fromMeasure, Measure toMeasure)
		{
			if (fromMeasure.Name == toMeasure.Name)
				return value;

			string commandType = "from " + fromMeasure.Name + " to " + toMeasure.Name;
			double result = 0;
			// Example: 36 km/h to m/sec gives 36 * 0.2777777777777778 / 1, which is 10 up to
			// rounding.
			result = value * fromMeasure.OwnCoef / toMeasure.OwnCoef;
			return result;
		}
	}
}
