/*
 * A panel that lays out the tiles in Global.Buttons as a centred grid and lets the user reorder
 * them by dragging with the right mouse button. Each layout pass in Recalc gives every button that
 * fits a target slot and starts a timer that steps all buttons until none is moving; buttons
 * beyond the grid are hidden. A right press records the dragged button and where the drag started.
 * Moves shift the button with the cursor and reinsert it at the slot under the cursor; on release
 * it settles there, or goes back to its old index. A right click that barely moves opens a context
 * menu to create, edit or delete tiles.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace velrolor.Kacheln
{
	public class ButtonContainer : Panel
	{
		Timer timer_animation = new Timer();
		public ButtonContainer()
		{
			// The instance registers itself globally and unregisters in Dispose.
			Global.gButtonContainer = this;

			// Each tick advances all animations by one step; the timer runs only while some button
			// reports work.
			timer_animation.Interval = 5;
            timer_animation.Tick += Timer_animation_Tick;
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }

		protected override void Dispose(bool disposing)
		{
			Global.gButtonContainer = null;
			base.Dispose(disposing);
		}

		const int ButtonWidth = 150;
		const int ButtonHeight = 150;
		const int ButtonAbstand = 4;

		BigButton btnContextSource;
		public void ShowContextMenu(BigButton btnSource)
		{
			btnContextSource = btnSource;
			ContextMenu menu;
			// A right click on a tile offers edit and delete; on empty space the menu offers only
			// a new tile.
			if (btnSource != null)
			{
				menu = new ContextMenu(new MenuItem[]{
						new MenuItem("Neu...", OnNeu),
						new MenuItem("-"),
						new MenuItem("Ändern...", OnAendern),
						new MenuItem("Löschen", OnLoeschen)
					});
			} else
			{
				menu = new ContextMenu(new MenuItem[]{
					new MenuItem("Neu...", OnNeu)
				});
			}
			menu.Show(this, this.PointToClient(Cursor.Position));
		}

        private void OnNeu(object sender, EventArgs e)
        {
			var dlg = new EditDlg();
			dlg.ShowDialog();
			// A null Kachel after the dialog means nothing is added.
			if (dlg.Kachel != null)
				Global.AddKachel(dlg.Kachel.id, dlg.Kachel.image_id, dlg.Kachel.text);
        }
        private void OnAendern(object sender, EventArgs e)
        {
			if (btnContextSource != null)
			{
				var dlg = new EditDlg(btnContextSource.Kachel);
				dlg.ShowDialog();
				// Reinit reloads the picture and repaints, so the button shows the tile info as it
				// stands after the dialog.
				ChangeButton(btnContextSource);
			}
        }
        private void OnLoeschen(object sender, EventArgs e)
        {
			if (btnContextSource != null)
			{
				RemoveButton(btnContextSource);
				Global.RemoveKachel(btnContextSource.Kachel);
			}
		}

        private void Timer_animation_Tick(object sender, EventArgs e)
        {
            int n = 0;
			foreach (var z in Global.Buttons)
				n += z.AnimationStep();
			if (n == 0)
				timer_animation.Stop();
        }

        public void AddButton(BigButton info)
		{
			info.Size = new Size(ButtonWidth, ButtonHeight);
			// New buttons start at the centre, so the animation slides them out to their slot.
			info.Location = new Point((this.Width - ButtonWidth) / 2, (this.Height - ButtonHeight) / 2);
			info.Anchor = AnchorStyles.None;
			this.Controls.Add(info);
			Recalc();
		}

		public void ChangeButton(BigButton btn)
		{
			btn.Reinit();
		}

		public void RemoveButton(BigButton btn)
		{
			this.Controls.Remove(btn);
			Recalc();
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
				ShowContextMenu(null);
			base.OnMouseUp(e);
		}

        Rectangle? contextRect;
        public void BtnRightMouseDown(BigButton sender, Point pMouseLocation)
		{
			// An 8-pixel screen square around the press; if the cursor is still inside it at
			// release, the gesture counts as a click and opens the menu.
			contextRect = new Rectangle(Cursor.Position.X - 4, Cursor.Position.Y - 4, 8, 8);
			// The original index lets a drop outside all slots put the button back where it was.
			iButtonIndex = Global.Buttons.IndexOf(sender);
			moveButton = sender;
			// Animation is switched off so the timer does not pull the button away from the
			// cursor; its AnimationStep keeps returning 1 meanwhile, so the timer keeps running
			// during the drag.
			moveButton.DisableAnimation(true);
			pCursorOnScreen = sender.PointToScreen(pMouseLocation);
			pCursorOnButton = pMouseLocation;
			pButtonLocation = sender.Location;
        }
		BigButton moveButton;
		int iButtonIndex;
		Point pCursorOnScreen;
		Point pCursorOnButton;
		Point pButtonLocation;

		public void BtnRightMouseMove(BigButton sender, Point pMouseLocation)
		{
			if (contextRect != null)
			{
				if (!contextRect.Value.Contains(Cursor.Position))
					contextRect = null;
			}

			var pNewMouse = Cursor.Position;
            // The button follows the cursor's screen offset since the press: a press at (500,300)
            // on a button at (10,10), with the cursor now at (530,320), gives (40,30).
            moveButton.Location = new Point(pButtonLocation.X + (pNewMouse.X - pCursorOnScreen.X), pButtonLocation.Y + (pNewMouse.Y - pCursorOnScreen.Y));
			ReplaceMoveButton(false);
		}
		public void BtnRightMouseUp(BigButton sender, Point pMouseLocation)
		{
			// Animation is switched back on before the final layout, so the dropped button glides
			// into its slot.
			moveButton.DisableAnimation(false);
			ReplaceMoveButton(true);

            var moveButtonOld = moveButton;
            moveButton = null;
			Recalc();

			if (contextRect != null)
            {
				if (contextRect.Value.Contains(Cursor.Position))
					ShowContextMenu(moveButtonOld);
			}
			contextRect = null;
        }

		void ReplaceMoveButton(bool bResetIfExtern)
		{
			// Takes the last button whose target slot, in screen coordinates, contains the cursor;
			// the dragged button's own slot counts too, and then the order stays the same.
			int nIndex = -1;
			for (int i = 0; i < Global.Buttons.Count; i++)
			{
				var btn = Global.Buttons[i];
                var btnOnScreen = new Rectangle(this.PointToScreen(new Point(btn.RealLocation.X, btn.RealLocation.Y)), btn.Size);
                if (btnOnScreen.Contains(Cursor.Position))
					nIndex = i;
			}
			if (nIndex >= 0)
			{
				Global.Buttons.Remove(moveButton);
				Global.Buttons.Insert(nIndex, moveButton);
				Recalc();
			} else if (bResetIfExtern)
            {
				Global.Buttons.Remove(moveButton);
				Global.Buttons.Insert(iButtonIndex, moveButton);
				Recalc();
			}
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
			Recalc();
        }

        void Recalc()
		{
			// Example: a 620 by 470 panel fits 4 by 3 cells of 154 pixels; for 5 buttons the first
			// loop shrinks this to 2 by 2 and the second grows it to 2 by 3.
			int cCountWidth = this.Width / (ButtonWidth + ButtonAbstand);
			int cCountHeight = this.Height / (ButtonHeight + ButtonAbstand);
			int cUse_w = cCountWidth, cUse_h = cCountHeight;

			// Zu klein -> Raster verkleinern
			while (cUse_w * cUse_h > Global.Buttons.Count)
			{
				if (cUse_w > cUse_h)
					cUse_w--;
				else
					cUse_h--;
			}

			// Zu groß -> Raster vergrößern
			while (Global.Buttons.Count > cUse_w * cUse_h)
			{
				// Growth widens the grid when the height is at its limit or the width already
				// exceeds the height by more than one, and otherwise adds a row; at full width and
				// height it stops and the extra buttons stay hidden.
				if (cUse_w < cCountWidth)
				{
					if (cUse_h >= cCountHeight || cUse_w > cUse_h + 1)
						cUse_w++;
					else
						cUse_h++;
				} else
                {
					if (cUse_h >= cCountHeight)
						break;
					cUse_h++;
				}
			}

			int nUsedWidth = cUse_w * (ButtonWidth + ButtonAbstand) - ButtonAbstand;
			int nUsedHeight = cUse_h * (ButtonHeight + ButtonAbstand) - ButtonAbstand;
			// The grid is centred; wRaster and hRaster are the left and top margins.
			int wRaster = (this.Width - nUsedWidth) / 2;
			int hRaster = (this.Height - nUsedHeight) / 2;
			int xPix = wRaster;
			int yPix = hRaster;
			int ni = 0;
			for (int y = 0; y < cUse_h; y++)
			{
				for (int x = 0; x < cUse_w; x++)
				{
					if (ni < Global.Buttons.Count)
					{
						Global.Buttons[ni].SetAnimationPos(new Point(xPix, yPix));
						Global.Buttons[ni].Visible = true;
						xPix += ButtonWidth + ButtonAbstand;
						ni++;
					}
				}
				xPix = wRaster;
				yPix += ButtonHeight + ButtonAbstand;
			}

			// Buttons that don't fit are hidden and parked at the centre, so when they reappear
			// they slide out from there.
			for (; ni < Global.Buttons.Count; ni++)
			{
				Global.Buttons[ni].Visible = false;
				Global.Buttons[ni].Location = new Point((this.Width - Global.Buttons[ni].Width) / 2, (this.Height - Global.Buttons[ni].Height) / 2);
            }
            // Started on every layout; it stops itself once all buttons report no work.
            timer_animation.Start();
        }
	}
}
