/*
 * Checks the career rules level by level against tables of times and star thresholds. Play is run
 * for each of the ten levels, with the engine reset before every round.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that the round rests on, where one can break while the game's tests still pass.
/// </summary>
public class RuleTests : Round {

	[Fact]
	public void StarsFollowEachLevelsThresholdsAtTheirEdges () {
		int[] three = { 12, 12, 12, 15, 30, 40, 40, 37, 25, 120 }, two = { 7, 6, 6, 10, 20, 25, 25, 19, 10, 60 };
		int[] stars = { 3, 2, 2, 1 };
		for (int level = 1; level <= 10; level++) {
			// For each level, finishes with time left exactly at each threshold and 0.01 below it.
			// For level 1 that is 12 for 3 stars, 11.99 for 2, 7 for 2 and 6.99 for 1.
			float[] left = { three[level - 1], three[level - 1] - 0.01f, two[level - 1], two[level - 1] - 0.01f };
			for (int i = 0; i < 4; i++) {
				Engine.Reset ();
				PlayArea round = Play (level);
				Finish (level);
				round.TimeFreeMode = left[i];
				Engine.Step ();
				Assert.Equal (stars[i], Stars (round));
				Assert.Equal (stars[i], PlayerPrefs.GetInt ("starLevel" + level));
			}
		}
	}

	[Fact]
	public void CareerLevelsHaveTheirOwnTimesAndTheSecondTimeUpIsGameOver () {
		int[] times = { 20, 20, 50, 55, 120, 140, 180, 220, 220, 240 };
		for (int level = 1; level <= 10; level++)
			Assert.Equal (times[level - 1], Play (level).TimeFreeMode1);
		PlayArea round = Play (1);
		Connect ();
		Engine.Run (20);
		Assert.True (round.timeUpC.enabled);
		round.netTimeClick ();
		// After the reward refills 20 seconds, running out a second time shows game over instead
		// of time up.
		Engine.Run (20.1f);
		Assert.True (round.gameOverC.enabled);
		Assert.False (round.timeUpC.enabled);
	}
}
