/*
 * Lists sixteen volume units and converts between them through litres. A value times the source
 * unit's OwnCoef gives litres, and dividing by the target's OwnCoef gives the target unit.
 * InitializeMeasures has to fill Measures before Measures or Convert is used, and the order it
 * fills them in is the order the converter's rows list them.
 */
using System;

namespace ConvertorClasses
{
	/// <summary>
	/// Each OwnCoef is the volume of one unit in l, the unit whose factor is 1.
	/// </summary>
	public class Volume : ICategory
	{
		private int categoryId;
		public int CategoryId
		{
			get { return categoryId; }
			set { if (categoryId != value) { categoryId = value; } }
		}

		/// <summary>
		/// Sized for the sixteen units InitializeMeasures writes into slots 0 to 15, so adding a
		/// unit means growing this size too.
		/// </summary>
		private Measure[] measures = new Measure[16];
		public Measure[] Measures
		{
			get { return measures; }
		}

		/// <summary>
		/// Each call builds new Measure objects, so calling it again replaces the earlier units
		/// rather than adding to them.
		/// </summary>
		public void InitializeMeasures()
		{
			Measure m = new Measure();
			m.Name = "bbl (oil)";
			m.OwnCoef = 158.987294928;
			measures[0] = m;

			m = new Measure();
			m.Name = "cub cm";
			m.OwnCoef = 0.001;
			measures[1] = m;

			m = new Measure();
			m.Name = "cub ft";
			m.OwnCoef = 28.316846592;
			measures[2] = m;

			m = new Measure();
			m.Name = "cub in";
			m.OwnCoef = 0.016387064;
			measures[3] = m;

			m = new Measure();
			m.Name = "cub m";
			m.OwnCoef = 1000;
			measures[4] = m;

			m = new Measure();
			m.Name = "cub yd";
			m.OwnCoef = 764.554857984;
			measures[5] = m;

			m = new Measure();
			m.Name = "fl oz (UK)";
			m.OwnCoef = 0.0284130625;
			measures[6] = m;

			m = new Measure();
			m.Name = "fl oz (US)";
			m.OwnCoef = 0.0295735295625;
			measures[7] = m;

			m = new Measure();
			m.Name = "gal (UK)";
			m.OwnCoef = 4.54609;
			measures[8] = m;

			m = new Measure();
			m.Name = "gal (US)";
			m.OwnCoef = 3.785411784;
			measures[9] = m;

			m = new Measure();
			m.Name = "l";
			m.OwnCoef = 1;
			measures[10] = m;

			m = new Measure();
			m.Name = "ml";
			m.OwnCoef = 0.001;
			measures[11] = m;

			m = new Measure();
			m.Name = "pt (UK)";
			m.OwnCoef = 0.56826125;
			measures[12] = m;

			m = new Measure();
			m.Name = "pt (US)";
			m.OwnCoef = 0.473176473;
			measures[13] = m;

			m = new Measure();
			m.Name = "qt (UK)";
			m.OwnCoef = 1.1365225;
			measures[14] = m;

			m = new Measure();
			m.Name = "qt (US)";
			m.OwnCoef = 0.946352946;
			measures[15] = m;
		}

		public double Convert(double value, Measure fromMeasure, Measure toMeasure)
		{
			// Matching names return the value untouched, since multiplying and then dividing by
			// the same factor in floating point need not give the input back exactly.
			if (fromMeasure.Name == toMeasure.Name)
				return value;

			// Example: 1 gal (US) to cub in is 3.785411784 / 0.016387064 = 231.
			return value * fromMeasure.OwnCoef / toMeasure.OwnCoef;
		}
	}
}
