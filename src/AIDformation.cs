using UnityEngine;

/// <summary>
/// Positions of the defensive formations that depend on the play.
/// </summary>
public class AIDformation
{
	private const float cfBackUpDistance = 8.0f;

	/// <summary>
	/// Where the pitcher backs up the given fielder: on the line from the ball's landing point
	/// through that fielder, cfBackUpDistance behind him, so a throw that gets past him is stopped.
	/// </summary>
	public Vector3 CalcPitcherPosition(AIPlayer aiPlayer)
	{
		Vector3 v3Player = aiPlayer.GetPosition();
		Vector3 v3Ball = Vector3.zero;

		BallPhysics3 ball = GlobalData.GetBallPhysic();
		if (ball != null)
		{
			v3Ball = ball.GetImpactPosition(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT);
		}

		Vector3 v3Dir = v3Player - v3Ball;
		v3Dir.y = 0.0f;
		if (v3Dir.magnitude < 0.01f)
		{
			return v3Player;
		}

		return v3Player + v3Dir.normalized * cfBackUpDistance;
	}
}
