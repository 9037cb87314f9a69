/*
 * Holds the settings of one level: time, both scores, half-time state, goal target, statement,
 * challenge type and unlock flag.
 */
using System;
public class LevelManager : UnityEngine.MonoBehaviour {

	/// <summary>
	/// Lets Unity show and save Level values in the inspector.
	/// </summary>
	[Serializable()]
	public class Level {
		public float timePassed;
		public int ownGoals;
		public int opponentGoals;
		public bool isHalfTime;
		public int matchGoal;
		public string statement;
		public int isHalf;
		public bool levelUnlocked;
		public string challengeType;

		/// <summary>
		/// isHalf comes before statement here, in a different order from the fields.
		/// </summary>
		public Level(float timePassed, int ownGoals, int opponentGoals, 
		             bool isHalfTime, int matchGoal, int isHalf, string statement, string challengeType, bool levelUnlocked)
		{
			this.timePassed = timePassed;
			this.ownGoals = ownGoals;
			this.opponentGoals = opponentGoals;
			this.isHalfTime = isHalfTime;
			this.matchGoal = matchGoal;
			this.isHalf = isHalf;
			this.statement = statement;
			this.challengeType = challengeType;
			this.levelUnlocked = levelUnlocked;
		}

	}


}
