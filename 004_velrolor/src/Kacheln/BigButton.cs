/*
 * A tile control that draws one tile's picture, caption and state, and turns mouse input into
 * actions. Painting puts a gradient, the centred picture, a light that follows the cursor and a
 * border into a cached bitmap. That bitmap is rebuilt only when the enabled state, size, pressed
 * buttons or hover state change; the caption and the disabled shade are drawn fresh on every
 * paint. A left click released inside the tile posts the tile's command, while right-button down,
 * move and up are passed to the parent ButtonContainer, which drags and reorders tiles. Moving to
 * a new slot is animated: SetAnimationPos sets a target and per-tick steps, and the container's
 * timer calls AnimationStep until it returns 0.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace velrolor.Kacheln
{
	public class BigButton : Control
	{
		public BigButton(Global.KachelInfo kachel)
		{
			// Assigning through the property also loads the picture bitmap for the tile's
			// image_id.
			this.Kachel = kachel;

			this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			this.SetStyle(ControlStyles.ResizeRedraw, true);
        }

		public ButtonContainer BtnContainer
		{
			get { return Parent as ButtonContainer; }
		}

		Global.KachelInfo m_Kachel;
		public Global.KachelInfo Kachel
		{
			get { return m_Kachel; }
			set {
				m_Kachel = value;
				bmp = Global.GetImageByID(value.image_id);
			}
		}

		public void Reinit()
		{
			// Reassigning runs the setter again and reloads the picture for a possibly changed
			// image_id; clearing img forces OnPaint to rebuild its cached bitmap.
			Kachel = Kachel;
			img = null;
			ReinitBmp();
			Invalidate();
		}

		public override string Text => m_Kachel.text;

		Bitmap bmp_light;
		Bitmap bmp_light_green;
		LinearGradientBrush brush;
		Bitmap bmp;
		Brush brushWhite100 = new Pen(Color.FromArgb(100, Color.White)).Brush;
		Brush brushBlack50 = new Pen(Color.FromArgb(50, Color.Black)).Brush;

		bool IsLeftMouseDown;
		bool IsRightMouseDown;
		public Point? pMouseDownLocation;

		Point? HoverCursorPos;
		bool IsMouseHover => HoverCursorPos != null;

		PointF? pDestination;
		float fMovePixelX;
		float fMovePixelY;
		PointF fLocation;
		/// <summary>
		/// While a move is animating this returns the target, so the container's hit tests compare
		/// the cursor against final slots rather than mid-slide positions.
		/// </summary>
		public Point RealLocation
		{
			get
			{
				if (pDestination != null)
					return new Point((int)pDestination.Value.X, (int)pDestination.Value.Y);
				return Location;
			}
		}
		bool bDisableAnimation;

		public void DisableAnimation(bool bDisable)
		{
			this.bDisableAnimation = bDisable;
        }
        /// <summary>
        /// Returns 1 while there is still work (a pending target, or animation disabled during a
        /// drag) and 0 when idle; the container stops its timer once every button returns 0. Each
        /// axis moves by its fixed step and snaps to the target once it is within one step.
        /// Example: from (0,0) to (100,50) the steps are 20 and 10, so five ticks reach the target
        /// and the sixth clears pDestination, because the clear compares against the Location set
        /// on the previous tick.
        /// </summary>
        public int AnimationStep()
		{
			if (this.bDisableAnimation)
                return 1;

			if (pDestination != null)
			{
				var xDiff = fLocation.X - pDestination.Value.X;
				var yDiff = fLocation.Y - pDestination.Value.Y;
				if (xDiff < -fMovePixelX)
					fLocation.X += fMovePixelX;
				else if (xDiff > fMovePixelX)
					fLocation.X -= fMovePixelX;
				else
					fLocation.X = pDestination.Value.X;

				if (yDiff < -fMovePixelY)
					fLocation.Y += fMovePixelY;
				else if (yDiff > fMovePixelY)
					fLocation.Y -= fMovePixelY;
				else
				{
					fLocation.Y = pDestination.Value.Y;
					if (fLocation.X == this.Location.X)
						pDestination = null;
				}

				this.Location = new Point((int)fLocation.X, (int)fLocation.Y);
				return 1;
			}
			return 0;
		}

		public void SetAnimationPos(Point pDest)
		{
			// The steps are a fifth of the distance on each axis, so a move takes about five ticks
			// whatever its length; a zero distance gives step 0, and the first tick snaps to the
			// target.
			fLocation = Location;
			pDestination = pDest;

			{
				fMovePixelX = (fLocation.X - pDestination.Value.X) / 5;
				if (fMovePixelX < 0)
					fMovePixelX = -fMovePixelX;
			}
			{
				fMovePixelY = (fLocation.Y - pDestination.Value.Y) / 5;
				if (fMovePixelY < 0)
					fMovePixelY = -fMovePixelY;
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			pMouseDownLocation = e.Location;
			base.OnMouseDown(e);
			switch (e.Button)
			{
				case MouseButtons.Left:
					this.IsLeftMouseDown = true;
					break;
				case MouseButtons.Right:
					// Index 0 puts this control above its siblings, so it stays visible while it
					// is dragged.
					Parent.Controls.SetChildIndex(this, 0);
					this.IsRightMouseDown = true;
					BtnContainer.BtnRightMouseDown(this, e.Location);
					// Runs after the flag is set, so the gradient is rebuilt in orange for the
					// drag.
					ReinitBmp();
					break;
			}
			Invalidate();
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			pMouseDownLocation = null;
			base.OnMouseUp(e);
			// The flags are cleared before ReinitBmp below, so the gradient goes back to green.
			IsLeftMouseDown = false;
			IsRightMouseDown = false;
			switch (e.Button)
			{
				case MouseButtons.Left:
					// Only a release inside the tile counts as a click; dragging off the tile
					// first cancels the command.
					if (new Rectangle(0, 0, this.Width, this.Height).Contains(e.Location))
						Global.PostKachelCommand(this.Kachel.id);
					break;
				case MouseButtons.Right:
					BtnContainer.BtnRightMouseUp(this, e.Location);
					ReinitBmp();
					break;
			}
			Invalidate();
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			HoverCursorPos = e.Location;
			switch (e.Button)
			{
				case MouseButtons.Left:
					break;
				case MouseButtons.Right:
					BtnContainer.BtnRightMouseMove(this, e.Location);
					break;
			}
			Invalidate();
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			HoverCursorPos = null;
			Invalidate();
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			ReinitBmp();
			base.OnSizeChanged(e);
			Invalidate();
		}

		/// <summary>
		/// Builds the size-dependent resources that OnPaint draws with; it runs on every size
		/// change, and OnPaint needs them before its first call. The normal light is scaled to the
		/// full tile and the green one to half size.
		/// </summary>
		void ReinitBmp()
		{
			{
				var bmpScaled = new Bitmap(Width, Height);
				var zg = Graphics.FromImage(bmpScaled);
				zg.DrawImage(KachelResources.light, new Rectangle(0, 0, bmpScaled.Width, bmpScaled.Height));
				zg.Dispose();
				bmp_light = bmpScaled;
			}

			{
				var bmpScaled = new Bitmap(Width / 2, Height / 2);
				var zg = Graphics.FromImage(bmpScaled);
				zg.DrawImage(KachelResources.light_green, new Rectangle(0, 0, bmpScaled.Width, bmpScaled.Height));
				zg.Dispose();
				bmp_light_green = bmpScaled;
			}

			// The gradient runs from corner to corner, orange while the right button is down and
			// light green otherwise, both at alpha 150.
			brush = new LinearGradientBrush(new Point(0, 0), new Point(Width, Height), Color.FromArgb(150, IsRightMouseDown ? Color.Orange : Color.LightGreen), Color.FromArgb(150, Color.LightGray));
		}

		Bitmap img = null;
		bool used_bIsEnabled;
		/// <summary>
		/// These fields hold the state the cached img was drawn for; OnPaint compares against them
		/// to decide whether to redraw.
		/// </summary>
		Rectangle used_real_rect = new Rectangle(0, 0, int.MaxValue, int.MaxValue);
		bool used_IsLeftMouseDown;
		bool used_IsRightMouseDown;
		bool used_IsMouseHover;
		Point? used_HoverCursorPos;
		protected override void OnPaint(PaintEventArgs e)
		{
			var bIsEnabled = Global.CheckCommand(Kachel.id);
			// One pixel less than the size keeps the right and bottom border lines inside the
			// control.
			Rectangle real_rect = new Rectangle(0, 0, Width - 1, Height - 1);
			if (img == null || used_bIsEnabled != bIsEnabled || real_rect.Width != used_real_rect.Width || real_rect.Height != used_real_rect.Height || IsLeftMouseDown != used_IsLeftMouseDown || IsRightMouseDown != used_IsRightMouseDown || IsMouseHover != used_IsMouseHover || HoverCursorPos != used_HoverCursorPos)
			{
				if (img != null)
					img.Dispose();
				img = new Bitmap(Width, Height, PixelFormat.Format32bppArgb);
				var z = Graphics.FromImage(img);
				z.SmoothingMode = SmoothingMode.AntiAlias;
				z.FillRectangle(brush, real_rect);
				// A pressed tile shifts its picture one pixel down-right and a hovered tile one
				// pixel up-left; a disabled tile never shifts.
				int nOffset = 0;
				if (bIsEnabled)
				{
					if (IsLeftMouseDown)
						nOffset = 1;
					else if (IsMouseHover)
						nOffset = -1;
				}
				z.DrawImage(bmp, new Rectangle((Width - bmp.Width) / 2 + nOffset, (Height - bmp.Height) / 2 + nOffset, bmp.Width, bmp.Height));
				z.FillRectangle(brushWhite100, real_rect);
				if (bIsEnabled && IsMouseHover)
				{
					var bmpLight = (IsLeftMouseDown || IsRightMouseDown) ? bmp_light_green : bmp_light;
					// The light is drawn at twice bmp_light's size, centred on the cursor; the
					// green bitmap is stretched to the same area.
					z.DrawImage(bmpLight, new Rectangle(HoverCursorPos.Value.X - bmp_light.Width, HoverCursorPos.Value.Y - bmp_light.Height, bmp_light.Width * 2, bmp_light.Height * 2));
				}
				z.DrawRectangle(Pens.Green, real_rect);
				z.Dispose();
			}

			// The caption and the disabled shade go on top on every paint and are not cached.
			e.Graphics.DrawImage(img, real_rect);

			{
				var font = new Font(this.Font.FontFamily, 14);

				TextRenderer.DrawText(e.Graphics, Text, font, real_rect, Color.FromArgb(180, Color.Black), TextFormatFlags.EndEllipsis | TextFormatFlags.HorizontalCenter | TextFormatFlags.WordBreak | TextFormatFlags.VerticalCenter);
			}

			{
				if (!bIsEnabled)
					e.Graphics.FillRectangle(brushBlack50, real_rect);
			}

			used_bIsEnabled = bIsEnabled;
			used_real_rect = real_rect;
			used_IsLeftMouseDown = IsLeftMouseDown;
			used_IsRightMouseDown = IsRightMouseDown;
			used_IsMouseHover = IsMouseHover;
			used_HoverCursorPos = HoverCursorPos;
		}
	}
}
