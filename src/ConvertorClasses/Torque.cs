/*
 * Holds thirteen torque units with factors in newton metres and converts values between them. Nm
 * has factor 1 and is the reference. Measures holds only nulls until InitializeMeasures runs, so
 * it must be called before use. Convert multiplies by the source factor and divides by the target
 * factor.
 */
using System;

namespace ConvertorClasses
{
	public class Torque : ICategory
	{
		private int categoryId;
		public int CategoryId
		{
			get { return categoryId; }
			set { if (categoryId != value) { categoryId = value; } }
		}

		/// <summary>
		/// Thirteen entries, indices 0 to 12.
		/// </summary>
		private Measure[] measures = new Measure[13];
		public Measure[] Measures
		{
			get { return measures; }
		}

		public void InitializeMeasures()
		{
			Measure m = new Measure();
			m.Name = "dyne cm";
			m.OwnCoef = 0.0000001;
			measures[0] = m;

			m = new Measure();
			m.Name = "g-force cm";
			m.OwnCoef = 0.0000980665;
			measures[1] = m;

			m = new Measure();
			m.Name = "kg-force cm";
			// kg-force m is 100 times kg-force cm, and t-force m is 1000 times kg-force m.
			m.OwnCoef = 0.0980665;
			measures[2] = m;

			m = new Measure();
			m.Name = "kg-force m";
			m.OwnCoef = 9.80665;
			measures[3] = m;

			m = new Measure();
			m.Name = "Ncm";
			m.OwnCoef = 0.01;
			measures[4] = m;

			m = new Measure();
			m.Name = "Nm";
			m.OwnCoef = 1;
			measures[5] = m;

			m = new Measure();
			m.Name = "oz-force in";
			m.OwnCoef = 0.007061548456345507;
			measures[6] = m;

			m = new Measure();
			m.Name = "bl-force in";
			m.OwnCoef = 0.112984;
			measures[7] = m;

			m = new Measure();
			m.Name = "bl-force ft";
			m.OwnCoef = 1.355818;
			measures[8] = m;

			m = new Measure();
			m.Name = "poundal ft";
			m.OwnCoef = 0.04214;
			measures[9] = m;

			m = new Measure();
			m.Name = "ton(UK)-force ft";
			m.OwnCoef = 3037.032;
			measures[10] = m;

			m = new Measure();
			m.Name = "ton(US)-force ft";
			m.OwnCoef = 2711.636;
			measures[11] = m;

			m = new Measure();
			m.Name = "t-force m";
			m.OwnCoef = 9806.65;
			measures[12] = m;
		}

		public double Convert(double value, Measure fromMeasure, Measure toMeasure)
		{
			// Identical names return the input as it is.
			if (fromMeasure.Name == toMeasure.Name)
				return value;

			string commandType = "from " + fromMeasure.Name + " to " + toMeasure.Name;
			double result = 0;
			// Example: 10 Ncm to Nm gives 10 * 0.01 / 1 = 0.1.
			result = value * fromMeasure.OwnCoef / toMeasure.OwnCoef;
			return result;
		}
	}
}
