/*
 * A two-state switch control that shows one of two pictures, closed or open, and tracks which
 * state it is in. The closed field holds the state. The Closed and Opened setters and both click
 * handlers each update it, swap which picture box is visible, and raise ValueChanged.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Agilent.Api.Controls
{
	public partial class SpstSwitch : System.Windows.Forms.UserControl
	{
        private System.Windows.Forms.PictureBox pbClosed;
        private System.Windows.Forms.PictureBox pbOpen;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        private EventHandler onValueChanged;
        /// <summary>
        /// Starts false, so Opened reads true until a setter or click changes it.
        /// </summary>
        private bool closed = false;

		public SpstSwitch()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        public bool Closed
        {
            get
            {
                // Kept in a field, as Visible reads false while the parent is hidden.
                return this.closed;
            }
            set
            {
                this.closed = value;
                this.pbClosed.Visible = value;
                this.pbOpen.Visible = !value;
                // Raised on every set, even when the value is unchanged, so setting Closed to true
                // twice fires ValueChanged twice.
                this.OnValueChanged( new EventArgs() );
            }
        }
        public bool Opened
        {
            get
            {
                return !this.closed;
            }
            set
            {
                // Mirror of Closed: setting Opened to true stores closed as false and shows
                // pbOpen.
                this.closed = !value;
                this.pbClosed.Visible = !value;
                this.pbOpen.Visible = value;
                this.OnValueChanged( new EventArgs() );
            }
        }
        protected virtual void OnValueChanged( EventArgs e )
        {
            // The field is null when no handler is subscribed.
            if(this.onValueChanged != null)
            {
                this.onValueChanged( this, e );
            }
        }
        /// <summary>
        /// Handlers are kept in onValueChanged, which OnValueChanged invokes.
        /// </summary>
        public event EventHandler ValueChanged
        {
            add
            {
                this.onValueChanged += value;
            }
            remove
            {
                this.onValueChanged -= value;
            }
        }

        /// <summary>
        /// Clicking the open picture closes the switch; Click is raised before ValueChanged, and
        /// Closed already reads true for both.
        /// </summary>
        private void pbOpen_Click(object sender, System.EventArgs e)
        {
            this.pbOpen.Visible = false;
            this.pbClosed.Visible = true;
            this.closed = true;
            this.OnClick( new EventArgs() );
            this.OnValueChanged( new EventArgs() );
        }

        /// <summary>
        /// Reverse of pbOpen_Click, leaving Closed false.
        /// </summary>
        private void pbClosed_Click(object sender, System.EventArgs e)
        {
            this.pbClosed.Visible = false;
            this.pbOpen.Visible = true;
            this.closed = false;
            this.OnClick( new EventArgs() );
            this.OnValueChanged( new EventArgs() );
        }
	}
}
