/*
 * Builds a form with one of each switch, a DacControl and a NumericTextBox, and hooks each control
 * so that a change prints its new state to standard output. It then runs the form until it is
 * closed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Agilent.Api.Controls;

namespace Example
{
	/// <summary>
	/// Hosts one of each control on a form and writes every change to standard output.
	/// </summary>
	public class Program
	{
		/// <summary>
		/// Windows Forms needs a single-threaded apartment on the UI thread.
		/// </summary>
		[STAThread]
		public static void Main()
		{
			SpstSwitch spst = new SpstSwitch();
			spst.Location = new Point(10, 10);
			spst.ValueChanged += (s, e) => Console.WriteLine("SpstSwitch Closed=" + spst.Closed);

			SpdtSwitch spdt = new SpdtSwitch();
			spdt.Location = new Point(40, 10);
			spdt.ValueChanged += (s, e) => Console.WriteLine("SpdtSwitch Up=" + spdt.Up);

			SpdtSwitchRev spdtRev = new SpdtSwitchRev();
			spdtRev.Location = new Point(70, 10);
			spdtRev.ValueChanged += (s, e) => Console.WriteLine("SpdtSwitchRev Up=" + spdtRev.Up);

			SmallSpstSwitch smallSpst = new SmallSpstSwitch();
			smallSpst.Location = new Point(100, 10);
			smallSpst.ValueChanged += (s, e) => Console.WriteLine("SmallSpstSwitch Closed=" + smallSpst.Closed);

			SmallSpdtSwitch smallSpdt = new SmallSpdtSwitch();
			smallSpdt.Location = new Point(130, 10);
			// This switch uses its reversed pictures from the start.
			smallSpdt.Reversed = true;
			smallSpdt.ValueChanged += (s, e) => Console.WriteLine("SmallSpdtSwitch Up=" + smallSpdt.Up);

			DacControl dac = new DacControl();
			dac.Location = new Point(10, 40);
			dac.ValueChanged += (s, e) => Console.WriteLine("DacControl Value=" + dac.Value);

			NumericTextBox number = new NumericTextBox();
			number.Location = new Point(10, 100);
			number.Minimum = -10;
			number.Maximum = 10;
			number.DecimalPlaces = 2;
			number.Validated += (s, e) =>
			{
				// Validate clamps the text into -10..10 and rounds it to two places before it is
				// printed, so 12.345 becomes 10.00.
				number.Validate();
				Console.WriteLine("NumericTextBox Value=" + number.Text);
			};

			Form form = new Form();
			form.Text = "Controls";
			form.Controls.AddRange(new Control[] { spst, spdt, spdtRev, smallSpst, smallSpdt, dac, number });
			// Run blocks until the form is closed.
			Application.Run(form);
		}
	}
}
