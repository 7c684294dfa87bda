/*
 * Converts between Celsius, Fahrenheit and Kelvin, which need an offset as well as a scale. For
 * that reason Convert ignores OwnCoef and picks a formula from a text key built from the two
 * names. InitializeMeasures must run first to fill the three-element array.
 */
using System;

namespace ConvertorClasses
{
	public class Temperature : ICategory
	{
		private int categoryId;
		public int CategoryId
		{
			get { return categoryId; }
			set { if (categoryId != value) { categoryId = value; } }
		}

		private Measure[] measures = new Measure[3];
		public Measure[] Measures
		{
			get { return measures; }
		}

		public void InitializeMeasures()
		{
			Measure m = new Measure();
			m.Name = "C";
			m.OwnCoef = 4046.8564224;
			measures[0] = m;

			m = new Measure();
			m.Name = "F";
			m.OwnCoef = 4046.8564224;
			measures[1] = m;

			m = new Measure();
			m.Name = "K";
			m.OwnCoef = 4046.8564224;
			measures[2] = m;
		}

		public double Convert(double value, Measure fromMeasure, Measure toMeasure)
		{
			if (fromMeasure.Name == toMeasure.Name)
				return value;

			string commandType = "from " + fromMeasure.Name + " to " + toMeasure.Name;

			double result = 0;
			switch (commandType)
			{
				case "from C to F":
					// value is a double, so value * 9 is evaluated first as a double and the
					// division by 5 keeps the fraction; an input of 100 gives 212.
					result = value * 9/5 + 32;
					break;
				case "from C to K":
					result = value + 273.15;
					break;
				case "from F to C":
					result = (value - 32) * 5/9;
					break;
				case "from F to K":
					result = (value - 32) * 5/9 + 273.15;
					break;
				case "from K to C":
					result = value - 273.15;
					break;
				case "from K to F":
					result = (value - 273.15) * 9/5 + 32;
					break;
			}
			// Any name pair not listed in the switch returns 0.
			return result;
		}
	}
}
