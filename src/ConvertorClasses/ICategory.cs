namespace ConvertorClasses
{
	/// <summary>
	/// A category of units: Categories keys it by CategoryId, and the screens list its Measures
	/// and convert between them.
	/// </summary>
	public interface ICategory
	{
		int CategoryId { get; set; }

		Measure[] Measures { get; }

		void InitializeMeasures();

		double Convert(double value, Measure fromMeasure, Measure toMeasure);
	}
}
