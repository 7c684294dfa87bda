/*
 * Works the converter panel through taps on the category buttons, the keypad, the unit rows, the
 * scroll strips and GoTo, the precision arrows, the tabs and the close button. It also checks
 * Convert directly on the categories in Categories.HTCategories. The panels are frmMain's shared
 * statics, so each test picks its category and clears the keypad before relying on any row.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ConvertorClasses;
using Talridor.Controls;
using Xunit;

namespace PocketMeasureConverter.Tests
{
	[Collection("Program")]
	public class ConvertorTests
	{
		/// <summary>
		/// The category ids of the buttons down the left edge, top to bottom.
		/// </summary>
		internal static readonly int[] CategoryButtonIds = { 2, 1, 3, 4, 5, 6, 7, 8, 9, 11, 12, 10, 15, 13, 14, 16 };

		internal static void Category(int id)
		{
			ProgramFixture.Tap(frmMain.Convertor, 10, 34 + 18 * Array.IndexOf(CategoryButtonIds, id));
		}

		/// <summary>
		/// Taps keypad keys: digits, "." for the decimal separator and "C" for Clear.
		/// </summary>
		internal static void Keys(string keys)
		{
			foreach (char key in keys)
			{
				// Three keys to a row: '0' at index 10 is column 1, row 3, tapped at x 120, y 292.
				int index = "789456123.0C".IndexOf(key);
				ProgramFixture.Tap(frmMain.Convertor, 93 + 27 * (index % 3), 229 + 21 * (index / 3));
			}
		}

		internal static TextBoxConv[] Rows()
		{
			// Takes every control beside the first row found. Cast throws if that parent holds
			// anything but TextBoxConv, and the rows come back in their Controls order.
			return ProgramFixture.Find<TextBoxConv>(frmMain.Convertor).Parent.Controls.Cast<TextBoxConv>().ToArray();
		}

		static void TapRow(int row)
		{
			// Rows are 32 pixels apart, the same step rows.Top moves by when the strips scroll.
			ProgramFixture.Tap(frmMain.Convertor, 150, 54 + 32 * row);
		}

		[Fact]
		public void EachCategoryButtonShowsItsUnits()
		{
			foreach (int id in CategoryButtonIds)
			{
				Category(id);
				Assert.Equal(((ICategory)Categories.HTCategories[id]).Measures.Select(m => m.Name), Rows().Select(r => r.Measure.Name));
			}
		}

		[Fact]
		public void KeypadTypesIntoTheSelectedRowAndConvertsTheOthersUntilClear()
		{
			Category(4);
			Keys("C10");
			Assert.Equal("10", Rows()[0].Text);
			Assert.Equal("8.47", Rows()[1].Text);
			// The second separator is ignored, so the typed row reads 10.5.
			Keys(".5.");
			Assert.Equal("10.5", Rows()[0].Text);
			// A number longer than the row's window scrolls right with a redraw.
			FieldInfo shown = typeof(TextBoxConv).GetField("drawImage", BindingFlags.Instance | BindingFlags.NonPublic);
			Rows()[1].SetText("12345678901234567890");
			object before = shown.GetValue(Rows()[1]);
			Rows()[1].MoveRight();
			Assert.NotSame(before, shown.GetValue(Rows()[1]));
			Keys("C");
			// Clear resets every row to 0, not only the selected one.
			Assert.All(Rows(), r => Assert.Equal("0", r.Text));
		}

		[Fact]
		public void ZeroIsConvertedOnlyForTemperature()
		{
			Category(2);
			Keys("C0");
			// For temperature a typed 0 still converts, here to 32.00, while in category 4 the
			// rows keep a plain 0.
			Assert.Equal("32.00", Rows()[1].Text);
			Category(4);
			Keys("C5");
			Keys("C0");
			Assert.Equal("0", Rows()[1].Text);
		}

		[Fact]
		public void TappedRowBecomesTheInputAndTheStripsAndGoToScrollTheRows()
		{
			Category(9);
			Keys("C1");
			TapRow(4);
			Keys("7");
			Assert.True(Rows()[4].IsClicked);
			Assert.False(Rows()[0].IsClicked);
			Assert.Equal("7", Rows()[4].Text);
			// The tapped row takes the typed 7, and the row below is worked out again from it.
			Assert.Equal("1008.00", Rows()[5].Text);

			Panel rows = (Panel)Rows()[0].Parent;
			((TextBoxesSlider)rows.Parent).ReDraw();
			// Each tap on the lower strip lowers rows.Top by one 32-pixel row, to 13 - 64 after
			// two. The strip at y 31 moves it back one row, and GoTo at 197, 228 brings the
			// selected row 4 to the top.
			ProgramFixture.Tap(frmMain.Convertor, 150, 204);
			ProgramFixture.Tap(frmMain.Convertor, 150, 204);
			Assert.Equal(13 - 64, rows.Top);
			Assert.False(Rows()[0].IsVisible);
			ProgramFixture.Tap(frmMain.Convertor, 150, 31);
			Assert.Equal(13 - 32, rows.Top);
			ProgramFixture.Tap(frmMain.Convertor, 197, 228);
			Assert.Equal(13 - 4 * 32, rows.Top);
			Assert.True(Rows()[4].IsVisible);

			// The last row, sq yd, selected: GoTo stops with the last row on the lower strip.
			for (int i = 0; i < 3; i++)
				ProgramFixture.Tap(frmMain.Convertor, 150, 204);
			TapRow(4);
			for (int i = 0; i < 7; i++)
				ProgramFixture.Tap(frmMain.Convertor, 150, 31);
			ProgramFixture.Tap(frmMain.Convertor, 197, 228);
			Keys("C5");
			// With 12 rows and five shown, GoTo stops at row 7 so that the last row sits on the
			// lower strip. The up strip then counts 7 hidden rows and the down strip none.
			Assert.Equal(13 - 7 * 32, rows.Top);
			Assert.Equal(Enumerable.Range(0, 12).Select(i => i >= 7), Rows().Select(r => r.IsVisible));
			Assert.Equal("4.18", Rows()[7].Text);
			SliderToggleButton up = ProgramFixture.Find<SliderToggleButton>(rows.Parent.Controls[0]);
			SliderToggleButton down = ProgramFixture.Find<SliderToggleButton>(rows.Parent.Controls[1]);
			Assert.Equal(new[] { 7, 0 }, new[] { up.VisibleUnitCount, down.VisibleUnitCount });

			// Another category selects its first row, and GoTo brings that into view.
			Category(4);
			// A new category selects its first row, so GoTo puts rows.Top back at 13.
			ProgramFixture.Tap(frmMain.Convertor, 197, 228);
			Assert.Equal(13, rows.Top);
			Assert.True(Rows()[0].IsVisible);
		}

		[Fact]
		public void PrecisionArrowsSetTheDecimalsFromOneToSixteen()
		{
			TextBoxConvAccuracy accuracy = ProgramFixture.Find<TextBoxConvAccuracy>(frmMain.Convertor);
			Category(4);
			Keys("C1");
			Assert.Equal("0.85", Rows()[1].Text);
			// The arrow at y 246 adds a decimal, up to 16, and the arrow at y 264 removes one,
			// down to 1. From 3, five taps down stop at 1, twenty up stop at 16, and fourteen down
			// leave 2.
			ProgramFixture.Tap(frmMain.Convertor, 224, 246);
			Assert.Equal("0.847", Rows()[1].Text);
			for (int i = 0; i < 5; i++)
				ProgramFixture.Tap(frmMain.Convertor, 224, 264);
			Assert.Equal(1, accuracy.AccuracyNumberValue);
			Assert.Equal("0.8", Rows()[1].Text);
			for (int i = 0; i < 20; i++)
				ProgramFixture.Tap(frmMain.Convertor, 224, 246);
			Assert.Equal(16, accuracy.AccuracyNumberValue);
			Keys("C12");
			Assert.Equal("10.1604000000000", Rows()[1].Text);
			for (int i = 0; i < 14; i++)
				ProgramFixture.Tap(frmMain.Convertor, 224, 264);
			Assert.Equal(2, accuracy.AccuracyNumberValue);
		}

		[Fact]
		public void TabsSwitchBetweenConverterAndCalculator()
		{
			ProgramFixture.Tap(frmMain.Convertor, 117, 9);
			Assert.True(frmMain.Calculator.Visible);
			Assert.False(frmMain.Convertor.Visible);
			ProgramFixture.Tap(frmMain.Calculator, 38, 9);
			Assert.True(frmMain.Convertor.Visible);
			Assert.False(frmMain.Calculator.Visible);
		}

		[Fact]
		public void CloseButtonEndsTheProgram()
		{
			CloseReason reason = CloseReason.None;
			// The handler records the reason and cancels the close so the shared main form stays
			// open. Removing it in finally lets later closes go through.
			FormClosingEventHandler keepOpen = (sender, e) => { reason = e.CloseReason; e.Cancel = true; };
			Form main = frmMain.Convertor.FindForm();
			main.FormClosing += keepOpen;
			try
			{
				ProgramFixture.Tap(frmMain.Convertor, 231, 8);
			}
			finally
			{
				main.FormClosing -= keepOpen;
			}
			Assert.Equal(CloseReason.ApplicationExitCall, reason);
		}

		[Fact]
		public void UnitsConvertThroughTheirFactors()
		{
			ICategory weight = (ICategory)Categories.HTCategories[1];
			ICategory volume = (ICategory)Categories.HTCategories[5];
			Func<ICategory, string, Measure> unit = (c, name) => c.Measures.Single(m => m.Name == name);
			Assert.Equal(14, weight.Convert(1, unit(weight, "st"), unit(weight, "lb")), 9);
			// Through the factors, 907.18474 / 0.45359237 = 2000 lb per US ton and 4.54609 /
			// 0.0284130625 = 160 UK fl oz per UK gallon. The last argument is the number of
			// decimal places compared.
			Assert.Equal(2000, weight.Convert(1, unit(weight, "ton (US)"), unit(weight, "lb")), 9);
			Assert.Equal(231, volume.Convert(1, unit(volume, "gal (US)"), unit(volume, "cub in")), 9);
			Assert.Equal(160, volume.Convert(1, unit(volume, "gal (UK)"), unit(volume, "fl oz (UK)")), 9);
			ICategory spread = (ICategory)Categories.HTCategories[13];
			ICategory pressure = (ICategory)Categories.HTCategories[7];
			Assert.Equal(25.4, spread.Convert(1, unit(spread, "in of rainfall"), unit(spread, "mm of rainfal")), 9);
			Assert.Equal(0.001, spread.Convert(1, unit(spread, "mg/sq m"), unit(spread, "g/sq m")), 9);
			Assert.Equal(29.49, spread.Convert(1, unit(spread, "kg/sq m"), unit(spread, "oz/sq yd")), 2);
			Assert.Equal(1.488164, pressure.Convert(1, unit(pressure, "poundals/sq ft"), unit(pressure, "Pa")), 6);
		}
	}
}
