/*
 * Provides thirty-one pressure units with factors in pascals and converts values among them. Pa
 * and N/sq m both carry factor 1 and serve as the reference. Several other pairs also share a
 * factor, such as hPa and mbars, or kPa and kgN/sq m. InitializeMeasures fills the array and has
 * to run before Measures is used or handed to Convert. Convert goes through pascals, multiplying
 * by the source factor and dividing by the target factor.
 */
using System;

namespace ConvertorClasses
{
	public class Pressure : ICategory
	{
		private int categoryId;
		public int CategoryId
		{
			get { return categoryId; }
			set { if (categoryId != value) { categoryId = value; } }
		}

		/// <summary>
		/// Thirty-one entries, indices 0 to 30. The size and the filled indices have to change
		/// together when units are added or removed.
		/// </summary>
		private Measure[] measures = new Measure[31];
		public Measure[] Measures
		{
			get { return measures; }
		}

		public void InitializeMeasures()
		{
			Measure m = new Measure();
			m.Name = "atm";
			// The array keeps the order of the assignments below, not alphabetical order or order
			// of size.
			m.OwnCoef = 101325;
			measures[0] = m;

			m = new Measure();
			m.Name = "bars";
			m.OwnCoef = 100000;
			measures[1] = m;

			m = new Measure();
			m.Name = "cm of mercury";
			m.OwnCoef = 1333.22;
			measures[2] = m;

			m = new Measure();
			m.Name = "cm of water";
			m.OwnCoef = 98.0665;
			measures[3] = m;

			m = new Measure();
			m.Name = "ft of water";
			m.OwnCoef = 2989.06692;
			measures[4] = m;

			m = new Measure();
			m.Name = "hPa";
			m.OwnCoef = 100;
			measures[5] = m;

			m = new Measure();
			m.Name = "in of water";
			m.OwnCoef = 249.08891;
			measures[6] = m;

			m = new Measure();
			m.Name = "in of mercury";
			m.OwnCoef = 3386.388;
			measures[7] = m;

			m = new Measure();
			m.Name = "kg-force/sq cm";
			// The kg-force/sq cm factor is ten thousand times the kg-force/sq m factor, matching
			// the ten thousand square centimetres in a square metre.
			m.OwnCoef = 98066.5;
			measures[8] = m;

			m = new Measure();
			m.Name = "kg-force/sq m";
			m.OwnCoef = 9.80665;
			measures[9] = m;

			m = new Measure();
			m.Name = "kgN/sq m";
			m.OwnCoef = 1000;
			measures[10] = m;

			m = new Measure();
			m.Name = "kPa";
			m.OwnCoef = 1000;
			measures[11] = m;

			m = new Measure();
			m.Name = "kips/sq in";
			m.OwnCoef = 6894760;
			measures[12] = m;

			m = new Measure();
			m.Name = "MN/sq m";
			m.OwnCoef = 1000000;
			measures[13] = m;

			m = new Measure();
			m.Name = "m of water";
			m.OwnCoef = 9806.65;
			measures[14] = m;

			m = new Measure();
			m.Name = "mbars";
			m.OwnCoef = 100;
			measures[15] = m;

			m = new Measure();
			m.Name = "Pa";
			m.OwnCoef = 1;
			measures[16] = m;

			m = new Measure();
			m.Name = "mm of mercury";
			m.OwnCoef = 133.322;
			measures[17] = m;

			m = new Measure();
			m.Name = "mm of water";
			m.OwnCoef = 9.80665;
			measures[18] = m;

			m = new Measure();
			m.Name = "N/sq cm";
			m.OwnCoef = 10000;
			measures[19] = m;

			m = new Measure();
			m.Name = "N/sq m";
			m.OwnCoef = 1;
			measures[20] = m;

			m = new Measure();
			m.Name = "N/sq mm";
			m.OwnCoef = 1000000;
			measures[21] = m;

			m = new Measure();
			m.Name = "bl-force/sq ft";
			m.OwnCoef = 47.88;
			measures[22] = m;

			m = new Measure();
			m.Name = "bl-force/sq in";
			m.OwnCoef = 6894.757;
			measures[23] = m;

			m = new Measure();
			m.Name = "poundals/sq ft";
			m.OwnCoef = 1.488164;
			measures[24] = m;

			m = new Measure();
			m.Name = "t(UK)-force/sq ft";
			m.OwnCoef = 107252;
			measures[25] = m;

			m = new Measure();
			m.Name = "t(UK)-force/sq in";
			m.OwnCoef = 15444256;
			measures[26] = m;

			m = new Measure();
			m.Name = "t(US)-force/sq ft";
			m.OwnCoef = 95760;
			measures[27] = m;

			m = new Measure();
			m.Name = "t(US)-force/sq in";
			m.OwnCoef = 13789500;
			measures[28] = m;

			m = new Measure();
			m.Name = "t-force/sq cm";
			m.OwnCoef = 98066500;
			measures[29] = m;

			m = new Measure();
			m.Name = "t-force/sq m";
			m.OwnCoef = 9806.65;
			measures[30] = m;
		}

		public double Convert(double value, Measure fromMeasure, Measure toMeasure)
		{
			// Names are compared with ordinal string equality, so different names with the same
			// factor still go through the division.
			if (fromMeasure.Name == toMeasure.Name)
				return value;

			string commandType = "from " + fromMeasure.Name + " to " + toMeasure.Name;
			double result = 0;
			// Example: 1 atm to kPa gives 101325 / 1000 = 101.325, and 1 hPa to mbars gives 100 /
			// 100 = 1.
			result = value * fromMeasure.OwnCoef / toMeasure.OwnCoef;
			return result;
		}
	}
}
