namespace PocketMeasureConverter
{
	/// <summary>
	/// Category ids as Categories.InitializeCategories keys them.
	/// </summary>
	public enum CurrentMeasurements
	{
		Weight = 1,
		Temperature = 2,
		Speed = 3,
		Length = 4,
		Volume = 5,
		Power = 6,
		Pressure = 7,
		Energy = 8,
		Area = 9,
		Density = 11,
		Force = 12,
		SpreadRateByMass = 13,
		SpreadRateByVolume = 14,
		Torque = 15,
		Currency = 16
	}
}
