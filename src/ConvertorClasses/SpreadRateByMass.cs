/*
 * Holds eighteen units of mass spread over area, with factors in kilograms per square metre, and
 * converts between them. kg/sq m and mm of rainfal both have factor 1, so they convert one to one.
 * InitializeMeasures has to fill the array first, since each element is null until then. Convert
 * multiplies by the source factor and divides by the target factor.
 */
using System;

namespace ConvertorClasses
{
	public class SpreadRateByMass : ICategory
	{
		private int categoryId;
		public int CategoryId
		{
			get { return categoryId; }
			set { if (categoryId != value) { categoryId = value; } }
		}

		/// <summary>
		/// Eighteen elements, indices 0 to 17.
		/// </summary>
		private Measure[] measures = new Measure[18];
		public Measure[] Measures
		{
			get { return measures; }
		}

		public void InitializeMeasures()
		{
			Measure m = new Measure();
			m.Name = "g/sq cm";
			m.OwnCoef = 10;
			measures[0] = m;

			m = new Measure();
			m.Name = "g/sq m";
			m.OwnCoef = 0.001;
			measures[1] = m;

			m = new Measure();
			m.Name = "in of rainfall";
			m.OwnCoef = 25.4;
			measures[2] = m;

			m = new Measure();
			m.Name = "kg/ha";
			m.OwnCoef = 0.0001;
			measures[3] = m;

			m = new Measure();
			m.Name = "kg/sq cm";
			m.OwnCoef = 10000;
			measures[4] = m;

			m = new Measure();
			m.Name = "mg/sq m";
			m.OwnCoef = 0.000001;
			measures[5] = m;

			m = new Measure();
			m.Name = "mm of rainfal";
			m.OwnCoef = 1;
			measures[6] = m;

			m = new Measure();
			m.Name = "kg/sq m";
			m.OwnCoef = 1;
			measures[7] = m;

			m = new Measure();
			m.Name = "oz/sq ft";
			m.OwnCoef = 0.305152;
			measures[8] = m;

			m = new Measure();
			m.Name = "oz/sq in";
			m.OwnCoef = 43.942;
			measures[9] = m;

			m = new Measure();
			m.Name = "oz/sq yd";
			m.OwnCoef = 0.0339057474748823;
			measures[10] = m;

			m = new Measure();
			m.Name = "lb/sq ac";
			m.OwnCoef = 0.00011208511833554497;
			measures[11] = m;

			m = new Measure();
			m.Name = "lb/sq ft";
			m.OwnCoef = 4.882428;
			measures[12] = m;

			m = new Measure();
			m.Name = "lb/sq in";
			m.OwnCoef = 703.07;
			measures[13] = m;

			m = new Measure();
			m.Name = "lb/sq yd";
			m.OwnCoef = 0.542492;
			measures[14] = m;

			m = new Measure();
			// t/ha and kg/ha differ by a factor of 1000, matching tonnes to kilograms over the
			// same area.
			m.Name = "t/ha";
			m.OwnCoef = 0.1;
			measures[15] = m;

			m = new Measure();
			m.Name = "ton (UK)/ac";
			m.OwnCoef = 0.2510706909616058;
			measures[16] = m;

			m = new Measure();
			m.Name = "ton (US)/ac";
			m.OwnCoef = 0.22417021154494524;
			measures[17] = m;
		}

		public double Convert(double value, Measure fromMeasure, Measure toMeasure)
		{
			// Only identical names return early; kg/sq m to mm of rainfal still runs the division
			// and returns the value unchanged.
			if (fromMeasure.Name == toMeasure.Name)
				return value;

			string commandType = "from " + fromMeasure.Name + " to " + toMeasure.Name;
			double result = 0;
			// Example: 1 t/ha to kg/ha gives 1 * 0.1 / 0.0001 = 1000, and 2 kg/sq cm to kg/sq m
			// gives 20000.
			result = value * fromMeasure.OwnCoef / toMeasure.OwnCoef;
			return result;
		}
	}
}
