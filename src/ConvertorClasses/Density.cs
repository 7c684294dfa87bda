/*
 * Holds twenty density units as Measure entries whose coefficients give each unit's size in grams
 * per cubic centimetre, and converts between any two by going through that base.
 * InitializeMeasures must fill the array before Convert or Measures is used.
 */
using System;

namespace ConvertorClasses
{
	//11.Density
	//
	public class Density: ICategory
	{
		/// <summary>
		/// Twenty slots, filled at indices 0 to 19; a new unit needs a larger array.
		/// </summary>
		Measure[] measures = new Measure[20];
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
			m.Name = "gr/gal (UK)";
			m.OwnCoef = 0.000014253745171543823;
			measures[0] = m;

			m = new Measure();
			m.Name = "gr/gal (US)";
			m.OwnCoef = 0.000017118011571775823;
			measures[1] = m;

			m = new Measure();
			m.Name = "gr/cub cm";
			// Grams per cubic centimetre is the base with coefficient 1; gr/ml, Mgr/cub m, kg/l
			// and t/cub m share that value, so converting among them returns the input number.
			m.OwnCoef = 1;
			measures[2] = m;

			m = new Measure();
			m.Name = "gr/l";
			m.OwnCoef = 0.001;
			measures[3] = m;

			m = new Measure();
			m.Name = "gr/ml";
			m.OwnCoef = 1;
			measures[4] = m;

			m = new Measure();
			m.Name = "kg/cub m";
			m.OwnCoef = 0.001;
			measures[5] = m;
		
			m = new Measure();
			m.Name = "Mgr/cub m";
			m.OwnCoef = 1;
			measures[6] = m;
		
			m = new Measure();
			m.Name = "mg/ml";
			m.OwnCoef = 0.001;
			measures[7] = m;
		
			m = new Measure();
			m.Name = "mg/l";
			m.OwnCoef = 0.000001;
			measures[8] = m;
	
			m = new Measure();
			m.Name = "kg/l";
			m.OwnCoef = 1;
			measures[9] = m;
		
			m = new Measure();
			m.Name = "oz/cub in";
			m.OwnCoef = 1.729994044;
			measures[10] = m;
		
			m = new Measure();
			m.Name = "oz/gal (UK)";
			m.OwnCoef = 0.006236023;
			measures[11] = m;
		
			m = new Measure();
			m.Name = "oz/gal (US)";
			m.OwnCoef = 0.007489152;
			measures[12] = m;
		
			m = new Measure();
			m.Name = "lb/cub in";
			m.OwnCoef = 27.679905;
			measures[13] = m;
		
			m = new Measure();
			m.Name = "lb/cub ft";
			m.OwnCoef = 0.016018463;
			measures[14] = m;
		
			m = new Measure();
			m.Name = "lb/gal (UK)";
			m.OwnCoef = 0.099776373;
			measures[15] = m;
		
			m = new Measure();
			m.Name = "lb/gal (US)";
			m.OwnCoef = 0.119826427;
			measures[16] = m;
		
			m = new Measure();
			m.Name = "t/cub m";
			m.OwnCoef = 1;
			measures[17] = m;
		
			m = new Measure();
			m.Name = "t(UK)/cub yd";
			m.OwnCoef = 1.328939184;
			measures[18] = m;
		
			m = new Measure();
			m.Name = "t(US)/cub yd";
			m.OwnCoef = 1.186552843;
			measures[19] = m;
	
		}

		/// <summary>
		/// Multiplies by the source coefficient and divides by the target's. For 5 kg/cub m to
		/// gr/l: 5 * 0.001 / 0.001 = 5. Units with different names but equal coefficients skip the
		/// early return, yet the arithmetic still leaves the value unchanged.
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
