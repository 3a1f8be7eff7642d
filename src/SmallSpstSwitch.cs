/*
 * Shows an on/off switch as four same-sized background images stacked at one spot: open or closed,
 * in a normal or a reversed set. m_closed holds the state and m_reversed picks the set. The
 * Closed, Opened and Reversed setters and the click handlers show the image that matches both
 * fields. Clicking the shown image toggles the state and then raises Click and ValueChanged.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources; 

namespace Agilent.Api.Controls
{
	public class SmallSpstSwitch : System.Windows.Forms.UserControl
	{
		#region Windows Form Designer generated code
		private System.Windows.Forms.PictureBox pbOpen;
		private System.Windows.Forms.PictureBox pbClosed;
		private System.Windows.Forms.PictureBox pbOpenRev;
		private System.Windows.Forms.PictureBox pbClosedRev;
		private bool m_reversed = false;
		private bool m_closed = false;
		private System.ComponentModel.Container components = null;
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SmallSpstSwitch));
			this.pbOpen = new System.Windows.Forms.PictureBox();
			this.pbClosed = new System.Windows.Forms.PictureBox();
			this.pbOpenRev = new System.Windows.Forms.PictureBox();
			this.pbClosedRev = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			//
			// pbOpen
			//
			this.pbOpen.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbOpen.BackgroundImage")));
			this.pbOpen.Location = new System.Drawing.Point(0, 0);
			this.pbOpen.Name = "pbOpen";
			this.pbOpen.Size = new System.Drawing.Size(18, 18);
			this.pbOpen.TabIndex = 0;
			this.pbOpen.TabStop = false;
			this.pbOpen.Click += new System.EventHandler(this.pbOpen_Click);
			//
			// pbClosed
			//
			this.pbClosed.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbClosed.BackgroundImage")));
			this.pbClosed.Location = new System.Drawing.Point(0, 0);
			this.pbClosed.Name = "pbClosed";
			this.pbClosed.Size = new System.Drawing.Size(18, 18);
			this.pbClosed.TabIndex = 1;
			this.pbClosed.TabStop = false;
			this.pbClosed.Visible = false;
			this.pbClosed.Click += new System.EventHandler(this.pbClosed_Click);
			//
			// pbOpenRev
			//
			this.pbOpenRev.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbOpenRev.BackgroundImage")));
			this.pbOpenRev.Location = new System.Drawing.Point(0, 0);
			this.pbOpenRev.Name = "pbOpenRev";
			this.pbOpenRev.Size = new System.Drawing.Size(18, 18);
			this.pbOpenRev.TabIndex = 2;
			this.pbOpenRev.TabStop = false;
			this.pbOpenRev.Visible = false;
			this.pbOpenRev.Click += new System.EventHandler(this.pbOpenRev_Click);
			//
			// pbClosedRev
			//
			this.pbClosedRev.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbClosedRev.BackgroundImage")));
			this.pbClosedRev.Location = new System.Drawing.Point(0, 0);
			this.pbClosedRev.Name = "pbClosedRev";
			this.pbClosedRev.Size = new System.Drawing.Size(18, 18);
			this.pbClosedRev.TabIndex = 3;
			this.pbClosedRev.TabStop = false;
			this.pbClosedRev.Visible = false;
			this.pbClosedRev.Click += new System.EventHandler(this.pbClosedRev_Click);
			//
			// SmallSpstSwitch
			//
			this.BackColor = System.Drawing.Color.SkyBlue;
			this.Controls.Add(this.pbClosedRev);
			this.Controls.Add(this.pbOpenRev);
			this.Controls.Add(this.pbClosed);
			this.Controls.Add(this.pbOpen);
			this.Name = "SmallSpstSwitch";
			this.Size = new System.Drawing.Size(18, 18);
			this.ResumeLayout(false);
		}
		#endregion

		public SmallSpstSwitch()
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

		public bool Reversed
		{
			get
			{
				return m_reversed;
			}
			set
			{
				m_reversed = value;
				// All four images are hidden first, so nothing from either set stays shown,
				// whatever was visible before.
				pbOpen.Visible = false;
				pbClosed.Visible = false;
				pbOpenRev.Visible = false;
				pbClosedRev.Visible = false;
				// Only the image set changes; m_closed is kept and ValueChanged is not raised.
				if (m_reversed)
				{
					pbOpenRev.Visible = !m_closed;
					pbClosedRev.Visible = m_closed;
        		}
				else
				{
					pbOpen.Visible = !m_closed;
					pbClosed.Visible = m_closed;
				}
			}
		}

		public bool Closed
		{
			get
			{
				// Kept in a field, as Visible reads false while the parent is hidden.
				return m_closed;
			}
			set
			{
				m_closed = value;
				if (m_reversed)
				{
					pbClosedRev.Visible = value;
					pbOpenRev.Visible = !value;
				}
				else
				{
					pbClosed.Visible = value;
					pbOpen.Visible = !value;
				}
				// Raised on every set, even when the state is unchanged.
				OnValueChanged( new EventArgs() );
			}
		}

		public bool Opened
		{
			get
			{
				return !m_closed;
			}
			set
			{
				m_closed = !value;
				if (m_reversed)
				{
					pbClosedRev.Visible = !value;
					pbOpenRev.Visible = value;
				}
				else
				{
					pbClosed.Visible = !value;
					pbOpen.Visible = value;
				}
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


		private void pbOpen_Click(object sender, System.EventArgs e)
		{
			pbOpen.Visible = false;
			pbClosed.Visible = true;
			m_closed = true;
			// The click reached a child picture box, so the control raises its own Click before
			// ValueChanged.
			this.OnClick(new System.EventArgs());
			OnValueChanged( new EventArgs() );
		}

		private void pbClosed_Click(object sender, System.EventArgs e)
		{
			pbClosed.Visible = false;
			pbOpen.Visible = true;
			m_closed = false;
			this.OnClick(new System.EventArgs());
			OnValueChanged( new EventArgs() );
		}

		private void pbOpenRev_Click(object sender, System.EventArgs e)
		{
			pbOpenRev.Visible = false;
			pbClosedRev.Visible = true;
			// A click on the open image in the reversed set closes the switch, just as in the
			// normal set.
			m_closed = true;
			this.OnClick(new System.EventArgs());
			OnValueChanged( new EventArgs() );
		}

		private void pbClosedRev_Click(object sender, System.EventArgs e)
		{
			pbClosedRev.Visible = false;
			pbOpenRev.Visible = true;
			m_closed = false;
			this.OnClick(new System.EventArgs());
			OnValueChanged( new EventArgs() );
		}
	}
}
