using System;
using System.Globalization;

namespace Calculator
{
	/// <summary>
	/// Carries a result worked out by CalcBase.
	/// </summary>
	public class CalcEventArgs : EventArgs
	{
		public double value;

		public CalcEventArgs(double value)
		{
			this.value = value;
		}
	}

	/// <summary>
	/// The calculator's engine. It takes one token at a time: a number in the current culture or
	/// one of "+", "-", "*", "/" and "=". "*" and "/" bind before "+" and "-", so the expression is
	/// kept as a sum of terms: sum, the additive operator pending after it, and the term being
	/// multiplied out, with the multiplicative operator pending after that term.
	/// </summary>
	public class CalcBase
	{
		public delegate void CalculateDelegate(object sender, CalcEventArgs e);
		public delegate void ErrorDelegate(object sender, EventArgs e);

		/// <summary>
		/// Raised with the result of "=", and with the running value when an operator works out
		/// part of the expression ("2 + 3 +" gives 5).
		/// </summary>
		public event CalculateDelegate ReturnValue;
		/// <summary>
		/// Raised on a division by zero; nothing stays pending afterwards.
		/// </summary>
		public event ErrorDelegate OnError;

		/// <summary>
		/// The pending operator, "=" after equals and "" when nothing was entered.
		/// </summary>
		public string lastOperator = "";
		/// <summary>
		/// The value worked out so far: after "50 + 150 +" it is 200.
		/// </summary>
		public double lastNumber = 0;

		/// <summary>
		/// Kept by the screen for repeated "=": from the second press in a row (the screen counts
		/// them in EqualPressedCounter) "=" applies this operand and number to the value fed.
		/// </summary>
		public double LastEnteredNumber = 0;
		public string LastEnteredOperand = "";
		public int EqualPressedCounter = 0;

		private double sum = 0;
		private string addOperator = null;
		private double term = 0;
		private string mulOperator = null;

		// The state before the last operator, so ChangeLastOperator can apply another one instead.
		private double sumBefore = 0;
		private string addOperatorBefore = null;
		private double termBefore = 0;
		private string mulOperatorBefore = null;

		public CalcBase()
		{
		}

		public void InputValue(string value)
		{
			switch (value)
			{
				case "+":
				case "-":
				case "*":
				case "/":
					sumBefore = sum;
					addOperatorBefore = addOperator;
					termBefore = term;
					mulOperatorBefore = mulOperator;
					ApplyOperator(value);
					break;
				case "=":
					Equal();
					break;
				default:
					InputNumber(double.Parse(value, CultureInfo.CurrentCulture));
					break;
			}
		}

		/// <summary>
		/// Swaps the pending operator for another one without feeding the value again: "5 * +" is
		/// 5 +.
		/// </summary>
		public void ChangeLastOperator(string value)
		{
			sum = sumBefore;
			addOperator = addOperatorBefore;
			term = termBefore;
			mulOperator = mulOperatorBefore;
			ApplyOperator(value);
		}

		/// <summary>
		/// Drops whatever is pending, as after a full Clear.
		/// </summary>
		public void Clear()
		{
			sum = 0;
			addOperator = null;
			term = 0;
			mulOperator = null;
			lastOperator = "";
			lastNumber = 0;
		}

		private void InputNumber(double number)
		{
			if (mulOperator == null)
			{
				term = number;
				return;
			}
			double result;
			if (!Calculate(term, mulOperator, number, out result))
				return;
			term = result;
			mulOperator = null;
		}

		private void ApplyOperator(string value)
		{
			if (value == "*" || value == "/")
			{
				// A pending "*" or "/" without a number after it is simply replaced.
				mulOperator = value;
				lastNumber = term;
			}
			else
			{
				// "+" and "-" close the term: it is added to the sum and the sum is shown.
				mulOperator = null;
				sum = SumWithTerm();
				addOperator = value;
				term = 0;
				lastNumber = sum;
			}
			lastOperator = value;
			if (ReturnValue != null)
				ReturnValue(this, new CalcEventArgs(lastNumber));
		}

		private void Equal()
		{
			double result;
			if (EqualPressedCounter > 1)
			{
				// Repeated "=": the value fed is the term, the last operand and number follow it.
				if (!Calculate(term, LastEnteredOperand, LastEnteredNumber, out result))
					return;
			}
			else
			{
				result = SumWithTerm();
			}
			Clear();
			lastOperator = "=";
			lastNumber = result;
			if (ReturnValue != null)
				ReturnValue(this, new CalcEventArgs(result));
		}

		/// <summary>
		/// The sum with the pending term added or subtracted: what "+", "-" and "=" close.
		/// </summary>
		private double SumWithTerm()
		{
			return addOperator == null ? term : (addOperator == "+" ? sum + term : sum - term);
		}

		/// <summary>
		/// Works out a op b. Division by zero clears everything, raises OnError and returns false.
		/// An unknown operator, such as "" after a full Clear, gives a.
		/// </summary>
		private bool Calculate(double a, string op, double b, out double result)
		{
			result = a;
			switch (op)
			{
				case "+":
					result = a + b;
					break;
				case "-":
					result = a - b;
					break;
				case "*":
					result = a * b;
					break;
				case "/":
					if (b == 0)
					{
						Clear();
						if (OnError != null)
							OnError(this, EventArgs.Empty);
						return false;
					}
					result = a / b;
					break;
			}
			return true;
		}
	}
}
