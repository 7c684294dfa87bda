/*
 * Lists twenty linear-density units, each a mass per length, and converts between them with one
 * shared formula. Each factor states the unit relative to the entries that carry factor 1, which
 * are gr/mm, kg/m and t/km. InitializeMeasures has to be called before use, because the array is
 * created with every slot null. Convert multiplies by the source factor and divides by the target
 * factor, so only the ratio of the two factors matters.
 */
using System;

namespace ConvertorClasses
{
	public class LineDensity : ICategory
	{
		private int categoryId;
		public int CategoryId
		{
			get { return categoryId; }
			set { if (categoryId != value) { categoryId = value; } }
		}

		/// <summary>
		/// Twenty slots, indices 0 to 19, all filled by InitializeMeasures.
		/// </summary>
		private Measure[] measures = new Measure[20];
		public Measure[] Measures
		{
			get { return measures; }
		}

		public void InitializeMeasures()
		{
			Measure m = new Measure();
			m.Name = "den";
			m.OwnCoef = 0.00000011111111111111111;
			measures[0] = m;

			m = new Measure();
			m.Name = "drex";
			m.OwnCoef = 0.0000001;
			measures[1] = m;

			m = new Measure();
			m.Name = "gr/cm";
			m.OwnCoef = 0.1;
			measures[2] = m;

			m = new Measure();
			m.Name = "gr/km";
			m.OwnCoef = 0.000001;
			measures[3] = m;

			m = new Measure();
			m.Name = "gr/m";
			m.OwnCoef = 0.001;
			measures[4] = m;

			m = new Measure();
			m.Name = "gr/mm";
			m.OwnCoef = 1;
			measures[5] = m;

			m = new Measure();
			m.Name = "kg/km";
			m.OwnCoef = 0.001;
			measures[6] = m;

			m = new Measure();
			m.Name = "kg/m";
			m.OwnCoef = 1;
			measures[7] = m;

			m = new Measure();
			m.Name = "mg/cm";
			m.OwnCoef = 0.0001;
			measures[8] = m;

			m = new Measure();
			m.Name = "mg/mm";
			m.OwnCoef = 0.001;
			measures[9] = m;

			m = new Measure();
			m.Name = "oz/in";
			m.OwnCoef = 1.116125;
			measures[10] = m;

			m = new Measure();
			m.Name = "oz/ft";
			m.OwnCoef = 0.09301;
			measures[11] = m;

			m = new Measure();
			m.Name = "bl/in";
			m.OwnCoef = 17.858;
			measures[12] = m;

			m = new Measure();
			m.Name = "bl/ft";
			m.OwnCoef = 1.488164;
			measures[13] = m;

			m = new Measure();
			m.Name = "bl/yd";
			m.OwnCoef = 0.496055;
			measures[14] = m;

			m = new Measure();
			m.Name = "bl/mi";
			m.OwnCoef = 0.000281849;
			measures[15] = m;

			m = new Measure();
			m.Name = "tex";
			m.OwnCoef = 0.000001;
			measures[16] = m;

			m = new Measure();
			m.Name = "tons(UK)/mile";
			m.OwnCoef = 0.631342;
			measures[17] = m;

			m = new Measure();
			m.Name = "tons(US)/mile";
			m.OwnCoef = 0.563698;
			measures[18] = m;

			m = new Measure();
			m.Name = "t/km";
			m.OwnCoef = 1;
			measures[19] = m;
		}

		public double Convert(double value, Measure fromMeasure, Measure toMeasure)
		{
			if (fromMeasure.Name == toMeasure.Name)
				return value;

			string commandType = "from " + fromMeasure.Name + " to " + toMeasure.Name;
			double result = 0;
			// Units with equal factors convert one to one without the name shortcut: 5 gr/m to
			// kg/km is 5 * 0.001 / 0.001 = 5. Another example: 1 gr/cm to gr/m is 1 * 0.1 / 0.001
			// = 100.
			result = value * fromMeasure.OwnCoef / toMeasure.OwnCoef;
			return result;
		}
	}
}
