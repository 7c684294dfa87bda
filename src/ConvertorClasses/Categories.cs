/*
 * Builds one instance of every measurement category, fills its units, gives it a numeric id and
 * stores it in a process-wide table keyed by that id, so other code can look a category up by
 * number. The table is static, so it outlives the Categories object that filled it and is shared
 * by every instance.
 */
using System.Collections;

namespace ConvertorClasses
{
	/// <summary>
	/// Summary description for Categories.
	/// </summary>
	public class Categories
	{
		/// <summary>
		/// Keys are boxed ints 1 to 16, each equal to the stored object's CategoryId; values are
		/// the category objects, which callers must cast back to their type or interface.
		/// </summary>
		public static Hashtable HTCategories = new Hashtable();

		

		/// <summary>
		/// Must run only once per process: Hashtable.Add throws on a key already present, so a
		/// second call fails at the first Add. Each category has its units filled before it is
		/// stored, so anything read from the table is ready to convert.
		/// </summary>
		public void InitializeCategories()
		{
			Weight weight = new Weight();
			weight.InitializeMeasures();
			weight.CategoryId = 1;
			HTCategories.Add(1, weight);

			Temperature temperature = new Temperature();
			temperature.InitializeMeasures();
			temperature.CategoryId = 2;
			HTCategories.Add(2, temperature);

			Speed speed = new Speed();
			speed.InitializeMeasures();
			speed.CategoryId = 3;
			HTCategories.Add(3, speed);

			Lenght lenght = new Lenght();
			lenght.InitializeMeasures();
			lenght.CategoryId = 4;
			HTCategories.Add(4, lenght);

			Volume volume = new Volume();
			volume.InitializeMeasures();
			volume.CategoryId = 5;
			HTCategories.Add(5, volume);

			Power power = new Power();
			power.InitializeMeasures();
			power.CategoryId = 6;
			HTCategories.Add(6, power);

			Pressure pressure = new Pressure();
			pressure.InitializeMeasures();
			pressure.CategoryId = 7;
			HTCategories.Add(7, pressure);

			Energy energy = new Energy();
			energy.InitializeMeasures();
			energy.CategoryId = 8;
			HTCategories.Add(8, energy);

			Area area = new Area();
			area.InitializeMeasures();
			area.CategoryId = 9;
			HTCategories.Add(9, area);

			LineDensity lineDensity = new LineDensity();
			lineDensity.InitializeMeasures();
			lineDensity.CategoryId = 10;
			HTCategories.Add(10, lineDensity);

			Density density = new Density();
			density.InitializeMeasures();
			density.CategoryId = 11;
			HTCategories.Add(11, density);

			Force force = new Force();
			force.InitializeMeasures();
			force.CategoryId = 12;
			HTCategories.Add(12, force);

			SpreadRateByMass spreadRateByMass = new SpreadRateByMass();
			spreadRateByMass.InitializeMeasures();
			spreadRateByMass.CategoryId = 13;
			HTCategories.Add(13, spreadRateByMass);

			SpreadRateByVolume spreadRateByVolume = new SpreadRateByVolume();
			spreadRateByVolume.InitializeMeasures();
			spreadRateByVolume.CategoryId = 14;
			HTCategories.Add(14, spreadRateByVolume);

			Torque torque = new Torque();
			torque.InitializeMeasures();
			torque.CategoryId = 15;
			HTCategories.Add(15, torque);

			// Creating Currency also adds its two tables to its shared static DataSet, and its
			// InitializeMeasures fills a static lookup by currency code.
			Currency currency = new Currency();
			currency.InitializeMeasures();
			currency.CategoryId = 16;
			HTCategories.Add(16, currency);
		}
	}
}
