/*
 * Holds twenty-six energy units as Measure entries whose coefficients give each unit's size in
 * joules, and converts a value between any two of them through that base. The array must be filled
 * by InitializeMeasures before Convert or Measures is used; until then its slots are null.
 */
using System;

namespace ConvertorClasses
{
	//8.Energy
	//
	public class Energy: ICategory
	{
		/// <summary>
		/// Twenty-six slots, one per unit at indices 0 to 25; a new unit needs both a larger array
		/// and a new index.
		/// </summary>
		Measure[] measures = new Measure[26];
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

		public void InitializeMeasures()		
		{
			Measure m = new Measure();
			m.Name = "BTU (IT)";
			m.OwnCoef = 1055.056;
			measures[0] = m;

			m = new Measure();
			m.Name = "BTU (th)";
			m.OwnCoef = 1054.35;
			measures[1] = m;

			m = new Measure();
			m.Name = "BTU (mean)";
			m.OwnCoef = 1055.87;
			measures[2] = m;

			m = new Measure();
			m.Name = "cal (IT)";
			m.OwnCoef = 4.1868;
			measures[3] = m;

			m = new Measure();
			m.Name = "cal (th)";
			m.OwnCoef = 4.184;
			measures[4] = m;

			m = new Measure();
			m.Name = "cal (mean)";
			m.OwnCoef = 4.19002;
			measures[5] = m;
		
			m = new Measure();
			m.Name = "cal (15C)";
			m.OwnCoef = 4.1858;
			measures[6] = m;
		
			m = new Measure();
			m.Name = "cal (20C)";
			m.OwnCoef = 4.1819;
			measures[7] = m;
		
			m = new Measure();
			m.Name = "cal (food)";
			m.OwnCoef = 4186;
			measures[8] = m;

			m = new Measure();
			m.Name = "centigrade heat units";
			m.OwnCoef = 1900.4;
			measures[9] = m;
		
			m = new Measure();
			m.Name = "ergs";
			m.OwnCoef = 0.0000001;
			measures[10] = m;
		
			m = new Measure();
			m.Name = "ft bl-force";
			m.OwnCoef = 1.355818;
			measures[11] = m;
		
			m = new Measure();
			m.Name = "ft poundals";
			m.OwnCoef = 0.04214;
			measures[12] = m;
		
			m = new Measure();
			m.Name = "GJ";
			m.OwnCoef = 1000000000;
			measures[13] = m;

			m = new Measure();
			m.Name = "horsepower h";
			m.OwnCoef = 2684520;
			measures[14] = m;

			m = new Measure();
			m.Name = "J";
			// Joule is the base with coefficient 1; Nm and Ws have the same coefficient, so
			// conversions among the three leave the number as it is.
			m.OwnCoef = 1;
			measures[15] = m;

			m = new Measure();
			m.Name = "kcal (IT)";
			m.OwnCoef = 4186.8;
			measures[16] = m;

			m = new Measure();
			m.Name = "kcal (th)";
			m.OwnCoef = 4184;
			measures[17] = m;

			m = new Measure();
			m.Name = "kg-force m";
			m.OwnCoef = 9.80665;
			measures[18] = m;

			m = new Measure();
			m.Name = "kJ";
			m.OwnCoef = 1000;
			measures[19] = m;

			m = new Measure();
			m.Name = "kWh";
			m.OwnCoef = 3600000;
			measures[20] = m;

			m = new Measure();
			m.Name = "MJ";
			m.OwnCoef = 1000000;
			measures[21] = m;

			m = new Measure();
			m.Name = "Nm";
			m.OwnCoef = 1;
			measures[22] = m;

			m = new Measure();
			m.Name = "therms";
			m.OwnCoef = 105500000;
			measures[23] = m;

			m = new Measure();
			m.Name = "Ws";
			m.OwnCoef = 1;
			measures[24] = m;

			m = new Measure();
			m.Name = "Wh";
			m.OwnCoef = 3600;
			measures[25] = m;
	
		}

		/// <summary>
		/// Converts through joules: value times the source coefficient, divided by the target's.
		/// For 2 kWh to kJ: 2 * 3600000 / 1000 = 7200. Matching names return the input without any
		/// arithmetic.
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

		
		/// <summary>
		/// Returns the category's own array rather than a copy, so changes to its entries affect
		/// later conversions.
		/// </summary>
		public Measure[] Measures
		{
			get
			{
				return measures;
			}
		}	
	}
}
