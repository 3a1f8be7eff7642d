/*
 * Shows a two-position switch as four same-sized images stacked at one spot: up or down, in a
 * normal or a reversed image set. m_up holds the position and m_reversed picks the set. The Up,
 * Down and Reversed setters and the click handlers keep the visible image in step with both
 * fields. A click on the shown image flips the position and then raises Click and ValueChanged.
 */
using System;
using System.Resources;
using System.ComponentModel;
using System.Windows.Forms;
  
namespace Agilent.Api.Controls
{
	public class SmallSpdtSwitch : System.Windows.Forms.UserControl
	{
		#region Windows Form Designer generated code
		private System.Windows.Forms.PictureBox pbDown;
		private System.Windows.Forms.PictureBox pbUp;
		private System.Windows.Forms.PictureBox pbDownRev;
		private System.Windows.Forms.PictureBox pbUpRev;
		/// <summary>
		/// Picks the Rev image pair; the position in m_up means the same in both sets.
		/// </summary>
		private bool m_reversed = false;
		private bool m_up = false;
		private System.ComponentModel.Container components = null;
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SmallSpdtSwitch));
			this.pbDown = new System.Windows.Forms.PictureBox();
			this.pbUp = new System.Windows.Forms.PictureBox();
			this.pbDownRev = new System.Windows.Forms.PictureBox();
			this.pbUpRev = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			//
			// pbDown
			//
			this.pbDown.Image = ((System.Drawing.Image)(resources.GetObject("pbDown.Image")));
			this.pbDown.Location = new System.Drawing.Point(0, 0);
			this.pbDown.Name = "pbDown";
			this.pbDown.Size = new System.Drawing.Size(18, 18);
			this.pbDown.TabIndex = 0;
			this.pbDown.TabStop = false;
			this.pbDown.Click += new System.EventHandler(this.pbDown_Click);
			//
			// pbUp
			//
			this.pbUp.Image = ((System.Drawing.Image)(resources.GetObject("pbUp.Image")));
			this.pbUp.Location = new System.Drawing.Point(0, 0);
			this.pbUp.Name = "pbUp";
			this.pbUp.Size = new System.Drawing.Size(18, 18);
			this.pbUp.TabIndex = 1;
			this.pbUp.TabStop = false;
			this.pbUp.Visible = false;
			this.pbUp.Click += new System.EventHandler(this.pbUp_Click);
			//
			// pbDownRev
			//
			this.pbDownRev.Image = ((System.Drawing.Image)(resources.GetObject("pbDownRev.Image")));
			this.pbDownRev.Location = new System.Drawing.Point(0, 0);
			this.pbDownRev.Name = "pbDownRev";
			this.pbDownRev.Size = new System.Drawing.Size(18, 18);
			this.pbDownRev.TabIndex = 2;
			this.pbDownRev.TabStop = false;
			this.pbDownRev.Visible = false;
			this.pbDownRev.Click += new System.EventHandler(this.pbDownRev_Click);
			//
			// pbUpRev
			//
			this.pbUpRev.Image = ((System.Drawing.Image)(resources.GetObject("pbUpRev.Image")));
			this.pbUpRev.Location = new System.Drawing.Point(0, 0);
			this.pbUpRev.Name = "pbUpRev";
			this.pbUpRev.Size = new System.Drawing.Size(18, 18);
			this.pbUpRev.TabIndex = 3;
			this.pbUpRev.TabStop = false;
			this.pbUpRev.Visible = false;
			this.pbUpRev.Click += new System.EventHandler(this.pbUpRev_Click);
			//
			// SmallSpdtSwitch
			//
			this.Controls.Add(this.pbUpRev);
			this.Controls.Add(this.pbDownRev);
			this.Controls.Add(this.pbUp);
			this.Controls.Add(this.pbDown);
			this.Name = "SmallSpdtSwitch";
			this.Size = new System.Drawing.Size(18, 18);
			this.ResumeLayout(false);

		}
		#endregion

		public SmallSpdtSwitch()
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
				if (m_reversed)
				{
					pbUpRev.Visible = value;
					pbDownRev.Visible = !value;
				}
				else
				{
					pbUp.Visible = value;
					pbDown.Visible = !value;
				}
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
				if (m_reversed)
				{
					pbUpRev.Visible = !value;
					pbDownRev.Visible = value;
				}
				else
				{
					pbDown.Visible = value;
					pbUp.Visible = !value;
				}
				OnValueChanged( new EventArgs() );
			}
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
				// Hides the pair being left and shows the matching image of the other pair, so the
				// position carries over; no ValueChanged is raised here.
				if (m_reversed)
				{
					pbUp.Visible = false;
					pbDown.Visible = false;
					pbUpRev.Visible = m_up;
					pbDownRev.Visible = !m_up;
        		}
				else
				{
					pbUpRev.Visible = false;
					pbDownRev.Visible = false;
					pbUp.Visible = m_up;
					pbDown.Visible = !m_up;
				}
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
			// The click landed on a child picture box, so the control raises its own Click before
			// ValueChanged.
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

		private void pbDownRev_Click(object sender, System.EventArgs e)
		{
			pbDownRev.Visible = false;
			pbUpRev.Visible = true;
			m_up = true;
			this.OnClick(new System.EventArgs());
			OnValueChanged( new EventArgs() );
		}

		private void pbUpRev_Click(object sender, System.EventArgs e)
		{
			pbUpRev.Visible = false;
			pbDownRev.Visible = true;
			m_up = false;
			this.OnClick(new System.EventArgs());
			OnValueChanged( new EventArgs() );
		}
	}
}
