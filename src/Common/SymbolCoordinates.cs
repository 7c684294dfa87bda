/*
 * Builds a table of named rectangles for numeric symbols, in two sets: a small set and a " big"
 * set. Each set has a decimal separator, the ten digits, plus, minus and e. Each Symbol holds
 * inclusive Left/Top/Right/Bottom bounds plus a separately stored Width and Height. The
 * SymbolCoordinates constructor fills the shared static HtSymbols table, so one instance must be
 * created before entries are looked up by name. A second instance must not be created, because it
 * would add every key again.
 */
using System.Windows.Forms;
using System.Collections;

namespace Common
{
	/// <summary>
	/// Holds one symbol's rectangle. Width and Height are plain stored values, not computed from
	/// the bounds, so they keep whatever was last written even if Left, Right, Top or Bottom change
	/// later.
	/// </summary>
	public class Symbol
	{
		private int left = 0;
		
		public int Left
		{
			get { return left; }
			
			set { left = value; }
		}

		private int right = 0;

		public int Right
		{
			get { return right; }
			
			set { right = value; }
		}

		private int top = 0;

		public int Top
		{
			get { return top; }
			
			set { top = value; }
		}

		private int bottom = 0;

		public int Bottom
		{
			get { return bottom; }
			
			set { bottom = value; }
		}

		private int width = 0;

		public int Width
		{
			get { return width; }
			
			set { width = value; }
		}

		private int height = 0;

		public int Height
		{
			get { return height; }
			
			set { height = value; }
		}



		/// <summary>
		/// Starts as an empty string rather than null; the constructor uses Name as the HtSymbols
		/// key, and Hashtable rejects a null key.
		/// </summary>
		private string name	= string.Empty;

		public string Name
		{
			get { return name; }
			
			set { name = value; }
		}
	}

	public class SymbolCoordinates
	{
		/// <summary>
		/// Shared by every SymbolCoordinates instance and filled only by its constructor. Keys are
		/// the Name strings, with a " big" suffix for the larger set. Values come back as object
		/// and must be cast to Symbol, and an unknown key reads as null.
		/// </summary>
		public static Hashtable HtSymbols = new Hashtable();

		/// <summary>
		/// Adds 28 entries, 14 small and 14 big. Hashtable.Add throws ArgumentException for a key
		/// already present, so running this constructor a second time in the same process fails at
		/// the first entry.
		/// </summary>
		public SymbolCoordinates()
		{
			///para o  decimal-separator
			Symbol symbol = new Symbol();

			symbol.Left		= 0;
			symbol.Top		= 0;
			symbol.Right		= 2;
			symbol.Bottom		= 13;
			// Bounds are inclusive, hence the +1: columns 0 through 2 give Width 3, and rows 0
			// through 13 give Height 14.
			symbol.Width		= symbol.Right - symbol.Left + 1;
			symbol.Height		= symbol.Bottom - symbol.Top + 1;
			symbol.Name		= "decimal separator";

			HtSymbols.Add(symbol.Name, symbol);

			///para o 0
			symbol = new Symbol();

			// Small digits are each 9 columns wide and follow one another along row 0: zero spans
			// 2..10, one starts at 11, and so on up to nine at 83..91.
			symbol.Left		= 2;
			symbol.Top		= 0;
			symbol.Right		= 10;
			symbol.Bottom		= 13;
			symbol.Width		= symbol.Right - symbol.Left + 1;
			symbol.Height		= symbol.Bottom - symbol.Top + 1;
			symbol.Name		= "zero";
			HtSymbols.Add(symbol.Name, symbol);

			///para o 1
			symbol = new Symbol();

			symbol.Left		= 11;
			symbol.Top		= 0;
			symbol.Right		= 19;
			symbol.Bottom		= 13;
			symbol.Width		= symbol.Right - symbol.Left + 1;
			symbol.Height		= symbol.Bottom - symbol.Top + 1;
			symbol.Name		= "one";
			HtSymbols.Add(symbol.Name, symbol);
			
			///para o 2
			symbol = new Symbol();

			symbol.Left		= 20;
			symbol.Top		= 0;
			symbol.Right		= 28;
			symbol.Bottom		= 13;
			symbol.Width		= symbol.Right - symbol.Left + 1;
			symbol.Height		= symbol.Bottom - symbol.Top + 1;
			symbol.Name		= "two";
			HtSymbols.Add(symbol.Name, symbol);
			
			///para o 3
			symbol = new Symbol();

			symbol.Left		= 29;
			symbol.Top		= 0;
			symbol.Right		= 37;
			symbol.Bottom		= 13;
			symbol.Width		= symbol.Right - symbol.Left + 1;
			symbol.Height		= symbol.Bottom - symbol.Top + 1;
			symbol.Name		= "three";
			HtSymbols.Add(symbol.Name, symbol);

			///para o 4	
			symbol = new Symbol();

			symbol.Left		= 38;
			symbol.Top		= 0;
			symbol.Right		= 46;
			symbol.Bottom		= 13;
			symbol.Width		= symbol.Right - symbol.Left + 1;
			symbol.Height		= symbol.Bottom - symbol.Top + 1;
			symbol.Name		= "four";
			HtSymbols.Add(symbol.Name, symbol);

			///para o 5
			symbol = new Symbol();

			symbol.Left		= 47;
			symbol.Top		= 0;
			symbol.Right		= 55;
			symbol.Bottom		= 13;
			symbol.Width		= symbol.Right - symbol.Left + 1;
			symbol.Height		= symbol.Bottom - symbol.Top + 1;
			symbol.Name		= "five";
			HtSymbols.Add(symbol.Name, symbol);

			///para o 6
			symbol = new Symbol();
			
			symbol.Left		= 56;
			symbol.Top		= 0;
			symbol.Right		= 64;
			symbol.Bottom		= 13;
			symbol.Width		= symbol.Right - symbol.Left + 1;
			symbol.Height		= symbol.Bottom - symbol.Top + 1;
			symbol.Name		= "six";
			HtSymbols.Add(symbol.Name, symbol);

			///para o 7
			symbol = new Symbol();

			symbol.Left		= 65;
			symbol.Top		= 0;
			symbol.Right		= 73;
			symbol.Bottom		= 13;
			symbol.Width		= symbol.Right - symbol.Left + 1;
			symbol.Height		= symbol.Bottom - symbol.Top + 1;
			symbol.Name		= "seven";
			HtSymbols.Add(symbol.Name, symbol);

			///para o 8
			symbol = new Symbol();

			symbol.Left		= 74;
			symbol.Top		= 0;
			symbol.Right		= 82;
			symbol.Bottom		= 13;
			symbol.Width		= symbol.Right - symbol.Left + 1;
			symbol.Height		= symbol.Bottom - symbol.Top + 1;
			symbol.Name		= "eight";
			HtSymbols.Add(symbol.Name, symbol);

			///para o 9
			symbol = new Symbol();

			symbol.Left		= 83;
			symbol.Top		= 0;
			symbol.Right		= 91;
			symbol.Bottom		= 13;
			symbol.Width		= symbol.Right - symbol.Left + 1;
			symbol.Height		= symbol.Bottom - symbol.Top + 1;
			symbol.Name		= "nine";
			HtSymbols.Add(symbol.Name, symbol);

			///para o + 
			symbol = new Symbol();

			// Plus, minus and e continue the small row after nine, each with bounds spanning 7
			// columns: 92..98, 99..105 and 106..112.
			symbol.Left		= 92;
			symbol.Top		= 0;
			symbol.Right		= 98;
			symbol.Bottom		= 13;
			// Width is a literal here rather than Right - Left + 1, so it does not follow the
			// bounds; the bounds alone would give 7.
			symbol.Width		= 6;
			symbol.Height		= symbol.Bottom - symbol.Top + 1;
			symbol.Name		= "plus";

			HtSymbols.Add(symbol.Name, symbol);

			///para o -
			symbol = new Symbol();

			symbol.Left		= 99;
			symbol.Top		= 0;
			symbol.Right		= 105;
			symbol.Bottom		= 13;
			symbol.Width		= 6;
			symbol.Height		= symbol.Bottom - symbol.Top + 1;
			symbol.Name		= "minus";

			HtSymbols.Add(symbol.Name, symbol);

			///para o E
			symbol = new Symbol();

			symbol.Left		= 106;
			symbol.Top		= 0;
			symbol.Right		= 112;
			symbol.Bottom		= 13;
			// The stored Width is 9 while the bounds span 7 columns, so code that reads Width and
			// code that computes Right - Left + 1 get different answers.
			symbol.Width		= 9;
			symbol.Height		= symbol.Bottom - symbol.Top + 1;
			symbol.Name		= "e";

			HtSymbols.Add(symbol.Name, symbol);

			///para o  decimal-separator - big numbers
			symbol = new Symbol();

			// The big set starts again at column 0, so its coordinates overlap the small set's.
			// The two sets are told apart by the " big" key suffix and by Bottom 16, which gives
			// Height 17 instead of 14.
			symbol.Left		= 0;
			symbol.Top		= 0;
			symbol.Right		= 2;
			symbol.Bottom		= 16;
			symbol.Width		= symbol.Right - symbol.Left + 1;
			symbol.Height		= symbol.Bottom - symbol.Top + 1;
			symbol.Name		= "decimal separator big";

			HtSymbols.Add(symbol.Name, symbol);

			///para o 0 - big numbers
			symbol = new Symbol();

			// Big digits are 11 columns wide: zero spans 3..13, one 14..24, and so on through nine
			// at 102..112.
			symbol.Left		= 3;
			symbol.Top		= 0;
			symbol.Right		= 13;
			symbol.Bottom		= 16;
			symbol.Width		= symbol.Right - symbol.Left + 1;
			symbol.Height		= symbol.Bottom - symbol.Top + 1;
			symbol.Name		= "zero big";
			HtSymbols.Add(symbol.Name, symbol);

			///para o 1 - big numbers
			symbol = new Symbol();

			symbol.Left		= 14;
			symbol.Top		= 0;
			symbol.Right		= 24;
			symbol.Bottom		= 16;
			symbol.Width		= symbol.Right - symbol.Left + 1;
			symbol.Height		= symbol.Bottom - symbol.Top + 1;
			symbol.Name		= "one big";
			HtSymbols.Add(symbol.Name, symbol);
			
			///para o 2 - big numbers
			symbol = new Symbol();

			symbol.Left		= 25;
			symbol.Top		= 0;
			symbol.Right		= 35;
			symbol.Bottom		= 16;
			symbol.Width		= symbol.Right - symbol.Left + 1;
			symbol.Height		= symbol.Bottom - symbol.Top + 1;
			symbol.Name		= "two big";
			HtSymbols.Add(symbol.Name, symbol);
			
			///para o 3 - big numbers
			symbol = new Symbol();

			symbol.Left		= 36;
			symbol.Top		= 0;
			symbol.Right		= 46;
			symbol.Bottom		= 16;
			symbol.Width		= symbol.Right - symbol.Left + 1;
			symbol.Height		= symbol.Bottom - symbol.Top + 1;
			symbol.Name		= "three big";
			HtSymbols.Add(symbol.Name, symbol);

			///para o 4	- big numbers
			symbol = new Symbol();

			symbol.Left		= 47;
			symbol.Top		= 0;
			symbol.Right		= 57;
			symbol.Bottom		= 16;
			symbol.Width		= symbol.Right - symbol.Left + 1;
			symbol.Height		= symbol.Bottom - symbol.Top + 1;
			symbol.Name		= "four big";
			HtSymbols.Add(symbol.Name, symbol);

			///para o 5 - big numbers
			symbol = new Symbol();

			symbol.Left		= 58;
			symbol.Top		= 0;
			symbol.Right		= 68;
			symbol.Bottom		= 16;
			symbol.Width		= symbol.Right - symbol.Left + 1;
			symbol.Height		= symbol.Bottom - symbol.Top + 1;
			symbol.Name		= "five big";
			HtSymbols.Add(symbol.Name, symbol);

			///para o 6 - big numbers
			symbol = new Symbol();
			
			symbol.Left		= 69;
			symbol.Top		= 0;
			symbol.Right		= 79;
			symbol.Bottom		= 16;
			symbol.Width		= symbol.Right - symbol.Left + 1;
			symbol.Height		= symbol.Bottom - symbol.Top + 1;
			symbol.Name		= "six big";
			HtSymbols.Add(symbol.Name, symbol);

			///para o 7 - big numbers
			symbol = new Symbol();

			symbol.Left		= 80;
			symbol.Top		= 0;
			symbol.Right		= 90;
			symbol.Bottom		= 16;
			symbol.Width		= symbol.Right - symbol.Left + 1;
			symbol.Height		= symbol.Bottom - symbol.Top + 1;
			symbol.Name		= "seven big";
			HtSymbols.Add(symbol.Name, symbol);

			///para o 8 - big numbers
			symbol = new Symbol();

			symbol.Left		= 91;
			symbol.Top		= 0;
			symbol.Right		= 101;
			symbol.Bottom		= 16;
			symbol.Width		= symbol.Right - symbol.Left + 1;
			symbol.Height		= symbol.Bottom - symbol.Top + 1;
			symbol.Name		= "eight big";
			HtSymbols.Add(symbol.Name, symbol);

			///para o 9 - big numbers
			symbol = new Symbol();

			symbol.Left		= 102;
			symbol.Top		= 0;
			symbol.Right		= 112;
			symbol.Bottom		= 16;
			symbol.Width		= symbol.Right - symbol.Left + 1;
			symbol.Height		= symbol.Bottom - symbol.Top + 1;
			symbol.Name		= "nine big";
			HtSymbols.Add(symbol.Name, symbol);

			///para o + - big numbers
			symbol = new Symbol();

			symbol.Left		= 113;
			symbol.Top		= 0;
			symbol.Right		= 120;
			symbol.Bottom		= 16;
			// Unlike the small plus, this Width is derived from the bounds: 120 - 113 + 1 = 8.
			symbol.Width		= symbol.Right - symbol.Left + 1;
			symbol.Height		= symbol.Bottom - symbol.Top + 1;
			symbol.Name		= "plus big";

			HtSymbols.Add(symbol.Name, symbol);

			///para o - - big numbers
			symbol = new Symbol();

			symbol.Left		= 121;
			symbol.Top		= 0;
			symbol.Right		= 129;
			symbol.Bottom		= 16;
			// Literal Width of 8, where the bounds 121..129 span 9 columns.
			symbol.Width		= 8;
			symbol.Height		= symbol.Bottom - symbol.Top + 1;
			symbol.Name		= "minus big";

			HtSymbols.Add(symbol.Name, symbol);

			///para o E - big numbers
			symbol = new Symbol();

			symbol.Left		= 130;
			symbol.Top		= 0;
			symbol.Right		= 138;
			symbol.Bottom		= 16;
			// The bounds 130..138 span 9 columns, while the stored Width is 11.
			symbol.Width		= 11;
			symbol.Height		= symbol.Bottom - symbol.Top + 1;
			symbol.Name		= "e big";

			HtSymbols.Add(symbol.Name, symbol);
		}
	}
}
