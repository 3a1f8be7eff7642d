/*
 * Combines a text box and a trackbar into one integer input kept between a minimum and a maximum,
 * which default to -16384 and 16383. Both widgets mirror m_currValue. Moving the trackbar rewrites
 * the text. Typed text is clamped in tbox_Validating and then pushed to the trackbar on Enter or
 * in tbox_Validated. The m_settingValue flag silences ReportValueChanged while Value or Reset
 * writes the widgets, so those writes raise no ValueChanged. tbox_KeyDown and tbox_KeyPress share
 * m_nonNumberEntered to drop keys that cannot be part of an integer.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Agilent.Api.Controls
{
	public class DacControl : System.Windows.Forms.UserControl
	{
	    private int m_currValue = 0;
		private int m_minValue = -16384;
		private int m_maxValue = 16383;
		private int m_resetValue = 0;
		/// <summary>
		/// Set by tbox_KeyDown for a rejected key and read by tbox_KeyPress, which runs after it
		/// for the same keystroke.
		/// </summary>
		private bool m_nonNumberEntered = false;
		/// <summary>
		/// Armed on focus so the first mouse-up selects all the text; later clicks then place the
		/// caret as usual.
		/// </summary>
		private bool m_mouseCausesSelect = true;
	    #region Windows Form Designer generated code
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.TextBox tbox;
        private System.Windows.Forms.TrackBar tbar;
        /// <summary>
        /// While true, ReportValueChanged returns at once, so widget writes made from code don't
        /// raise ValueChanged.
        /// </summary>
        private bool m_settingValue = false;
	    public DacControl()
		{
			InitializeComponent();
			tbar.Minimum = m_minValue;
			tbar.Maximum = m_maxValue;
			setMaxTextLength();
		}
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
        public int Value
		{
			get
			{
				return m_currValue;
			}
			set
			{
			    m_settingValue = true;
				// The value is clamped before it reaches the trackbar, which accepts only values
				// within its Minimum and Maximum; with the default limits, 20000 becomes 16383.
				m_currValue = Math.Min(Math.Max(m_minValue, value), m_maxValue) ;
				tbox.Text = m_currValue.ToString();
				tbar.Value = m_currValue;
				m_settingValue = false;
			}
		}
		public int Maximum
		{
			get
			{
				return m_maxValue;
			}
			set
			{
				m_maxValue = value;
				tbar.Maximum = value;
				setMaxTextLength();
			}
		}
		public int Minimum
		{
			get
			{
				return m_minValue;
			}
			set
			{
				m_minValue = value;
				tbar.Minimum = value;
				setMaxTextLength();
			}
		}
		public int ResetValue
		{
		  get
		  {
		    return m_resetValue;
		  }
		  set
		  {
		    if ((value < m_minValue)  ||  (value > m_maxValue))
		      throw new System.ArgumentException("Reset value must be between min and max limits for the control.");
		    m_resetValue = value;
		  }
		}
		public void Reset()
		{
		  m_settingValue = true;
          Value = m_resetValue;
		  m_settingValue = false;
		}
		private void setMaxTextLength()
		{
			// MaxLength fits the longer bound, sign included: with -16384 and 16383 that is max(6,
			// 5) = 6 characters.
			tbox.MaxLength = Math.Max(m_minValue.ToString().Length, m_maxValue.ToString().Length);
		}
		#region ValueChanged Event
		private System.EventHandler onValueChanged;
		public event System.EventHandler ValueChanged
		{
			add { onValueChanged += value; }
			remove { onValueChanged -= value; }
		}
		public void OnValueChanged(System.EventArgs e)
		{
			if(onValueChanged != null)
				onValueChanged(this,e);
		}
		private void ReportValueChanged()
		{
			if(m_settingValue)
				return;
			OnValueChanged(new System.EventArgs());
		}
		#endregion
		private void InitializeComponent()
		{
			tbox = new System.Windows.Forms.TextBox();
			tbar = new System.Windows.Forms.TrackBar();
			tbar.BeginInit();
			SuspendLayout();
			//
			// tbox
			//
			tbox.Location = new System.Drawing.Point(36,0);
			tbox.Name = "tbox";
			tbox.Size = new System.Drawing.Size(48, 24);
			tbox.TabIndex = 0;
			tbox.Text = "0";
			tbox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			tbox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbox_KeyDown);
			tbox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbox_KeyPress);
			tbox.Validating += new System.ComponentModel.CancelEventHandler(this.tbox_Validating);
			tbox.Validated += new System.EventHandler(this.tbox_Validated);
			tbox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tbox_MouseUp);
			tbox.Enter += new System.EventHandler(this.tbox_Enter);
			//
			// tbar
			//
			tbar.AutoSize = false;
			tbar.Location = new System.Drawing.Point (0,24);
			tbar.Name = "tbar";
			tbar.Size = new System.Drawing.Size(120, 24);
			tbar.TabIndex = 1;
			tbar.TickStyle = System.Windows.Forms.TickStyle.None;
			tbar.ValueChanged += new System.EventHandler(this.tbar_ValueChanged);
			//
			// DacControl
			//
			this.BackColor = System.Drawing.Color.SkyBlue;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {tbar,tbox});
			this.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "DacControl";
			this.Size = new System.Drawing.Size(120, 48);
		    tbar.EndInit();
            ResumeLayout(false);
		}
		#endregion
		private void tbar_ValueChanged(object sender, System.EventArgs e)
		{
			m_currValue = tbar.Value;
			tbox.Text = m_currValue.ToString();
			ReportValueChanged();
		}

		private void tbox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			m_nonNumberEntered = false;
			// Accepts digits, backspace and Enter, plus a minus only when the box is empty or
			// fully selected, so the sign can only start the number.
			if (!((((e.KeyCode >= Keys.D0) && (e.KeyCode <= Keys.D9))  ||
				((e.KeyCode >= Keys.NumPad0) && (e.KeyCode <= Keys.NumPad9))  ||
				(e.KeyCode == Keys.Back)  ||
				(((e.KeyCode == Keys.Subtract) || (e.KeyCode == Keys.OemMinus)) && ((tbox.SelectedText.Length == tbox.Text.Length) ||  (tbox.Text.Length == 0)))  ||
				(e.KeyCode == Keys.Enter)  ||
				(e.KeyCode == Keys.Return))))
			{
				m_nonNumberEntered = true;
			}
			else
			{
				if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return)
				{
					// Reuses validation to clamp the text, or to restore the current value when
					// the text does not parse, so the parse below gets an integer.
					tbox_Validating(sender, new System.ComponentModel.CancelEventArgs());
					m_currValue = int.Parse(tbox.Text);
					// Setting the trackbar runs tbar_ValueChanged, which rewrites the text and
					// reports the change.
					tbar.Value = m_currValue;
				}
			}
		}

		private void tbox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (m_nonNumberEntered)
			{
				e.Handled = true;
				m_nonNumberEntered = false;
			}
		}

		private void tbox_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (m_mouseCausesSelect)
			{
				tbox.Select(0, tbox.Text.Length);
				m_mouseCausesSelect = false;
			}
		}

		private void tbox_Enter(object sender, System.EventArgs e)
		{
           tbox.Text = tbox.Text;
		   tbox.Select(0, tbox.Text.Length);
		   m_mouseCausesSelect = true;
		}

		private void tbox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				int val = int.Parse(tbox.Text);
				int newVal = Math.Min( Math.Max(m_minValue, val), m_maxValue);
				if (val != newVal)
				{
					tbox.Text = newVal.ToString();
				}
				tbox.Select(0, tbox.Text.Length);
			}
			catch
			{
				// Cancelling keeps focus in the box, and the text goes back to the last accepted
				// value.
				e.Cancel = true;
				tbox.Text = m_currValue.ToString();
				tbox.Select(0, tbox.Text.Length);
			}
		}

		private void tbox_Validated(object sender, System.EventArgs e)
		{
			// This runs only after validation passed, so the text holds a clamped integer here.
			m_currValue = int.Parse(tbox.Text);
			tbar.Value = m_currValue;
			ReportValueChanged();
		}
	}
}
