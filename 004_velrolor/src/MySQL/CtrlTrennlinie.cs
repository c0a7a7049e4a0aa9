/*
 * Draws a one-pixel-high horizontal line that fades from transparent at both ends to darkest in
 * the middle, rebuilt on every resize.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace velrolor.MySQL
{
	public class CtrlTrennlinie : PictureBox
	{
		private Bitmap				bmp;

		public CtrlTrennlinie()
		{
			this.SetStyle( ControlStyles.AllPaintingInWmPaint, true );
		}

		protected override void OnSizeChanged( EventArgs e )
		{
			if ( Width < 1 )
			{
				base.OnSizeChanged( e );
				return;
			}

			bmp				= new Bitmap( Width, 1 );

			int	low			= 0;
			int	high		= bmp.Width - 1;

			while ( low <= high )
			{
				// Alpha is low*300/width, so a 100-pixel line gets 0 at pixels 0 and 99 and 147 at
				// pixels 49 and 50.
				Color	tmp	= Color.FromArgb( low * 300 / bmp.Width, Color.Black );

				bmp.SetPixel( low++, 0, tmp );
				bmp.SetPixel( high--, 0, tmp );
			}
			
			base.OnSizeChanged( e );
			Refresh();
		}

		protected override void OnPaint( PaintEventArgs pe )
		{
			base.OnPaint (pe);

			if ( bmp != null )
				pe.Graphics.DrawImage( bmp, new Rectangle( 0, 0, Width, 1 ) );
		}
	}
}
