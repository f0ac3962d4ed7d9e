// Framework jobs F6 sound, F7 time, F17 screen fade, F23 real-time animation.
using System.Globalization;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

namespace GameTests.Framework
{
	/// <summary>
	/// Counts calls of Faded, which the fade reaches by its name.
	/// </summary>
	public class FadeReceiver : MonoBehaviour
	{
		public int Calls;
		void Faded() { Calls++; }
	}

	public class TimeSoundTests
	{
		// The sound prefabs the manager loads by number, as Resources holds them.
		static void SoundPrefabs()
		{
			new GameObject("Resources").AddComponent<ST_Resources>();
			GameObject bgm = Engine.NewPrefab("BGM_001");
			AudioSource music = bgm.AddComponent<AudioSource>();
			// The BGM clip is 60 s long and loops, while the SE clip lasts 0.5 s, so an SE ends on
			// its own within a 1 s run.
			music.clip = new AudioClip("bgm", 60);
			music.loop = true;
			Resources.Register("Sounds/BGM_001", bgm);
			GameObject se = Engine.NewPrefab("SE_002");
			se.AddComponent<AudioSource>().clip = new AudioClip("se", 0.5f);
			Resources.Register("Sounds/SE_002", se);
		}

		[Fact]
		public void F6_BgmFadesInFollowsTheVolumeAndFadesOut()
		{
			Engine.Reset();
			Fw.Core();
			SoundPrefabs();
			ST_SoundManager sound = new GameObject("Sound").AddComponent<ST_SoundManager>();
			sound.PlayBGM(1, 1f);
			Assert.True(sound.IsCurrentBGM(1));
			AudioSource music = sound.GetComponentInChildren<AudioSource>();
			Engine.Run(0.5f);
			// Halfway through a 1 s fade-in the volume lies between 0.3 and 0.6, and after it the
			// volume is full.
			Assert.InRange(music.volume, 0.3f, 0.6f);
			Engine.Run(1f);
			Assert.Equal(1f, music.volume);
			sound.SetVolumeBGM(0.5f);
			Assert.Equal(0.5f, music.volume);
			sound.SetIsBGM(false);
			// Turning BGM off mutes it at once. StopBGM clears the current BGM at once, while the
			// source fades for 0.5 s and is then stopped and destroyed.
			Assert.Equal(0f, music.volume);
			sound.StopBGM(0.5f);
			Assert.Equal(ST_SoundManager.NONE, sound.GetCurrentBGM());
			Engine.Run(1f);
			Assert.False(music.isPlaying);
			Assert.True(music == null);
		}

		[Fact]
		public void F6_SeEndsByItselfAndVolumesAreLoadedAtTheNextStart()
		{
			Engine.Reset();
			Fw.Core();
			SoundPrefabs();
			ST_SoundManager sound = new GameObject("Sound").AddComponent<ST_SoundManager>();
			sound.SetVolumeSE(0.25f);
			ST_Sound se = sound.PlayGetSound(2);
			Assert.Equal(0.25f, se.GetComponent<AudioSource>().volume);
			Engine.Run(1f);
			Assert.True(se == null);
			se = sound.PlayGetSound(2);
			// Stop silences the SE at once, but the object is only destroyed a frame later.
			se.Stop();
			Assert.False(se.GetComponent<AudioSource>().isPlaying);
			Engine.Frame();
			Assert.True(se == null);
			ST_GameData.GetInstance().Save();
			Engine.Reset();
			Fw.Core(c =>
			{
				HookInitializer init = new GameObject("Init").AddComponent<HookInitializer>();
				// The sound manager is built inside the initializer so that it exists when the
				// saved data are loaded at start.
				init.Hook = () => new GameObject("Sound").AddComponent<ST_SoundManager>();
				c.STCoreParameters.Initializer = init;
			}, keepData: true);
			Assert.Equal(0.25f, ST_SoundManager.GetInstance().GetVolumeSE());
		}

		[Fact]
		public void F7_PauseStopsTheGameClocksAndRestoresTheScale()
		{
			Engine.Reset();
			Fw.Core();
			ST_Time time = ST_Time.GetInstance();
			time.SetTimeScale(0.5f);
			Engine.Frame();
			// With scale 0.5 the game delta is half the engine frame delta, while the frame delta
			// stays at 1/60 s.
			Assert.True(Fw.Near(Engine.FrameDelta * 0.5f, time.GetDeltaTime()));
			Assert.True(Fw.Near(1f / 60, time.GetFrameDeltaTime()));
			// Pause sets the time scale to 0 and freezes both game and frame time; unpausing
			// restores the earlier 0.5, not 1.
			time.SetPause(true);
			Assert.Equal(0f, Time.timeScale);
			float gameTime = time.GetTime(), frameTime = time.GetFrameTime();
			Engine.Run(0.5f);
			Assert.Equal(gameTime, time.GetTime());
			Assert.Equal(frameTime, time.GetFrameTime());
			time.SetPause(false);
			Assert.Equal(0.5f, Time.timeScale);
		}

		[Fact]
		public void F7_SecondsAreSplitAndFormatted()
		{
			Engine.Reset();
			// Invariant culture fixes the decimal point for the string comparisons.
			CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
			Assert.Equal("2.50", ST_Time.SecondsToStringS(2.5f, 2));
			// 125.5 s is 2 min 5.5 s and 3725.5 s is 1 h 2 min 5.5 s; seconds are not zero-padded.
			Assert.Equal("2:5.5", ST_Time.SecondsToStringMS(125.5f, 1));
			Assert.Equal("1:02:5.5", ST_Time.SecondsToStringHMS(3725.5f, 1));
			// Rounding to one decimal carries into the next unit: 59.96 s becomes 1:0.0 and
			// 3599.96 s becomes 1:00:0.0.
			Assert.Equal("1:0.0", ST_Time.SecondsToStringMS(59.96f, 1));
			Assert.Equal("1:00:0.0", ST_Time.SecondsToStringHMS(3599.96f, 1));
			int hours = 0, minutes = 0, seconds = 0;
			// SplitSeconds drops the fraction: 3725.9 s gives 1 h, 2 min and 5 s, not 6.
			ST_Time.SplitSeconds(ref hours, ref minutes, ref seconds, 3725.9f);
			Assert.Equal((1, 2, 5), (hours, minutes, seconds));
		}

		[Fact]
		public void F17_FadeInClearsTheScreenThenCallsBack()
		{
			Engine.Reset();
			ST_ScreenFade fade = new GameObject("Fade").AddComponent<ST_ScreenFade>();
			FadeReceiver receiver = new GameObject("Receiver").AddComponent<FadeReceiver>();
			fade.Fade(true, receiver.gameObject, "Faded");
			Engine.Run(0.3f);
			Assert.True(fade.IsFading());
			Engine.Run(0.3f);
			Assert.False(fade.IsFading());
			// A finished fade-in disables the component and sends the callback once; a fade-out
			// keeps it enabled and, with no receiver given, calls nothing.
			Assert.False(fade.enabled);
			Assert.Equal(1, receiver.Calls);
			fade.Fade(false);
			Assert.True(fade.enabled);
			Engine.Run(0.6f);
			Assert.False(fade.IsFading());
			Assert.True(fade.enabled);
			Assert.Equal(1, receiver.Calls);
		}

		[Fact]
		public void F23_AnimationRunsOnRealTimeWhileTheGameIsPaused()
		{
			Engine.Reset();
			Fw.Core();
			GameObject model = new GameObject("Model");
			Animation animation = model.AddComponent<Animation>();
			animation.AddClip("Idle", 100);
			animation.Play("Idle");
			model.AddComponent<ST_RealTimeAnimation>();
			ST_Time.GetInstance().SetPause(true);
			for (int i = 0; i < 3; i++)
			{
				Thread.Sleep(30);
				Engine.Frame();
			}
			// About 90 ms of real time pass over three frames while the game is paused: game time
			// stays at 0, but the animation advances by more than 0.05 s.
			Assert.Equal(0f, Time.time);
			Assert.True(animation.Cast<AnimationState>().First().time > 0.05f);
		}
	}
}
