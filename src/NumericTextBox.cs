/*
 * A text box for floating-point numbers that filters keystrokes by the current culture's number
 * symbols. Validate parses the text, clamps it between Minimum and Maximum and rewrites it with a
 * format string built from DecimalPlaces. The number itself lives in val. Text is only its shown
 * form and is refreshed whenever Value, DecimalPlaces or Validate writes it.
 */
using System;
using System.Windows.Forms;
using System.Globalization;

namespace Agilent.Api.Controls
{
	public class NumericTextBox : System.Windows.Forms.TextBox
	{
		#region KeyPressed

		protected override  void OnKeyPress(KeyPressEventArgs e)
		{

			base.OnKeyPress(e);

			// Separators and signs come from the current culture, so the accepted decimal key
			// follows that culture.
			NumberFormatInfo nfi = CultureInfo.CurrentCulture.NumberFormat;
			string decimalSeparator = nfi.NumberDecimalSeparator;
			string groupSeparator = nfi.NumberGroupSeparator;
			string negativeSign = nfi.NegativeSign;
			string positiveSign = nfi.PositiveSign;

			string keyInput = e.KeyChar.ToString();

            if (Char.IsDigit(e.KeyChar))
            {
                //allows digits
            }
            else if (keyInput.Equals(decimalSeparator) || keyInput.Equals(groupSeparator) || keyInput.Equals(negativeSign))
            {
                //allows ',', '.', '-'
            }
            else if (keyInput.Equals(positiveSign))
            {
				//ignores this key do not do anything
            }
            else if (e.KeyChar == 'E')
            {
               //Allows Exponential Value
            }
            else if (e.KeyChar == 'e')
            {
                //Allows 'e' Exponential Value
            }
            else if (e.KeyChar == (char)8)
            {
                //allows backspace
            }
			else if (this.allowSpace && e.KeyChar == ' ')
			{
				// allows space
			}
            else
            {
				// Marking the key handled keeps it out of the text. Every earlier branch leaves
				// Handled false, so those keys, the positive sign included, are typed as usual.
				e.Handled = true;
                //do not allow any other characters
            }

		}
		#endregion


		private bool allowSpace=false;
		private double max = 100;
		private double min = 0;
		private double val = 0;
		private string format = "";
		private uint decimalPlaces = 1;

		/// <summary>
		/// Builds a composite format, e.g. 2 places gives "{0:#.00}". The '#' drops a leading zero,
		/// so 0.5 shows as ".50"; with no places "{0:0}" keeps zero as "0".
		/// </summary>
		private string getFormat(uint numOfDecimalPlaces){
			string s = (numOfDecimalPlaces == 0)? "{0:0" : "{0:#.";
			for(uint i = 0; i < numOfDecimalPlaces; i++){
				s += "0";
			}
			s+="}";
			return s;
		}

		public NumericTextBox() : base()
		{
			format = "{0:#.0}";
			decimalPlaces = 1;
			// Limits of plus and minus 1e100 leave clamping without effect until Minimum or
			// Maximum are set.
			max = 1.00E+100;
			min = -1.00E+100;
			val = 0;
			allowSpace = false;
		}

		public void Validate(){
			try{
				// On a failed parse the catch blocks only show a message, and val and the text
				// stay as they were.
				double newVal = Convert.ToDouble(this.Text);
				if(newVal < min){
					val = min;
				}
				else if (newVal > max){
					val = max;
				}
				else{
					val = newVal;
				}
				// With limits 0 and 100 and one decimal place, typing 250 stores 100 and shows
				// "100.0".
				this.Text = String.Format(format, val);
			}
			catch( OverflowException ){
				MessageBox.Show(this, "An overflow exception has occured!");
			}
			catch( FormatException ){
				MessageBox.Show(this, "A format exception has occured!  The text in the box is not a number.");
			}
			catch( ArgumentNullException ){
				MessageBox.Show(this, "A null argument exception has occured!  The text in the box must not be empty.");
			}
		}


		public double Value{
			set{
				// The value is stored as given, without clamping to Minimum and Maximum; only
				// Validate clamps.
				val = value;
				this.Text = String.Format(format, val);
			}
			get{
				return val;
			}
		}
		public bool AllowSpace
		{
			set{
				allowSpace = value;
			}
			get{
				return allowSpace;
			}
		}
		public double Maximum{
			set{
				// Changing a limit doesn't re-clamp the current value; that waits for the next
				// Validate.
				max = value;
			}
			get{
				return max;
			}
		}

		public double Minimum{
			set{
				min = value;
			}
			get{
				return min;
			}
		}

		public uint DecimalPlaces{
			set{
				decimalPlaces = value;
				// Rebuilds the format and reformats the current value; 3.14159 with 2 places shows
				// "3.14".
				format = getFormat(decimalPlaces);
				this.Text = String.Format(format, val);
			}
			get{
				return decimalPlaces;
			}
		}

		public override string Text{
			get{
				return base.Text;
			}
		}
	}
}
