using System;
using System.Windows.Forms;

namespace StartDefender6
{
	/*A starCruiser is the representation of the hero's
	* spaceship. This class has no graphical elements
	* and information contained here mostly refers to
	* the spaceships current position, angle and other
	* such information.
	*/
	public class starCruiser
	{
		private double shipX;
		private double shipY;
		private double shipScale=3;
		private double shipAngle;
		private double momentAngle=0;
		private double momentum=0;
		private double shipSpeed=2;
		private int lastFrontX;
		private int lastFrontY;
		private int lastRightX;
		private int lastRightY;
		private int lastLeftX;
		private int lastLeftY;

		public starCruiser()
		{
		}

		public double Scale
		{
			get
			{
				return shipScale;
			}
		}

		public double ShipSpeed
		{
			get
			{
				return shipSpeed;
			}
			set
			{
				shipSpeed = value;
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


		/* gravitate takes as arguments the x,y coords of the gravital
		 * center and the strength of the gravital force and pulls the
		 * spaceship in the direction of that center. This method slightly
		 * changes the momentum vector of the spaceship.
		 */
		public void Gravitate(int x, int y, double strength)
		{
			double xDistance = x - shipX;
			double yDistance = y - shipY;
			// This uses the same magnitude and angle approach as Meteor.Gravitate.
			double oldXMomentum = Math.Cos(momentAngle) * momentum;
			double oldYMomentum = Math.Sin(momentAngle) * momentum;
			double newXMomentum = oldXMomentum + (xDistance * strength);
			double newYMomentum = oldYMomentum + (yDistance * strength);

			momentum = Math.Sqrt((newXMomentum * newXMomentum) + (newYMomentum * newYMomentum));
			if (newXMomentum == 0) 	newXMomentum = .000001;
			momentAngle = Math.Atan(newYMomentum / newXMomentum);
			if (newXMomentum < 0)
				momentAngle = momentAngle + 3.1415925;
		}

		/* ShipThrust adds to the momentum vector of the spaceship based on the
		 * angle and speed that the ship is currently facing.
		 */
		public void ShipThrust()
		{
			// The cap applies to the momentum from before this thrust, so the result can reach 4
			// plus shipSpeed, which is 6 at the default speed.
			if (momentum > 4)
				momentum = 4;

			// Thrust is applied in the direction the ship is facing, which can differ from the
			// direction it is travelling.
			double xMomentum = Math.Cos(shipAngle) * shipSpeed;
			double yMomentum = Math.Sin(shipAngle) * shipSpeed;
			double oldXMomentum = Math.Cos(momentAngle) * momentum;
			double oldYMomentum = Math.Sin(momentAngle) * momentum;
			double newXMomentum = oldXMomentum + xMomentum;
			double newYMomentum = oldYMomentum + yMomentum;

			momentum = Math.Sqrt((newXMomentum * newXMomentum) + (newYMomentum * newYMomentum));
			// This prevents division by zero in the Atan call below.
			if (newXMomentum == 0) 	newXMomentum = .000001;
			momentAngle = Math.Atan(newYMomentum / newXMomentum);
			// A half turn is added here so that leftward vectors are not folded back into the
			// right half-plane.
			if (newXMomentum < 0)
				momentAngle = momentAngle + 3.1415925;
		}

		/* ShipMove advances the shipX, shipY values based on momentAngle and Momentum
		 */
		public void ShipMove()
		{
			shipX = shipX + (Math.Cos(momentAngle) * momentum);
			shipY = shipY + (Math.Sin(momentAngle) * momentum);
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
				// Every time the angle is set, momentum is cut to 70%, so a momentum of 10 becomes
				// 7 even if the new angle equals the old one.
				momentum = momentum * .7;
			}
		}


		public double ShipX
		{
			get
			{
				return shipX;
			}
			set
			{
				shipX = value;
			}
		}

		public double ShipY
		{
			get
			{
				return shipY;
			}
			set
			{
				shipY = value;
			}
		}

		public double ShipAngle
		{
			get
			{
				return shipAngle;
			}
			set
			{
				shipAngle = value;
			}
		}

		public int ShipFrontX
		{
			get
			{
				// The nose is 4 times shipScale from the centre, which is 12 pixels at the default
				// scale of 3.
				lastFrontX = Convert.ToInt16(shipX + (Math.Cos(shipAngle) * 4 * shipScale));
				return lastFrontX;
			}
		}

		public int ShipFrontY
		{
			get
			{
				lastFrontY = Convert.ToInt16(shipY + (Math.Sin(shipAngle) * 4 * shipScale));
				return lastFrontY;
			}
		}

		public int ShipLeftX
		{
			get
			{
				// The left and right corners sit 2 radians on either side of the heading, at 2
				// times shipScale, or 6 pixels.
				lastLeftX = Convert.ToInt16(shipX + (Math.Cos(shipAngle - 2) * 2 * shipScale));
				return lastLeftX;
			}
		}

		public int ShipLeftY
		{
			get
			{
				lastLeftY = Convert.ToInt16(shipY + (Math.Sin(shipAngle - 2) * 2 * shipScale));
				return lastLeftY;
			}
		}

		public int ShipRightX
		{
			get
			{
				lastRightX = Convert.ToInt16(shipX + (Math.Cos(shipAngle + 2) * 2 * shipScale));
				return lastRightX;
			}
		}

		public int ShipRightY
		{
			get
			{
				lastRightY = Convert.ToInt16(shipY + (Math.Sin(shipAngle + 2) * 2 * shipScale));
				return lastRightY;
			}
		}

		public int ShipLastFrontX
		{
			get { return lastFrontX; }
		}

		public int ShipLastFrontY
		{
			get { return lastFrontY; }
		}

		public int ShipLastLeftX
		{
			get { return lastLeftX; }
		}

		public int ShipLastLeftY
		{
			get { return lastLeftY; }
		}

		public int ShipLastRightX
		{
			get { return lastRightX; }
		}

		public int ShipLastRightY
		{
			get { return lastRightY; }
		}

		/* ShipAnglulator which takes arguments of X and Y coords
		 * calculates what angle the ship would have to be facing
		 * to be facing the point specified by the arguments.
		 */
		public void ShipAnglulator(int x, int y)
		{
			double xDistance = x - shipX;
			double yDistance = y - shipY;
			// A target straight above or below the ship gets an angle just short of plus or minus
			// pi/2 instead of causing a division by zero.
			if (xDistance == 0) xDistance = .000001;
			shipAngle = Math.Atan(yDistance / xDistance);
			// This half turn lets the ship face targets to its left, which Atan alone cannot
			// produce.
			if (xDistance < 0)
				shipAngle = shipAngle + 3.1415925;
		}
	}
}
