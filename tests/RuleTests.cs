/*
 * Checks the rules of starCruiser, Meteor and IonMissile directly, with no window: the angle
 * rules, thrust and momentum limits, the ship's triangle corners, missile stepping and the meteor
 * margin.
 */
using System;
using Xunit;
using StartDefender6;

namespace StartDefender6.Tests
{
	public class RuleTests
	{
		/* Atan alone folds leftward vectors into the right half-plane and
		 * divides by zero on a vertical one; each method turns and guards.
		 */
		[Fact]
		public void HalfTurnWhenXPartIsNegativeAndGuardForZeroXPart()
		{
			starCruiser ship = new starCruiser();
			ship.ShipX = 100;
			ship.ShipY = 100;
			// dx = -50 and dy = 0 should give π, not the 0 that Atan alone returns.
			ship.ShipAnglulator(50, 100);
			Assert.Equal(Math.PI, ship.ShipAngle, 1e-6);
			// dx = 0 here, the case that is guarded.
			ship.ShipAnglulator(100, 150);
			Assert.Equal(Math.PI / 2, ship.ShipAngle, 1e-6);

			ship.Gravitate(0, 100, .01);
			Assert.Equal(Math.PI, ship.MomentAngle, 1e-6);
			Assert.Equal(1, ship.Momentum, 1e-6);
			starCruiser fallingShip = new starCruiser();
			fallingShip.Gravitate(0, 100, .01);
			Assert.Equal(Math.PI / 2, fallingShip.MomentAngle, 1e-6);

			starCruiser thrustingShip = new starCruiser();
			thrustingShip.ShipAngle = Math.PI;
			thrustingShip.ShipThrust();
			Assert.Equal(Math.PI, thrustingShip.MomentAngle, 1e-6);

			Meteor meteor = new Meteor();
			meteor.Gravitate(-200, 0, .01);
			Assert.Equal(Math.PI, meteor.MomentAngle, 1e-6);
			Meteor risingMeteor = new Meteor();
			risingMeteor.MeteorX = 0;
			risingMeteor.Gravitate(0, -100, .01);
			Assert.Equal(-Math.PI / 2, risingMeteor.MomentAngle, 1e-6);
		}

		[Fact]
		public void ThrustCapsMomentumBeforeThrustAndSettingMomentAngleCutsIt()
		{
			starCruiser ship = new starCruiser();
			ship.Momentum = 10;
			ship.ShipThrust();
			// Going from 10 to 6 and from 3 to 5 fits a cap of 4 applied before a thrust of 2.
			Assert.Equal(6, ship.Momentum, 1e-6);
			ship.Momentum = 3;
			ship.ShipThrust();
			Assert.Equal(5, ship.Momentum, 1e-6);

			ship.MomentAngle = 0;
			// Resetting the angle is expected to cut a momentum of 5 to 3.5.
			Assert.Equal(3.5, ship.Momentum, 1e-6);
		}

		[Fact]
		public void CornersFormTriangleAtScaleThreeAndLeaveLastValues()
		{
			starCruiser ship = new starCruiser();
			ship.ShipX = 100;
			ship.ShipY = 100;
			// At angle 0 the nose is 12 ahead, and the back corners sit 2 behind and 5 to each
			// side.
			Assert.Equal(112, ship.ShipFrontX);
			Assert.Equal(100, ship.ShipFrontY);
			Assert.Equal(98, ship.ShipLeftX);
			Assert.Equal(95, ship.ShipLeftY);
			Assert.Equal(98, ship.ShipRightX);
			Assert.Equal(105, ship.ShipRightY);

			ship.ShipX = 200;
			ship.ShipY = 300;
			// After the move, the Last fields still hold the corners from 100,100.
			Assert.Equal(new int[] { 112, 100, 98, 95, 98, 105 }, new int[] {
				ship.ShipLastFrontX, ship.ShipLastFrontY, ship.ShipLastLeftX,
				ship.ShipLastLeftY, ship.ShipLastRightX, ship.ShipLastRightY });
		}

		[Fact]
		public void MissileHeldUntilFiredThenStepsFifteenAlongAngle()
		{
			IonMissile missile = new IonMissile();
			missile.GuideMissile();
			// Before FireMissile, the missile is expected to stay at -100,0.
			Assert.Equal(-100, missile.MissileX);
			Assert.Equal(0, missile.MissileY);

			missile.FireMissile(10.4, 20.6, Math.PI / 2);
			missile.GuideMissile();
			Assert.Equal(10.4, missile.MissileX, 1e-6);
			// At π/2 the 15-pixel step adds only to y: 20.6 + 15 = 35.6.
			Assert.Equal(35.6, missile.MissileY, 1e-6);
			Assert.Equal(10, missile.LastMissileX);
			// The last position is the fired point rounded to 10,21.
			Assert.Equal(21, missile.LastMissileY);
		}

		[Fact]
		public void MeteorFlaggedOnlyPastFiftyPixelMargin()
		{
			// The margin is 50 pixels, so 690 = 640 + 50 and 530 = 480 + 50 are the farthest
			// points still inside.
			double[,] outside = { { 691, 0 }, { -51, 0 }, { 0, 531 }, { 0, -51 } };
			double[,] inside = { { 690, 530 }, { -50, -50 } };
			for (int i = 0; i < 4; i++)
				Assert.Equal(-10, MovedMeteor(outside[i, 0], outside[i, 1]).DestructionTimer);
			for (int i = 0; i < 2; i++)
				Assert.Equal(-1, MovedMeteor(inside[i, 0], inside[i, 1]).DestructionTimer);
		}

		/* MovedMeteor places a still meteor and moves it in a 640 by 480 window.
		 */
		private Meteor MovedMeteor(double x, double y)
		{
			Meteor meteor = new Meteor();
			meteor.MeteorX = x;
			meteor.MeteorY = y;
			meteor.MeteorMove(640, 480);
			return meteor;
		}
	}
}
