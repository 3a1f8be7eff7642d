/*
 * Drives the switches, the DacControl and the NumericTextBox by reflection, without showing a
 * window. Fire calls protected On... handlers, Key imitates typing, and Shown reports which child
 * pictures are visible. Record logs Click and ValueChanged, and CheckToggle and CheckReversible
 * compare that log with Toggled, so each switch test also checks the count and order of events.
 * The DacControl tests check clamping to -16384..16383 and which paths raise ValueChanged. The
 * NumericTextBox tests check key filtering and how Validate clamps, rounds and rejects bad text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// Mono's Windows Forms wants one thread at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Agilent.Api.Controls.Tests
{
	public class ControlTests
	{
		/// <summary>
		/// Raises a child control's protected On... method, as the user's click or key does.
		/// </summary>
		static void Fire(Control c, string method, EventArgs e)
		{
			// The method is looked up by the runtime type of e, so e must be exactly the declared
			// parameter type, for example KeyEventArgs for OnKeyDown.
			c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(c, new object[] { e });
		}

		/// <summary>
		/// Sends one key to a text box and, when it is not swallowed, types its character.
		/// </summary>
		static bool Key(Control box, Keys key, char ch)
		{
			Fire(box, "OnKeyDown", new KeyEventArgs(key));
			KeyPressEventArgs press = new KeyPressEventArgs(ch);
			Fire(box, "OnKeyPress", press);
			// Calling OnKeyPress does not insert the character, so an accepted one is appended
			// here; a carriage return stands for Enter and adds no text.
			if (!press.Handled && ch != '\r')
				box.Text += ch;
			// True means the character got through, and false means the control set Handled to
			// swallow it.
			return !press.Handled;
		}

		static string Shown(Control c)
		{
			// Joins the names of the visible children in Controls order; a switch shows one
			// picture at a time, so the result reads like pbOpen.
			return string.Join(",", c.Controls.Cast<Control>().Where(x => x.Visible).Select(x => x.Name));
		}

		/// <summary>
		/// What a switch's ValueChanged and Click report while CheckToggle runs.
		/// </summary>
		static readonly string[] Toggled = { "ValueChanged", "ValueChanged", "Click", "ValueChanged", "Click", "ValueChanged", "ValueChanged" };

		static List<string> Record(Control sw)
		{
			List<string> log = new List<string>();
			sw.Click += (s, e) => log.Add("Click");
			// ValueChanged is found by name, so one helper serves every switch type.
			sw.GetType().GetEvent("ValueChanged").AddEventHandler(sw, new EventHandler((s, e) => log.Add("ValueChanged")));
			return log;
		}

		static bool Get(Control sw, string state)
		{
			return (bool)sw.GetType().GetProperty(state).GetValue(sw);
		}

		static void Set(Control sw, string state, bool value)
		{
			sw.GetType().GetProperty(state).SetValue(sw, value);
		}

		/// <summary>
		/// Sets the states on and off from code, then clicks the shown picture twice; pbOn and pbOff
		/// name the pictures of the pair in use.
		/// </summary>
		static void CheckToggle(Control sw, string on, string off, string pbOn, string pbOff)
		{
			List<string> log = Record(sw);
			Set(sw, on, true);
			Assert.Equal(new object[] { pbOn, true, false }, new object[] { Shown(sw), Get(sw, on), Get(sw, off) });
			Set(sw, off, true);
			Assert.Equal(new object[] { pbOff, false, true }, new object[] { Shown(sw), Get(sw, on), Get(sw, off) });
			// pbOff is the visible picture now, so clicking it turns on the state named by on.
			Fire(sw.Controls[pbOff], "OnClick", EventArgs.Empty);
			Assert.True(Get(sw, on));
			Fire(sw.Controls[pbOn], "OnClick", EventArgs.Empty);
			Assert.True(Get(sw, off));
			// Setting a state while the switch sits on a form that was never shown must behave the
			// same; the switch is removed again so the caller can reuse it.
			Form hidden = new Form();
			hidden.Controls.Add(sw);
			Set(sw, on, true);
			Assert.Equal(new object[] { true, false }, new object[] { Get(sw, on), Get(sw, off) });
			hidden.Controls.Remove(sw);
			// In the second CheckReversible run the switch is already on at the first set, yet the
			// same log is expected, so a set raises ValueChanged even when the state does not
			// change.
			Assert.Equal(Toggled, log);
		}

		/// <summary>
		/// A small switch toggles on either pair, and Reversed carries its state across quietly.
		/// </summary>
		static void CheckReversible(Control sw, string on, string off, string pbOn, string pbOff)
		{
			// A new small switch starts off.
			Assert.Equal(pbOff, Shown(sw));
			CheckToggle(sw, on, off, pbOn, pbOff);
			// This second log spans the reversal and a whole CheckToggle run; because it matches
			// Toggled, setting Reversed raises no event.
			List<string> log = Record(sw);
			Form hidden = new Form();
			hidden.Controls.Add(sw);
			Set(sw, "Reversed", true);
			hidden.Controls.Remove(sw);
			// The first CheckToggle left the state on, and reversing keeps it, so the Rev picture
			// for on shows.
			Assert.Equal(pbOn + "Rev", Shown(sw));
			CheckToggle(sw, on, off, pbOn + "Rev", pbOff + "Rev");
			Set(sw, "Reversed", false);
			Assert.Equal(pbOn, Shown(sw));
			Assert.Equal(Toggled, log);
		}

		[Fact]
		public void SpstSwitchStartsOpenAndToggles()
		{
			SpstSwitch sw = new SpstSwitch();
			Assert.True(sw.Opened);
			Assert.NotNull(sw.Controls["pbOpen"].BackgroundImage);
			CheckToggle(sw, "Closed", "Opened", "pbClosed", "pbOpen");
		}

		[Fact]
		public void SpdtSwitchStartsDownAndToggles()
		{
			SpdtSwitch sw = new SpdtSwitch();
			Assert.True(sw.Down);
			CheckToggle(sw, "Up", "Down", "pbUp", "pbDown");
		}

		[Fact]
		public void SpdtSwitchRevStartsDownAndToggles()
		{
			SpdtSwitchRev sw = new SpdtSwitchRev();
			Assert.True(sw.Down);
			Assert.NotNull(sw.Controls["pbUp"].BackgroundImage);
			CheckToggle(sw, "Up", "Down", "pbUp", "pbDown");
		}

		[Fact]
		public void SmallSpstSwitchKeepsItsStateWhenReversed()
		{
			CheckReversible(new SmallSpstSwitch(), "Closed", "Opened", "pbClosed", "pbOpen");
		}

		[Fact]
		public void SmallSpdtSwitchKeepsItsStateWhenReversed()
		{
			SmallSpdtSwitch sw = new SmallSpdtSwitch();
			// pbUpRev holds its picture in Image rather than BackgroundImage.
			Assert.NotNull(((PictureBox)sw.Controls["pbUpRev"]).Image);
			CheckReversible(sw, "Up", "Down", "pbUp", "pbDown");
		}

		[Fact]
		public void DacControlValueAndSliderStayTogether()
		{
			DacControl dac = new DacControl();
			Control box = dac.Controls["tbox"];
			TrackBar bar = (TrackBar)dac.Controls["tbar"];
			int raised = 0;
			dac.ValueChanged += (s, e) => raised++;
			dac.Value = 20000;
			// 20000 clamps to 16383 and -20000 clamps to -16384, in the value, the box and the
			// slider alike, and setting Value from code raises nothing.
			Assert.Equal(new object[] { 16383, "16383", 16383 }, new object[] { dac.Value, box.Text, bar.Value });
			dac.Value = -20000;
			Assert.Equal(new object[] { -16384, "-16384", -16384 }, new object[] { dac.Value, box.Text, bar.Value });
			Assert.Equal(0, raised);
			// Moving the slider updates Value and the text and raises ValueChanged once.
			bar.Value = 100;
			Assert.Equal(new object[] { 100, "100", 1 }, new object[] { dac.Value, box.Text, raised });
		}

		[Fact]
		public void DacControlTakesATypedNumberOnEnter()
		{
			DacControl dac = new DacControl();
			Control box = dac.Controls["tbox"];
			TrackBar bar = (TrackBar)dac.Controls["tbar"];
			int raised = 0;
			dac.ValueChanged += (s, e) => raised++;
			box.Text = "";
			// A minus is accepted only as the first character. Digits come from the top row or the
			// keypad, while a second minus, letters and space are swallowed.
			Assert.True(Key(box, Keys.Subtract, '-'));
			Assert.True(Key(box, Keys.D9, '9'));
			Assert.True(Key(box, Keys.NumPad9, '9'));
			Assert.False(Key(box, Keys.Subtract, '-'));
			Assert.False(Key(box, Keys.OemMinus, '-'));
			Assert.False(Key(box, Keys.A, 'a'));
			Assert.False(Key(box, Keys.Space, ' '));
			Assert.Equal("-99", box.Text);
			Assert.True(Key(box, Keys.Back, '\b'));
			box.Text = "";
			Assert.True(Key(box, Keys.OemMinus, '-'));
			box.Text += "99999";
			// Enter commits the text, so -99999 clamps to -16384 and raises ValueChanged once.
			Key(box, Keys.Enter, '\r');
			Assert.Equal(new object[] { -16384, "-16384", -16384, 1 }, new object[] { dac.Value, box.Text, bar.Value, raised });
			box.Text = "12x";
			// Text that does not parse is reset to the last value, and no event is raised.
			Key(box, Keys.Enter, '\r');
			Assert.Equal(new object[] { -16384, "-16384", 1 }, new object[] { dac.Value, box.Text, raised });
		}

		[Fact]
		public void DacControlResetValueMustLieWithinTheLimits()
		{
			DacControl dac = new DacControl();
			// 99999 lies outside the default limits, so the setter throws and the value stays 0;
			// once Minimum is 10, 50 is accepted.
			Assert.Throws<ArgumentException>(() => dac.ResetValue = 99999);
			Assert.Equal(0, dac.ResetValue);
			dac.Minimum = 10;
			dac.ResetValue = 50;
			int raised = 0;
			dac.ValueChanged += (s, e) => raised++;
			// Reset moves both the value and the slider to ResetValue without raising
			// ValueChanged.
			dac.Reset();
			Assert.Equal(new object[] { 50, 50, 0 }, new object[] { dac.Value, ((TrackBar)dac.Controls["tbar"]).Value, raised });
		}

		[Fact]
		public void NumericTextBoxFiltersKeys()
		{
			NumberFormatInfo nfi = CultureInfo.CurrentCulture.NumberFormat;
			NumericTextBox box = new NumericTextBox();
			// The accepted separators and signs come from the current culture, and e or E allows
			// exponents.
			string allowed = "0123456789eE\b" + nfi.NumberDecimalSeparator + nfi.NumberGroupSeparator + nfi.NegativeSign + nfi.PositiveSign;
			foreach (char ch in allowed)
				Assert.True(Key(box, Keys.None, ch), "swallowed " + ch);
			foreach (char ch in "ax/ ")
				Assert.False(Key(box, Keys.None, ch), "let through " + ch);
			// Space is swallowed until AllowSpace is set.
			box.AllowSpace = true;
			Assert.True(Key(box, Keys.Space, ' '));
		}

		[Fact]
		public void NumericTextBoxValidateClampsAndFormats()
		{
			// The invariant culture makes '.' the decimal separator, both for parsing and for the
			// expected text.
			CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
			NumericTextBox box = new NumericTextBox();
			box.Minimum = -10;
			box.Maximum = 10;
			box.DecimalPlaces = 2;
			box.Text = "12.345";
			// 12.345 is above Maximum 10, so Value becomes 10 and the text shows two places,
			// 10.00.
			box.Validate();
			Assert.Equal(new object[] { 10.0, "10.00" }, new object[] { box.Value, box.Text });
			box.Text = "-3.14159";
			box.Validate();
			// Value keeps full precision while the text is rounded to DecimalPlaces.
			Assert.Equal(new object[] { -3.14159, "-3.14" }, new object[] { box.Value, box.Text });
			box.Text = "-1e3";
			box.Validate();
			// -1e3 is -1000, which clamps to Minimum -10.
			Assert.Equal(-10.0, box.Value);
			foreach (string bad in new[] { "abc", "", "1e999" })
			{
				box.Text = bad;
				int shown = 0;
				// Validate does not return while it shows a form for bad text. This Windows Forms
				// timer ticks inside that form's message loop, counts every open form and closes
				// it.
				Timer closer = new Timer();
				closer.Interval = 200;
				closer.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) { shown++; f.Close(); } };
				closer.Start();
				box.Validate();
				closer.Stop();
				// Exactly one form appears, Value keeps its last good value of -10, and the bad
				// text stays in the box.
				Assert.Equal(new object[] { 1, -10.0, bad }, new object[] { shown, box.Value, box.Text });
			}
			box.DecimalPlaces = 0;
			// Setting Value rewrites the text with the current DecimalPlaces.
			box.Value = 0;
			Assert.Equal("0", box.Text);
		}
	}
}
