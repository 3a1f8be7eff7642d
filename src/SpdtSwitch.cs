/*
 * Shows a two-position switch as two stacked images, one visible at a time, with m_up holding the
 * position. Up and Down set the field and the visible image together and raise ValueChanged. A
 * click on the shown image flips the position and raises Click, then ValueChanged.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Agilent.Api.Controls
{
	public class SpdtSwitch : System.Windows.Forms.UserControl
	{
		#region Windows Form Designer generated code
		private System.Windows.Forms.PictureBox pbDown;
		private System.Windows.Forms.PictureBox pbUp;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Starts false, matching pbDown as the only image visible at start.
		/// </summary>
		private bool m_up = false;
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SpdtSwitch));
			this.pbDown = new System.Windows.Forms.PictureBox();
			this.pbUp = new System.Windows.Forms.PictureBox();
			//
			// pbDown
			//
			this.pbDown.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbDown.BackgroundImage")));
			this.pbDown.ClientSize = new System.Drawing.Size(18, 18);
			this.pbDown.Location = new System.Drawing.Point(0, 0);
			this.pbDown.Name = "pbDown";
			this.pbDown.TabIndex = 0;
			this.pbDown.TabStop = false;
			this.pbDown.Click += new System.EventHandler(this.pbDown_Click);
			//
			// pbUp
			//
			this.pbUp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbUp.BackgroundImage")));
			this.pbUp.ClientSize = new System.Drawing.Size(18, 18);
			this.pbUp.Location = new System.Drawing.Point(0, 0);
			this.pbUp.Name = "pbUp";
			this.pbUp.TabIndex = 1;
			this.pbUp.TabStop = false;
			this.pbUp.Visible = false;
			this.pbUp.Click += new System.EventHandler(this.pbUp_Click);
			//
			// SpdtSwitch
			//
			this.Controls.Add(this.pbUp);
			this.Controls.Add(this.pbDown);
			this.Name = "SpdtSwitch";
			this.Size = new System.Drawing.Size(18, 18);
			this.ResumeLayout(false);

		}
		#endregion

		public SpdtSwitch()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		public bool Up
		{
			get
			{
				// Kept in a field, as Visible reads false while the parent is hidden.
				return m_up;
			}
			set
			{
				m_up = value;
				pbUp.Visible = value;
				pbDown.Visible = !value;
				// Raised on every set, even when the position does not change.
				OnValueChanged( new EventArgs() );
			}
		}

		public bool Down
		{
			get
			{
				return !m_up;
			}
			set
			{
				m_up = !value;
				pbDown.Visible = value;
				pbUp.Visible = !value;
				OnValueChanged( new EventArgs() );
			}
		}

		private EventHandler onValueChanged;
		public event EventHandler ValueChanged
		{
			add    {  this.onValueChanged += value;   }
			remove {  this.onValueChanged -= value;   }
		}


		protected virtual	void OnValueChanged(EventArgs e)
		{  if(this.onValueChanged !=null)  onValueChanged(this,e);   }


		private void pbDown_Click(object sender, System.EventArgs e)
		{
			pbDown.Visible = false;
			pbUp.Visible = true;
			m_up = true;
			// Forwards the click on the child picture box as this control's own Click.
			this.OnClick(new System.EventArgs());
			OnValueChanged( new EventArgs() );
		}

		private void pbUp_Click(object sender, System.EventArgs e)
		{
			pbUp.Visible = false;
			pbDown.Visible = true;
			m_up = false;
			this.OnClick(new System.EventArgs());
			OnValueChanged( new EventArgs() );
		}
	}
}
