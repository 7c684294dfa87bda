/*
 * Holds a fixed table of twelve force units, each paired with a factor that expresses one unit in
 * newtons, and converts between any two of them. InitializeMeasures must run before Measures is
 * read or passed to Convert, since the array starts with all twelve slots null. Convert goes
 * through newtons: it multiplies by the source factor and divides by the target factor.
 */
using System;

namespace ConvertorClasses
{
	public class Force : ICategory
	{
		private int categoryId;
		public int CategoryId
		{
			get { return categoryId; }
			set { if (categoryId != value) { categoryId = value; } }
		}

		/// <summary>
		/// The fixed length matches the twelve indices InitializeMeasures fills, so adding a unit
		/// means raising this size too.
		/// </summary>
		private Measure[] measures = new Measure[12];
		public Measure[] Measures
		{
			get { return measures; }
		}

		public void InitializeMeasures()
		{
			Measure m = new Measure();
			m.Name = "dynes";
			m.OwnCoef = 0.00001;
			measures[0] = m;

			m = new Measure();
			m.Name = "kg force";
			m.OwnCoef = 9.80665;
			measures[1] = m;

			m = new Measure();
			m.Name = "kN";
			m.OwnCoef = 1000;
			measures[2] = m;

			m = new Measure();
			m.Name = "kips";
			m.OwnCoef = 4448.222;
			measures[3] = m;

			m = new Measure();
			m.Name = "MN";
			m.OwnCoef = 1000000;
			measures[4] = m;

			m = new Measure();
			m.Name = "N";
			m.OwnCoef = 1;
			measures[5] = m;

			m = new Measure();
			m.Name = "pounds force";
			m.OwnCoef = 4.448222;
			measures[6] = m;

			m = new Measure();
			m.Name = "poundals";
			m.OwnCoef = 0.138255;
			measures[7] = m;

			m = new Measure();
			m.Name = "sthenes";
			m.OwnCoef = 1000;
			measures[8] = m;

			m = new Measure();
			m.Name = "t force";
			m.OwnCoef = 9806.65;
			measures[9] = m;

			m = new Measure();
			m.Name = "t (UK) force";
			m.OwnCoef = 9964.016;
			measures[10] = m;

			m = new Measure();
			m.Name = "t (US) force";
			m.OwnCoef = 8896.443;
			measures[11] = m;
		}

		public double Convert(double value, Measure fromMeasure, Measure toMeasure)
		{
			if (fromMeasure.Name == toMeasure.Name)
				return value;

			string commandType = "from " + fromMeasure.Name + " to " + toMeasure.Name;
			double result = 0;
			// Example: 2 kN to N gives 2 * 1000 / 1 = 2000.
			result = value * fromMeasure.OwnCoef / toMeasure.OwnCoef;
			return result;
		}
	}
}
