/*
 * Averages frame deltas, given in seconds, over each block of 100 calls and stores the result in
 * whole milliseconds. AverageFrameTime stays -1 until the first block completes.
 */
using UnityEngine;

public static class Timing
{
	// Approximate frame time in ms
	public static int AverageFrameTime = -1;
	private static int CountFrames = 100;

	private static int frames = 0;
	private static float accumulatedTime = 0;

	public static void AddDelta(float delta)
	{
		frames++;
		accumulatedTime += delta;

		if(frames >= CountFrames)
		{
			// 100 frames of 0.016 s add up to 1.6, which becomes 1600 and then 16 ms.
			accumulatedTime *= 1000f;
			AverageFrameTime = (int)(accumulatedTime / CountFrames);

			frames = 0;
			accumulatedTime = 0;
		}
	}
}
