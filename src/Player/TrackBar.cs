/*
 * Draws a horizontal slider as a DevExpress user control: a framed dark bar, a lighter area past
 * an optional downloaded limit, and a square thumb placed at the value times deltaPosition.
 * Resizing or setting Maximum recomputes that scale in CalcValues. A mouse press captures the
 * mouse and moves the value under the cursor, capped at the downloaded limit. Releasing the mouse
 * raises OnValueChanged. While the thumb is held, assignments to Value are ignored, so a drag is
 * not overwritten.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Brarovo.UI.VideoUtils.Player
{
    public class TrackBar : XtraUserControl
	{
        public TrackBar()
        {
            InitializeComponent();
            CalcValues();
        }						

		protected override void Dispose(bool disposing)
		{
			base.Dispose( disposing );	
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrackBar));
			this.SuspendLayout();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
			this.CausesValidation = false;
			this.DoubleBuffered = true;
			this.Name = "TrackBar";
			resources.ApplyResources(this, "$this");
			this.Paint += new System.Windows.Forms.PaintEventHandler( this.TrackBar_Paint );
			this.MouseMove += new System.Windows.Forms.MouseEventHandler( this.TrackBar_MouseMove );
			this.Leave += new EventHandler( this.TrackBar_Leave );
			this.MouseDown += new System.Windows.Forms.MouseEventHandler( this.TrackBar_MouseDown );
			this.Resize += new EventHandler( this.TrackBar_Resize );
			this.Enter += new EventHandler( this.TrackBar_Enter );
			this.MouseUp += new System.Windows.Forms.MouseEventHandler( this.TrackBar_MouseUp );
			this.ResumeLayout(false);

		}

		#endregion

		private double trackValue = 0;
		private double trackMaximum = 100;
		private double trackWidth = 0;
		/// <summary>
		/// Pixels per value unit. The thumb is Height pixels wide, so it travels across Width minus
		/// Height pixels.
		/// </summary>
		private double deltaPosition = 0;

		/// <summary>
		/// Null means no limit. Otherwise, values above it are drawn lighter and cannot be reached
		/// by dragging.
		/// </summary>
		private double? trackDownloaded = null;



		public long Value
		{
			set
			{
				// During a drag, the user's position wins over the assigned value.
				if( pressed )
					return;
				trackValue = value;
				if( trackValue < 0 )
					trackValue = 0;
				if( trackValue > trackMaximum )
					trackValue = trackMaximum;
				this.Invalidate();
			}
			get
			{
			    return (long) trackValue;
			}
		}

		public int Maximum
		{
            get
            {
			    return (int) trackMaximum;
            }
            set
            {
                trackMaximum = value;
                if( trackValue > trackMaximum )
                    trackValue = trackMaximum;
                // Only the scale is recomputed here; no repaint is requested.
                CalcValues();
            }
		}

		public bool Enabled 
		{
			get
			{
			    return base.Enabled;
			}
			set
			{
			    base.Enabled = value;
				// Disabling during a drag releases capture and clears pressed, so later Value
				// assignments apply again.
				if( !value && pressed )
				{
					Capture = false;
					pressed = false;
					Invalidate();
				}
			}
		}

		public double? TrackDownloaded
		{
			get { return trackDownloaded; }
			set { trackDownloaded = value; }
		}

        public delegate void ValueChanged();

        public event ValueChanged OnValueChanged;

		private bool pressed = false;

		private void TrackBar_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			Graphics g = e.Graphics;

			Pen pen = Pens.Black;
			g.DrawRectangle( pen, ClientRectangle.Left, ClientRectangle.Top + 1, ClientRectangle.Right - 1, ClientRectangle.Bottom - 3 );
			g.FillRectangle( Brushes.DarkGray, ClientRectangle.Left + 1, ClientRectangle.Top + 2, ClientRectangle.Right - 2, ClientRectangle.Bottom - 4 );


			// The lighter area starts at the downloaded position and is drawn only while that
			// limit is below the maximum.
			if (trackDownloaded != null && trackDownloaded < trackMaximum)
			{
				int dRight = (int)(deltaPosition * trackDownloaded.Value);
				g.FillRectangle(Brushes.LightGray, ClientRectangle.Left + dRight, ClientRectangle.Top + 2, ClientRectangle.Right - 1-dRight, ClientRectangle.Bottom - 4);
			}
			int h = Height;
			// The thumb is a square Height wide. For example, Width 210, Height 10 and Maximum 100
			// give a deltaPosition of 2, so value 50 puts its left edge at x = 100.
			Rectangle rect = new Rectangle( (int) (deltaPosition * trackValue), 0, h, h - 1 );
			
			g.DrawRectangle( pen, rect );
			g.FillRectangle( Brushes.LightSlateGray, rect.Left + 1, rect.Top + 1, rect.Width - 1, rect.Height - 1 );
		}

		private void CalcValues()
		{
			trackWidth = Width;
			double h = Height;
			// A control narrower than it is tall gets zero travel instead of a negative scale, and
			// a maximum of zero or less is divided as 1.
			if( trackWidth < h )
				trackWidth = h;
			deltaPosition = (trackWidth - h) / (trackMaximum <= 0 ? 1 : trackMaximum);
		}

		private void TrackBar_Resize(object sender, System.EventArgs e)
		{
			CalcValues();
			this.Invalidate();
		}

		private void UpdateTrackValue( int x )
		{
			// The cursor is taken as roughly the thumb's centre. For example, x = 105 with Height
			// 10 and deltaPosition 2 gives (105 - 4) / 2 = 50.5.
			trackValue = ( x - (Height / 2 - 1) ) / (deltaPosition <= 0 ? 1 : deltaPosition);
			if( trackValue < 0 )
				trackValue = 0;
			// The downloaded limit is applied before the maximum, so a drag stops at whichever is
			// lower.
			if (trackDownloaded != null && trackValue > trackDownloaded)
				trackValue = trackDownloaded.Value;
			if( trackValue > trackMaximum )
				trackValue = trackMaximum;
		}

		private void TrackBar_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if( !Enabled )
				return;
			pressed = true;
			Capture = true;
			UpdateTrackValue( e.X );
			this.Invalidate();
		}

		private void TrackBar_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if( pressed )
			{
				UpdateTrackValue( e.X );
				this.Invalidate();
			}
		}

		private void TrackBar_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// This runs on every release, even without a press. The event fires only when the
			// control is enabled and a handler is attached.
			Capture = false;
			pressed = false;
			this.Invalidate();
			if( OnValueChanged != null && Enabled )
				OnValueChanged();
		}

		private void TrackBar_Enter(object sender, System.EventArgs e)
		{
			this.Invalidate();
		}

		private void TrackBar_Leave(object sender, System.EventArgs e)
		{
			this.Invalidate();
		}
	}
}
