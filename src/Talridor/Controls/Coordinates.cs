namespace Talridor.Controls
{
	/// <summary>
	/// The box, in pixels of the button, that SliderToggleButton draws its bars in, released or
	/// pressed.
	/// </summary>
	public struct Coordinates
	{
		public int x1;
		public int x2;
		public int y1;
		public int y2;
		public bool isButtonDown;
	}
}
