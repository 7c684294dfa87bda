/*
 * Holds the area units as a fixed array of Measure entries, each with a coefficient giving its
 * size in square metres, and converts between any two of them. InitializeMeasures must run before
 * Convert or Measures is used, since the array starts out full of nulls.
 */
using System;

namespace ConvertorClasses
{
	/// <summary>
	/// Area
	/// </summary>
	public class Area:ICategory
	{
		/// <summary>
		/// Twelve slots, filled at indices 0 to 11; adding a unit needs a bigger array.
		/// </summary>
		Measure[] measures = new Measure[12];
		private int categoryId;

		public int CategoryId
		{
			get
			{
				return categoryId;
			}
			set
			{
				if(categoryId != value)
				{
					categoryId = value;
				}
			}
		}

		public Measure[] Measures
		{
			get
			{
				return measures;
			}
		}

		public void InitializeMeasures()
		{
			Measure m = new Measure();
			m.Name = "ac";
			m.OwnCoef = 4046.8564224;
			measures[0] = m;

			m = new Measure();
			m.Name = "a";
			m.OwnCoef = 100;
			measures[1] = m;

			m = new Measure();
			m.Name = "ha";
			m.OwnCoef = 10000;
			measures[2] = m;

			m = new Measure();
			m.Name = "sq cm";
			m.OwnCoef = 0.0001;
			measures[3] = m;

			m = new Measure();
			m.Name = "sq ft";
			m.OwnCoef = 0.09290304;
			measures[4] = m;

			m = new Measure();
			m.Name = "sq in";
			m.OwnCoef = 0.00064516;
			measures[5] = m;
		
			m = new Measure();
			m.Name = "sq km";
			m.OwnCoef = 1000000;
			measures[6] = m;
		
			m = new Measure();
			m.Name = "sq m";
			m.OwnCoef = 1;
			// Square metre has coefficient 1, so it is the base every other coefficient is
			// measured against.
			measures[7] = m;
		
			m = new Measure();
			m.Name = "sq mi";
			m.OwnCoef = 2589988.110336;
			measures[8] = m;
		
			m = new Measure();
			m.Name = "sq mm";
			m.OwnCoef = 0.000001;
			measures[9] = m;
	
			m = new Measure();
			m.Name = "sq rd";
			m.OwnCoef = 25.29285264;
			measures[10] = m;
		
			m = new Measure();
			m.Name = "sq yd";
			m.OwnCoef = 0.83612736;
			measures[11] = m;
	
		}

		/// <summary>
		/// Converts through square metres: value times the source coefficient, divided by the
		/// target's. For 1 ha to ac this gives 1 * 10000 / 4046.8564224, about 2.471.
		/// </summary>
		public double Convert(double value, Measure fromMeasure, Measure toMeasure)
		{	
			double result = 0;

			if (fromMeasure.Name == toMeasure.Name)
			{
				return value;
			}

			result = value * fromMeasure.OwnCoef / toMeasure.OwnCoef;

			return result;
		}

		
	}
}
