using System;
using System.Windows.Forms;

namespace StartDefender6
{
	public class IonMissile
	{
		/// <summary>
		/// An X of -100 marks the missile as not yet fired, and GuideMissile leaves it in place
		/// until FireMissile sets a real start point.
		/// </summary>
		private double missileX = -100;
		private double missileY = 0;
		private double missileXIncrement;
		private double missileYIncrement;
		private double missileSpeed = 15;

		private double lastMissileX;
		private double lastMissileY;

		public IonMissile()
		{
		}

		/* FireMissile takes as arguments the missiles starting X,Y coordinates
		 * and the angle at which it should be traveling. It then uses the
		 * supplyed angle to calculate the XY increments.
		 */
		public void FireMissile(double missileX, double missileY, double angle)
		{
			this.missileX = missileX;
			this.missileY = missileY;
			// Angle is in radians and each step moves 15 pixels, so an angle of 0 gives increments
			// of (15, 0).
			missileXIncrement = Math.Cos(angle) * missileSpeed;
			missileYIncrement = Math.Sin(angle) * missileSpeed;
		}

		/* GuideMissile just updates the lastMissileXY parameters and advances
		 * the XY coordinates by the XY increments.
		 */
		public void GuideMissile()
		{
			if (missileX > -100)
			{
				// Convert.ToInt16 rounds to the nearest whole pixel and throws OverflowException
				// outside -32768 to 32767.
				lastMissileX = Convert.ToInt16(missileX);
				lastMissileY = Convert.ToInt16(missileY);
				// Only a missile at X of -100 or less is held still, so one that has flown off the
				// left edge past -100 also stops moving.
				missileX = missileX + missileXIncrement;
				missileY = missileY + missileYIncrement;
			}
		}

		public double MissileX
		{
			get
			{
				return missileX;
			}
			set
			{
				missileX = value;
			}
		}

		public double MissileY
		{
			get
			{
				return missileY;
			}
			set
			{
				missileY = value;
			}
		}

		public double LastMissileX
		{
			get
			{
				return lastMissileX;
			}
			set
			{
				lastMissileX = value;
			}
		}

		public double LastMissileY
		{
			get
			{
				return lastMissileY;
			}
			set
			{
				lastMissileY = value;
			}
		}
	}
}
