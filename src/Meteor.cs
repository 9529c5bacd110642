using System;
using System.Windows.Forms;

namespace StartDefender6
{
	public class Meteor
	{
		/// <summary>
		/// This is static, so setting DefaultSpeed on one meteor changes it for every meteor.
		/// </summary>
		private static double defaultSpeed = 1.0;
		/// <summary>
		/// An X of -100 places the meteor off-screen until a caller positions it.
		/// </summary>
		private double meteorX=-100;
		private double meteorY=0;
		private double momentAngle=0;
		private double momentum=0;
		private double meteorSpeed=.5;
		private double meteorAngle;
		private double meteorXIncrement;
		private double meteorYIncrement;
		/// <summary>
		/// Starts at -1, and MeteorMove sets it to -10 once the meteor leaves the screen by more
		/// than 50 pixels.
		/// </summary>
		private int destructionTimer = -1;


		public Meteor()
		{
		}

		/* Gravitate takes as arguments the X,Y coords of the gravity center (x,y)
		 * and the strength of gravitation (strength) and calculates the change that
		 * the meteors momentum vector should experience. The calculated new gravitational
		 * influence is added to the current momentum vector of the meteor to produce a
		 * new momentum vector. The new Momentum and MomentAngle are then calculated.
		 * Note that the meteor actually moves in the MeteorMove method which is called
		 * elsewhere on a regular basis.
		 */
		public void Gravitate(int x, int y, double strength)
		{
			double xDistance = x - meteorX;
			double yDistance = y - meteorY;
			// Momentum is held as a magnitude and an angle, so it is split into X and Y parts
			// before the pull is added.
			double oldXMomentum = Math.Cos(momentAngle) * momentum;
			double oldYMomentum = Math.Sin(momentAngle) * momentum;
			// The pull grows with distance, so a centre 100 pixels away with strength 0.01 adds 1
			// to that component.
			double newXMomentum = oldXMomentum + (xDistance * strength);
			double newYMomentum = oldYMomentum + (yDistance * strength);

			momentum = Math.Sqrt((newXMomentum * newXMomentum) +
				(newYMomentum * newYMomentum));
			// This avoids dividing by zero; a meteor moving straight up or down gets an angle just
			// short of plus or minus pi/2.
			if (newXMomentum == 0) 	newXMomentum = .000001;
			momentAngle = Math.Atan(newYMomentum / newXMomentum);
			// Atan only returns angles between -pi/2 and pi/2, so half a turn is added when X is
			// negative to point the vector leftward.
			if (newXMomentum < 0)
				momentAngle = momentAngle + 3.1415925;
		}

		/* MeteorMove is called to give the meteor a bit of a nudge based on
		 * its current momentum.
		 */
		public void MeteorMove(int screenWidth, int screenHeight)
		{
			meteorX = meteorX + (Math.Cos(momentAngle) * momentum);
			meteorY = meteorY + (Math.Sin(momentAngle) * momentum);
			// A 50-pixel margin on every side lets the meteor drift fully out of view before it is
			// flagged.
			if (meteorX > screenWidth+50)
				destructionTimer = -10;
			else if (meteorX < -50)
				destructionTimer = -10;
			if (meteorY > (screenHeight+50))
				destructionTimer = -10;
			else if (meteorY < -50)
				destructionTimer = -10;
		}

		public double DefaultSpeed
		{
			get
			{
				return defaultSpeed;
			}
			set
			{
				defaultSpeed = value;
			}
		}

		public double MeteorX
		{
			get
			{
				return meteorX;
			}
			set
			{
				meteorX = value;
			}
		}

		public int DestructionTimer
		{
			get
			{
				return destructionTimer;
			}
			set
			{
				destructionTimer = value;
			}
		}

		public double MeteorY
		{
			get
			{
				return meteorY;
			}
			set
			{
				meteorY = value;
			}
		}

		public double MeteorSpeed
		{
			get
			{
				return meteorSpeed;
			}
			set
			{
				meteorSpeed = value;
			}
		}

		public double Momentum
		{
			get
			{
				return momentum;
			}
			set
			{
				momentum = value;
			}
		}

		public double MomentAngle
		{
			get
			{
				return momentAngle;
			}
			set
			{
				momentAngle = value;
			}
		}

	}
}
