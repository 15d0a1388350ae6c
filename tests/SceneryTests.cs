/*
 * Runs the game engine and checks that level scenery moves as expected: how fast spinners turn,
 * how far patrols and bobbing objects travel before turning back, and how the menu and level
 * effects scale, rock, fade and toggle. Each test starts a level or the menu, then advances the
 * engine with Run or Step and records extremes or samples from the transforms and components it
 * finds by name.
 */
using System;
using UnityEngine;
using Xunit;

public class SceneryTests : GameTest
{
	static Transform T(string name) => Find(name).transform;

	/// <summary>
	/// DeltaAngle returns the signed shortest turn in -180..180, so wrapping past 360 still reads
	/// correctly: 350 to 140 gives 150.
	/// </summary>
	static float Turned(float before, float after) => Mathf.DeltaAngle(before, after);

	[Fact]
	public void SpinnersTurnAtTheirRatesPatrolsAndBobsTurnBackAndCheckRotKeepsLevel()
	{
		Play(1);
		// Later position checks read localPosition, so moving this parent does not change their
		// expected values.
		T("Level1").position = new Vector3(100, 0, 50);
		float fan = T("FanRotate").eulerAngles.y, other = T("OtherFanRotate").eulerAngles.z, stop = T("RotateStopPoint").eulerAngles.y;
		Engine.Run(0.25f);
		// A 150 degree turn in 0.25 seconds means 600 degrees per second, and 17.5 below means 70.
		Assert.Equal(150, Turned(fan, T("FanRotate").eulerAngles.y), 0.1f);
		Assert.Equal(150, Turned(other, T("OtherFanRotate").eulerAngles.z), 0.1f);
		Assert.Equal(17.5f, Turned(stop, T("RotateStopPoint").eulerAngles.y), 0.1f);
		Assert.Equal(0, T("check_rot").eulerAngles.x);
		Assert.Equal(0, T("check_rot").eulerAngles.z);
		Assert.Equal(30, T("check_rot").eulerAngles.y, 0.01f);

		// xLow and zHigh start at 0, so they only record travel below or above the start.
		float xLow = 0, zHigh = 0, upLow = 1, upHigh = -1, downLow = 1, downHigh = 0;
		for (int i = 0; i < 60 * 22; i++)
		{
			Engine.Step();
			xLow = Math.Min(xLow, T("forwardScript").localPosition.x);
			zHigh = Math.Max(zHigh, T("Left_Right_Script").localPosition.z);
			upLow = Math.Min(upLow, T("MoveUp").localPosition.y);
			upHigh = Math.Max(upHigh, T("MoveUp").localPosition.y);
			downLow = Math.Min(downLow, T("MoveDown").localPosition.y);
			downHigh = Math.Max(downHigh, T("MoveDown").localPosition.y);
		}
		Assert.Equal(-20, xLow, 0.001f);
		Assert.InRange(T("forwardScript").localPosition.x, -0.5f, 0);
		Assert.Equal(22, zHigh, 0.001f);
		Engine.Run(4);
		Assert.InRange(T("Left_Right_Script").localPosition.z, 0, 0.5f);
		// Array equality compares these floats exactly, with no tolerance.
		Assert.Equal(new[] { -0.16f, 0.25f, 0.5f, 0.96f }, new[] { upLow, upHigh, downLow, downHigh });
	}

	[Fact]
	public void EffectsBlinkTheSpriteAndRendererPulseTheArrowAndRockTheButton()
	{
		float scaleLow = 1, scaleBack = 0, rockLow = 0, rockHigh = 0;
		for (int i = 0; i < 60; i++)
		{
			Engine.Step();
			scaleLow = Math.Min(scaleLow, T("RateUs").localScale.x);
			// Forced to 0 until step 20, so it keeps only the largest scale reached after the
			// shrink, proving it returns to 1.
			scaleBack = i > 20 ? Math.Max(scaleBack, T("RateUs").localScale.x) : 0;
			// Maps an angle such as 355 to -5, so leaning one way reads negative.
			rockLow = Math.Min(rockLow, Turned(0, T("Play").eulerAngles.z));
			rockHigh = Math.Max(rockHigh, Turned(0, T("Play").eulerAngles.z));
		}
		Assert.Equal(0.98f, scaleLow, 0.001f);
		Assert.Equal(1, scaleBack, 0.002f);
		Assert.InRange(rockLow, -5.001f, -4.5f);
		Assert.InRange(rockHigh, 4.5f, 5.001f);

		Play(1);
		bool clear = false, opaque = false;
		MeshRenderer renderer = Find("PRotate").GetComponent<MeshRenderer>();
		for (int i = 0; i < 4; i++)
		{
			// Checked at the start of each 30-step block: enabled on even blocks and disabled on
			// odd ones.
			Assert.Equal(i % 2 == 0, renderer.enabled);
			for (int frame = 0; frame < 30; frame++)
			{
				float alpha = Find("BlinkEffect").GetComponent<tk2dSprite>().color.a;
				// Across all 120 steps, the alpha must hit exactly 0 and exactly 1 at least once
				// each.
				clear |= alpha == 0;
				opaque |= alpha == 1;
				Engine.Step();
			}
		}
		Assert.True(clear && opaque);
	}
}
