/*
 * Lists fourteen mass units and converts between them through kilograms. The value times the
 * source OwnCoef is kilograms, and dividing by the target OwnCoef gives the target unit.
 * InitializeMeasures must fill Measures before either is used, and its order is the order the rows
 * are listed in.
 */
using System;

namespace ConvertorClasses
{
	/// <summary>
	/// Each OwnCoef is the mass of one unit in kg, the unit whose factor is 1.
	/// </summary>
	public class Weight : ICategory
	{
		private int categoryId;
		public int CategoryId
		{
			get { return categoryId; }
			set { if (categoryId != value) { categoryId = value; } }
		}

		/// <summary>
		/// Fourteen slots, matching the indices 0 to 13 that InitializeMeasures writes.
		/// </summary>
		private Measure[] measures = new Measure[14];
		public Measure[] Measures
		{
			get { return measures; }
		}

		/// <summary>
		/// Builds fresh Measure objects on every call, so a second call replaces the units rather
		/// than duplicating them.
		/// </summary>
		public void InitializeMeasures()
		{
			Measure m = new Measure();
			m.Name = "carats";
			m.OwnCoef = 0.0002;
			measures[0] = m;

			m = new Measure();
			m.Name = "cwt (UK)";
			m.OwnCoef = 50.80234544;
			measures[1] = m;

			m = new Measure();
			m.Name = "cwt (US)";
			m.OwnCoef = 45.359237;
			measures[2] = m;

			m = new Measure();
			m.Name = "g";
			m.OwnCoef = 0.001;
			measures[3] = m;

			m = new Measure();
			m.Name = "grains";
			m.OwnCoef = 0.00006479891;
			measures[4] = m;

			m = new Measure();
			m.Name = "kg";
			m.OwnCoef = 1;
			measures[5] = m;

			m = new Measure();
			m.Name = "lb";
			m.OwnCoef = 0.45359237;
			measures[6] = m;

			m = new Measure();
			m.Name = "mg";
			m.OwnCoef = 0.000001;
			measures[7] = m;

			m = new Measure();
			m.Name = "oz";
			m.OwnCoef = 0.028349523125;
			measures[8] = m;

			m = new Measure();
			m.Name = "oz (troy)";
			m.OwnCoef = 0.0311034768;
			measures[9] = m;

			m = new Measure();
			m.Name = "st";
			m.OwnCoef = 6.35029318;
			measures[10] = m;

			m = new Measure();
			m.Name = "t";
			m.OwnCoef = 1000;
			measures[11] = m;

			m = new Measure();
			m.Name = "ton (UK)";
			m.OwnCoef = 1016.0469088;
			measures[12] = m;

			m = new Measure();
			m.Name = "ton (US)";
			m.OwnCoef = 907.18474;
			measures[13] = m;
		}

		public double Convert(double value, Measure fromMeasure, Measure toMeasure)
		{
			// Matching names skip the arithmetic, so a value converted to its own unit comes back
			// exactly as given.
			if (fromMeasure.Name == toMeasure.Name)
				return value;

			// Example: 1 st to lb is 6.35029318 / 0.45359237 = 14.
			return value * fromMeasure.OwnCoef / toMeasure.OwnCoef;
		}
	}
}
