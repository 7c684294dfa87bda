/*
 * Drives frmMain's calculator panel by tapping its keys and checks the display's result, its
 * history text and its private flags; one test feeds CalcBase tokens directly. Every class in the
 * Program collection shares the same static panels, so state carries over between tests, and each
 * sequence starts with CC, a double Clear that resets everything.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Calculator;
using Talridor.Controls;
using Xunit;

namespace PocketMeasureConverter.Tests
{
	[Collection("Program")]
	public class CalculatorTests
	{
		/// <summary>
		/// Taps calculator keys: digits, "." and the operators as written, "=", "C" for Clear,
		/// "r" square root, "i" 1/x, "n" +/-, "%", "M" M+, "m" M-, "R" MR, "X" MC, "&lt;" and
		/// "&gt;" the history arrows.
		/// </summary>
		static void Keys(string keys)
		{
			// Brings the calculator forward whichever panel an earlier test left showing, so the
			// taps land on its keys.
			frmMain.Calculator.Show();
			frmMain.Convertor.Hide();
			foreach (char key in keys)
			{
				// The string lays the keys out five to a row: '7' at index 5 is column 0, row 1,
				// tapped at x 26, y 160, and '=' at index 24 is tapped at x 214, y 291.
				int index = "XRMmC789ri456*/123+-0.n%=".IndexOf(key);
				if (key == '<' || key == '>')
					ProgramFixture.Tap(frmMain.Calculator, key == '<' ? 15 : 221, 41);
				else
					ProgramFixture.Tap(frmMain.Calculator, 26 + 47 * (index % 5), new[] { 116, 160, 203, 248, 291 }[index / 5]);
			}
		}

		static TalridorTextBox Display
		{
			get { return ProgramFixture.Find<TalridorTextBox>(frmMain.Calculator); }
		}

		static T Field<T>(string name)
		{
			// GetField returns null for a name TalridorTextBox lacks, so a misspelt field name
			// fails with a NullReferenceException rather than a clear message.
			return (T)typeof(TalridorTextBox).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Display);
		}

		static bool Shows(string field)
		{
			return Field<bool>(field);
		}

		[Fact]
		public void TimesAndDivideBindBeforePlusAndMinus()
		{
			// '*' is worked out first: 3 * 4 makes the term 12, and '=' adds it to 2.
			Keys("CC2+3*4=");
			Assert.Equal("14", Display.ResultText);
			Assert.Equal("2+3*4=14", Display.Text);
			Keys("CC8-6/4=");
			Assert.Equal("6.5", Display.ResultText);
			Keys("CC2+3+");
			Assert.Equal("5", Display.ResultText);
		}

		[Fact]
		public void RepeatedEqualsAppliesTheLastOperandAgain()
		{
			// The first '=' gives 9, and each further '=' adds the last operand 3 again, giving 12
			// and then 15.
			Keys("CC6+3=");
			Assert.Equal("9", Display.ResultText);
			Keys("=");
			Assert.Equal("12", Display.ResultText);
			Assert.EndsWith("+3=12", Display.Text);
			Keys("=");
			Assert.Equal("15", Display.ResultText);
		}

		[Fact]
		public void AnOperatorPressedByMistakeIsReplacedByTheNext()
		{
			// A '+' straight after '*' replaces it, so 5 + 3 = 8, and a repeated '=' then adds 3.
			Keys("CC5*+3=");
			Assert.Equal("8", Display.ResultText);
			Assert.Equal("5+3=8", Display.Text);
			Keys("=");
			Assert.Equal("11", Display.ResultText);
			Assert.EndsWith("+3=11", Display.Text);
		}

		[Fact]
		public void DigitsTakeOneDecimalSeparator()
		{
			Keys("CC01.5.2");
			Assert.Equal("1.52", Display.ResultText);
			Keys("CC5+.3=");
			Assert.Equal("5.3", Display.ResultText);
			Keys("CC.5+1=");
			Assert.Equal("1.5", Display.ResultText);
		}

		[Fact]
		public void SquareRootReciprocalAndSign()
		{
			Keys("CC16r");
			Assert.Equal("4", Display.ResultText);
			Keys("CC4i");
			Assert.Equal("0.25", Display.ResultText);
			Keys("5");
			Assert.Equal("5", Display.ResultText);
			Keys("CC0i");
			Assert.Equal("0", Display.ResultText);
			// The leading '-' subtracts 5 from an empty sum and 'i' turns 4 into 0.25, so -5 +
			// 0.25 = -4.75.
			Keys("CC-5+4i=");
			Assert.Equal("-5+1/4=-4.75", Display.Text);
			Keys("CC5n");
			Assert.Equal("-5", Display.ResultText);
			Assert.Equal("(-5)", Display.Text);
			Keys("n");
			Assert.Equal("5", Display.ResultText);
			Keys("CC2-5=nn");
			Assert.Equal("-3", Display.ResultText);
			Assert.Equal("(-3)", Display.Text);
		}

		[Fact]
		public void SquareRootOfANegativeShowsErrUntilClear()
		{
			Keys("CC5nr");
			Assert.True(Shows("ErrorMessageVisible"));
			Keys("7+=");
			Assert.Equal("-5", Display.ResultText);
			Keys("C3");
			Assert.False(Shows("ErrorMessageVisible"));
			Assert.Equal("3", Display.ResultText);
		}

		[Fact]
		public void DivisionByZeroShowsErrAndLeavesNothingPending()
		{
			Keys("CC8/0=");
			Assert.True(Shows("ErrorMessageVisible"));
			Keys("C3=");
			Assert.Equal("3", Display.ResultText);
		}

		[Fact]
		public void PercentAfterEachOperator()
		{
			// After '+' or '-' the percent is taken of the value before it, so 10% of 200 is 20,
			// giving 220 and 180. After '*' or '/' it counts as 0.1, giving 5 and 500.
			Keys("CC200+10%");
			Assert.Equal("220", Display.ResultText);
			Keys("CC200-10%");
			Assert.Equal("180", Display.ResultText);
			Keys("CC50*10%");
			Assert.Equal("5", Display.ResultText);
			Keys("CC50/10%");
			Assert.Equal("500", Display.ResultText);
		}

		[Fact]
		public void MemoryKeysAndTheMMark()
		{
			Keys("X");
			Assert.False(Shows("_MStringVisible"));
			Keys("CC5M");
			Assert.True(Shows("_MStringVisible"));
			Keys("CC3m");
			Assert.Equal("2", Display.ResultText);
			Keys("CCR+1=");
			Assert.Equal("3", Display.ResultText);
			Keys("X");
			Assert.False(Shows("_MStringVisible"));
			Keys("CCR");
			Assert.Equal("0", Display.ResultText);
			// Memory holds 5, and R replaces the typed 1, so 2 + 5 = 7. A second '=' adds 5 again
			// for 12.
			Keys("CC5MCC2+1R=");
			Assert.Equal("7", Display.ResultText);
			Keys("=");
			Assert.Equal("12", Display.ResultText);
			Keys("XCC3mCC12R");
			Assert.Equal("-3", Display.ResultText);
		}

		[Fact]
		public void ClearRemovesTheLastNumberAndASecondClearResetsEverything()
		{
			// One Clear drops only the number being typed, 34, and keeps 12+. Two Clears drop
			// everything pending, so 5+ is gone and 3= gives 3.
			Keys("CC12+34C");
			Assert.Equal("0", Display.ResultText);
			Assert.Equal("12+", Display.Text);
			Assert.Equal("12+", Display.VisibleString);
			Keys("5=");
			Assert.Equal("17", Display.ResultText);
			Keys("CC5+CC3=");
			Assert.Equal("3", Display.ResultText);
			Assert.Equal("3=3", Display.Text);
			Keys("CC7nCn");
			Assert.Equal("0", Display.ResultText);
			Keys("CC5*3nC4=");
			Assert.Equal("5*4=20", Display.Text);
		}

		[Fact]
		public void ArrowsMoveTheHistoryLine()
		{
			Keys("CC1111111+2222222+3333333+4444444+");
			// The display shows 27 characters, so the history window starts at the text length
			// minus 27, and each arrow moves that start by one.
			int end = Display.Text.Length - 27;
			Assert.Equal(end, Field<int>("currentPos"));
			Keys("<<");
			Assert.Equal(end - 2, Field<int>("currentPos"));
			Keys(">");
			Assert.Equal(end - 1, Field<int>("currentPos"));

			Keys("CC123456789+123456789+123456789+12345C");
			Assert.Equal("456789+123456789+123456789+", Display.VisibleString);
			Keys("CC123456789+123456789+123456789+12345nn<");
			Assert.Equal("89+123456789+123456789+1234", Display.VisibleString);
		}

		[Fact]
		public void ChangedOperatorTakesBackTheTermItClosed()
		{
			// ChangeLastOperator restores the state from before the second '+', sum 2 and term 3,
			// then applies '*', so 2 + 3 * 4 = 14.
			CalcBase calc = new CalcBase();
			List<double> shown = new List<double>();
			calc.ReturnValue += (sender, e) => shown.Add(e.value);
			foreach (string token in new[] { "2", "+", "3", "+" })
				calc.InputValue(token);
			Assert.Equal(5, calc.lastNumber);
			calc.ChangeLastOperator("*");
			calc.InputValue("4");
			calc.InputValue("=");
			Assert.Equal(14, shown[shown.Count - 1]);
			Assert.Equal("=", calc.lastOperator);
		}
	}
}
