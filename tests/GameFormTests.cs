/*
 * Drives the game window through TestForm, which raises the mouse and paint events a player's
 * window would get without showing it. Each test builds a fresh form, sets fields or sends input,
 * calls Step by hand in place of the timer, and checks positions, the missile list, meteor
 * replacement or painted pixels. The starting numbers come from the constructor: a 640 by 480
 * client area, the ship at 170,240, and the gravity center at 320,240.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using StartDefender6;

namespace StartDefender6.Tests
{
	/*TestForm raises the mouse and paint events that a player's
	* window would get, on the GameForm that Main runs.
	*/
	public class TestForm : GameForm
	{
		/* Press presses a mouse button on the window.
		 */
		public void Press(MouseButtons button)
		{
			// Only the button is read by the form's MouseDown handler, so the zero coordinates do
			// not matter.
			OnMouseDown(new MouseEventArgs(button, 1, 0, 0, 0));
		}

		/* Point moves the mouse pointer to x,y on the window.
		 */
		public void Point(int x, int y)
		{
			OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, x, y, 0));
		}

		/* Draw paints the window's background and contents onto a Bitmap.
		 */
		public Bitmap Draw()
		{
			Bitmap bitmap = new Bitmap(ClientSize.Width, ClientSize.Height);
			using (Graphics graphics = Graphics.FromImage(bitmap))
			{
				PaintEventArgs e = new PaintEventArgs(graphics, ClientRectangle);
				// The background pass fills the bitmap with the form's black BackColor, and
				// OnPaint then raises Paint so that GameForm_Paint draws over it.
				OnPaintBackground(e);
				OnPaint(e);
			}
			return bitmap;
		}
	}

	public class GameFormTests
	{
		[Fact]
		public void StartShowsShipWhereItIsAndGravityCentreOnBlack()
		{
			using (TestForm form = new TestForm())
			{
				Assert.True(form.timer.Enabled);
				Assert.Equal(new Size(640, 480), form.ClientSize);
				foreach (Meteor meteor in form.meteors)
					Assert.True(meteor.MeteorX % 640 == 0 || meteor.MeteorY % 480 == 0);
				form.ship.ShipX = 400;
				form.ship.ShipY = 100;
				Bitmap bitmap = form.Draw();
				// With the nose 12 ahead at 412,100 and the back corners at 398, the point 402,100
				// lies inside the triangle.
				Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(402, 100).ToArgb());
				Assert.Equal(Color.Yellow.ToArgb(), bitmap.GetPixel(320, 240).ToArgb());
				// This point would lie inside the triangle at the starting position, so black
				// shows the ship is drawn only where it is now.
				Assert.Equal(Color.Black.ToArgb(), bitmap.GetPixel(172, 240).ToArgb());
			}
		}

		[Fact]
		public void MouseTurnsShipToPointer()
		{
			using (TestForm form = new TestForm())
			{
				form.Point(70, 340);
				// From 170,240 the pointer is 100 left and 100 down, so the angle is atan2(100,
				// -100) = 3π/4.
				Assert.Equal(3 * Math.PI / 4, form.ship.ShipAngle, 1e-6);
				Assert.True(form.ship.ShipFrontX < form.ship.ShipX);
			}
		}

		[Fact]
		public void RightButtonThrustsAndStepPullsShipTowardCentre()
		{
			using (TestForm form = new TestForm())
			{
				form.Point(170, 0);
				form.Press(MouseButtons.Right);
				Assert.Equal(2, form.ship.Momentum, 1e-6);
				Assert.Equal(-Math.PI / 2, form.ship.MomentAngle, 1e-6);
				form.Step(null, EventArgs.Empty);
				Assert.True(form.ship.ShipY < 240);
				// The center at 320 lies to the right of 170, so gravity pulls the ship rightward
				// while the thrust carries it up.
				Assert.True(form.ship.ShipX > 170);
			}
		}

		[Fact]
		public void LeftButtonFiresFromNoseAndMissileLeavingWindowIsDropped()
		{
			using (TestForm form = new TestForm())
			{
				form.Point(0, 240);
				form.Press(MouseButtons.Left);
				IonMissile missile = (IonMissile)form.missiles[0];
				// The nose faces left, 12 pixels before 170.
				Assert.Equal(158, missile.MissileX);
				form.Step(null, EventArgs.Empty);
				Assert.Equal(143, missile.MissileX, 1e-6);
				Assert.Equal(158, missile.LastMissileX);
				for (int i = 0; i < 10; i++)
					form.Step(null, EventArgs.Empty);
				// The missile goes 15 further left on each step, so it reaches 143 - 150 = -7 on
				// the tenth step and is removed.
				Assert.Empty(form.missiles);
			}
		}

		[Fact]
		public void MeteorsComeFromEdgeAndAreReplacedOnceTheyLeave()
		{
			using (TestForm form = new TestForm())
			{
				Meteor[] first = (Meteor[])form.meteors.Clone();
				for (int i = 0; i < 2000; i++)
					form.Step(null, EventArgs.Empty);
				for (int i = 0; i < first.Length; i++)
				{
					Assert.NotSame(first[i], form.meteors[i]);
					// Step replaces a flagged meteor in the same tick, so none is left at -10.
					Assert.Equal(-1, form.meteors[i].DestructionTimer);
				}
			}
		}

		[Fact]
		public void MissileWithinMeteorRadiusDestroysOnlyThatMeteor()
		{
			using (TestForm form = new TestForm())
			{
				Meteor hit = form.meteors[0];
				Meteor missed = form.meteors[1];
				hit.MeteorX = 400;
				hit.MeteorY = 300;
				hit.Momentum = 0;
				missed.MeteorX = 400;
				missed.MeteorY = 330;
				missed.Momentum = 0;
				IonMissile missile = new IonMissile();
				missile.FireMissile(380, 300, 0);
				form.missiles.Add(missile);
				// After one 15-pixel step the missile is at 395,300, which is 5 from the hit
				// meteor and about 30.4 from the missed one, against a radius of 12.
				form.Step(null, EventArgs.Empty);
				Assert.NotSame(hit, form.meteors[0]);
				Assert.Same(missed, form.meteors[1]);
			}
		}
	}
}
