namespace Agilent.Api.Controls
{
	public partial class SpstSwitch
	{
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SpstSwitch));
			this.pbOpen = new System.Windows.Forms.PictureBox();
			this.pbClosed = new System.Windows.Forms.PictureBox();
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
			// SpstSwitch
			//
			this.Controls.Add(this.pbClosed);
			this.Controls.Add(this.pbOpen);
			this.Name = "SpstSwitch";
			this.Size = new System.Drawing.Size(18, 18);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
