/*
 * Checks the sources and filters made by RCC_CreateAudioSource and the TimeCounter countdown, each
 * test on a fresh active "car" object created after EngineTest has reset the engine.
 */
using UnityEngine;
using Xunit;

public class AudioSourceTests : EngineTest {
	GameObject car;

	public AudioSourceTests () {
		car = new GameObject ("car");
	}

	[Fact]
	public void NewAudioSourceMakesA3DSourceUnderTheHolderAndDestroysItAfterItsClip () {
		// "sound" at 1 makes the new source enabled, so playOnAwake prints its play line.
		PlayerPrefs.SetInt ("sound", 1);
		AudioClip clip = new AudioClip { name = "horn", length = 1 };
		AudioSource source = RCC_CreateAudioSource.NewAudioSource (car, "Horn", 5, 50, 0.5f, clip, true, true, true);
		Assert.Equal ("Horn", source.gameObject.name);
		Assert.Same (car.transform.Find ("All Audio Sources"), source.transform.parent);
		Assert.Equal (new float[] { 5, 50, 0.5f, 1 }, new float[] { source.minDistance, source.maxDistance, source.volume, source.spatialBlend });
		Assert.True (source.enabled && source.loop && source.playOnAwake && Printed ("play horn"));
		Assert.Same (clip, source.clip);
		// The clip is 1 s long: after 45 frames (0.9 s) the source still stands; after 10 more
		// (1.1 s) it is destroyed and unparented from the holder.
		PlayerLoop.Run (0.9f);
		Assert.True (source.gameObject);
		PlayerLoop.Run (0.2f);
		Assert.False (source.gameObject);
		Assert.Equal (0, car.transform.Find ("All Audio Sources").childCount);
	}

	[Fact]
	public void NewAudioSourceWithBothDistances0Is2DAndWithNoClipIsDestroyedAtOnce () {
		// With no clip, the destroy is due at time 0, so a single frame removes it.
		AudioSource source = RCC_CreateAudioSource.NewAudioSource (car, "Beep", 0, 0, 1, null, false, false, true);
		Assert.Equal (0, source.spatialBlend);
		Assert.False (source.playOnAwake);
		PlayerLoop.Run (0.02f);
		Assert.False (source.gameObject);
	}

	[Fact]
	public void EverySourceUnderTheHolderFollowsTheSoundSetting () {
		AudioSource first = RCC_CreateAudioSource.NewAudioSource (car, "First", 0, 0, 1, null, false, false, false);
		Assert.False (first.enabled);
		PlayerPrefs.SetInt ("sound", 1);
		AudioSource second = RCC_CreateAudioSource.NewAudioSource (car, "Second", 0, 0, 1, null, false, false, false);
		// Making a source reapplies the setting to every earlier source under the holder.
		Assert.True (first.enabled && second.enabled);
		Assert.Equal (2, car.transform.Find ("All Audio Sources").childCount);
		PlayerPrefs.SetInt ("sound", 0);
		RCC_CreateAudioSource.NewAudioSource (car, "Third", 0, 0, 1, null, false, false, false);
		Assert.False (first.enabled || second.enabled);
	}

	[Fact]
	public void NewHighPassFilterSetsTheCutoffAndResonanceAndIgnoresNoSource () {
		AudioSource source = RCC_CreateAudioSource.NewAudioSource (car, "Engine", 0, 0, 1, null, false, false, false);
		RCC_CreateAudioSource.NewHighPassFilter (source, 4000, 2);
		AudioHighPassFilter filter = source.GetComponent<AudioHighPassFilter> ();
		Assert.Equal (new float[] { 4000, 2 }, new float[] { filter.cutoffFrequency, filter.highpassResonanceQ });
		// Passes only if a null source is ignored without an exception.
		RCC_CreateAudioSource.NewHighPassFilter (null, 4000, 2);
	}

	[Fact]
	public void TheTimerCountsDownWhileCheckedAndStopsAt0 () {
		TimeCounter timer = car.AddComponent<TimeCounter> ();
		timer.Minutes = 1;
		timer.check = true;
		timer.StartTime ();
		// 55 frames add 1.1 s, which is one tick, so 1:00 becomes 0:59; 61 s more stop the timer
		// at 0:00 rather than below it.
		PlayerLoop.Run (1.1f);
		Assert.Equal (new int[] { 0, 59 }, new int[] { timer.Minutes, timer.Seconds });
		PlayerLoop.Run (61);
		Assert.Equal (new int[] { 0, 0 }, new int[] { timer.Minutes, timer.Seconds });
	}
}
