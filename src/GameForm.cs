using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace StartDefender6
{
	/*GameForm is the game's window. It holds the starCruiser,
	* its missiles and the meteors, moves them on every tick
	* of its timer, steers and fires from the mouse and draws
	* them around the gravity center in the middle.
	*/
	public class GameForm : Form
	{
		internal starCruiser ship = new starCruiser();
		internal ArrayList missiles = new ArrayList();
		internal Meteor[] meteors = new Meteor[4];
		internal Timer timer = new Timer();
		private Random random = new Random();
		private double shipGravity = .0005;
		private double meteorGravity = .00001;
		private int meteorRadius = 12;

		public GameForm()
		{
			Text = "StartDefender6";
			ClientSize = new Size(640, 480);
			BackColor = Color.Black;
			DoubleBuffered = true;
			ship.ShipX = 170;
			ship.ShipY = 240;
			for (int i = 0; i < meteors.Length; i++)
				meteors[i] = NewMeteor();
			MouseMove += new MouseEventHandler(GameForm_MouseMove);
			MouseDown += new MouseEventHandler(GameForm_MouseDown);
			Paint += new PaintEventHandler(GameForm_Paint);
			timer.Interval = 30;
			timer.Tick += new EventHandler(Step);
			timer.Start();
		}

		[STAThread]
		static void Main()
		{
			Application.Run(new GameForm());
		}

		/* NewMeteor places a meteor at a random point on the window's edge,
		 * heading for the gravity center at the meteor's default speed.
		 */
		private Meteor NewMeteor()
		{
			Meteor meteor = new Meteor();
			if (random.Next(2) == 0)
			{
				meteor.MeteorX = random.Next(ClientSize.Width);
				meteor.MeteorY = random.Next(2) * ClientSize.Height;
			}
			else
			{
				meteor.MeteorX = random.Next(2) * ClientSize.Width;
				meteor.MeteorY = random.Next(ClientSize.Height);
			}
			meteor.MomentAngle = Math.Atan2(ClientSize.Height / 2 - meteor.MeteorY,
				ClientSize.Width / 2 - meteor.MeteorX);
			meteor.Momentum = meteor.DefaultSpeed;
			return meteor;
		}

		/* Step moves the ship, then the missiles, dropping those that have left
		 * the window, then the meteors, replacing those that are flagged for
		 * destruction, and repaints the window.
		 */
		internal void Step(object sender, EventArgs e)
		{
			int centerX = ClientSize.Width / 2;
			int centerY = ClientSize.Height / 2;
			ship.Gravitate(centerX, centerY, shipGravity);
			ship.ShipMove();
			for (int i = missiles.Count - 1; i >= 0; i--)
			{
				IonMissile missile = (IonMissile)missiles[i];
				missile.GuideMissile();
				if (!ClientRectangle.Contains((int)missile.MissileX, (int)missile.MissileY))
					missiles.RemoveAt(i);
			}
			for (int i = 0; i < meteors.Length; i++)
			{
				meteors[i].Gravitate(centerX, centerY, meteorGravity);
				meteors[i].MeteorMove(ClientSize.Width, ClientSize.Height);
				foreach (IonMissile missile in missiles)
				{
					double xDistance = missile.MissileX - meteors[i].MeteorX;
					double yDistance = missile.MissileY - meteors[i].MeteorY;
					if (Math.Sqrt((xDistance * xDistance) + (yDistance * yDistance)) <= meteorRadius)
						meteors[i].DestructionTimer = -10;
				}
				if (meteors[i].DestructionTimer == -10)
					meteors[i] = NewMeteor();
			}
			Invalidate();
		}

		/* GameForm_MouseMove turns the ship to face the mouse pointer.
		 */
		private void GameForm_MouseMove(object sender, MouseEventArgs e)
		{
			ship.ShipAnglulator(e.X, e.Y);
		}

		/* GameForm_MouseDown fires a missile from the ship's nose on the left
		 * button and thrusts the ship on the right button.
		 */
		private void GameForm_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				IonMissile missile = new IonMissile();
				missile.FireMissile(ship.ShipFrontX, ship.ShipFrontY, ship.ShipAngle);
				missiles.Add(missile);
			}
			else if (e.Button == MouseButtons.Right)
				ship.ShipThrust();
		}

		/* GameForm_Paint draws the gravity center, the ship's triangle, each
		 * missile as a line from its last point and each meteor as a circle.
		 */
		private void GameForm_Paint(object sender, PaintEventArgs e)
		{
			e.Graphics.FillEllipse(Brushes.Yellow, ClientSize.Width / 2 - 4, ClientSize.Height / 2 - 4, 8, 8);
			e.Graphics.FillPolygon(Brushes.White, new Point[] {
				new Point(ship.ShipFrontX, ship.ShipFrontY),
				new Point(ship.ShipLeftX, ship.ShipLeftY),
				new Point(ship.ShipRightX, ship.ShipRightY) });
			foreach (IonMissile missile in missiles)
				e.Graphics.DrawLine(Pens.Red, (float)missile.LastMissileX, (float)missile.LastMissileY,
					(float)missile.MissileX, (float)missile.MissileY);
			foreach (Meteor meteor in meteors)
				e.Graphics.DrawEllipse(Pens.Gray, (float)meteor.MeteorX - meteorRadius,
					(float)meteor.MeteorY - meteorRadius, 2 * meteorRadius, 2 * meteorRadius);
		}
	}
}
