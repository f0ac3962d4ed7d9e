// Framework jobs F1 core, F2 save registry, F5 localization, F20 debug.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace GameTests.Framework
{
	public class CoreDataTests
	{
		[Fact]
		public void F1_CoreMakesItsServicesRunsTheInitializerThenLoads()
		{
			Engine.Reset();
			SaveModule module = new SaveModule();
			bool servicesReady = false;
			// The callback sets up the scene before the core starts. The assertions below show the
			// hook runs after ST_Localize and ST_Time exist and before the core loads, since the
			// module registered inside it receives exactly one Load.
			ST_Core core = Fw.Core(c =>
			{
				HookInitializer init = new GameObject("Init").AddComponent<HookInitializer>();
				init.Hook = () =>
				{
					servicesReady = ST_Localize.GetInstance() != null && ST_Time.GetInstance() != null;
					ST_GameData.GetInstance().Register("CORE", module);
				};
				c.STCoreParameters.Initializer = init;
			});
			Assert.True(servicesReady);
			Assert.Equal(new[] { "Load" }, module.Calls);
			// Each framework service must be created as a child of the core object.
			foreach (Component service in new Component[] { ST_CoreBegin.GetInstance(), ST_CoreEnd.GetInstance(), ST_GameData.GetInstance(),
				ST_PurchaseManager.GetInstance(), ST_Time.GetInstance(), ST_GameCenter.GetInstance(), ST_Localize.GetInstance() })
				Assert.Same(core.transform, service.transform.parent);
			Engine.Frame();
			Assert.True(ST_Time.GetInstance().GetFrameTime() > 0);
		}

		[Fact]
		public void F1_PauseSavesOnlyWhenSetAndQuitAlwaysSaves()
		{
			Engine.Reset();
			ST_Core core = Fw.Core();
			SaveModule module = new SaveModule();
			ST_GameData.GetInstance().Register("LIFE", module);
			// With IsSaveOnPause off, pausing saves nothing. Once it is on, resuming still saves
			// nothing and only the next pause saves, while Quit saves again whatever the flag.
			Engine.Pause(true);
			Assert.DoesNotContain("Save", module.Calls);
			core.STCoreParameters.IsSaveOnPause = true;
			Engine.Pause(false);
			Assert.DoesNotContain("Save", module.Calls);
			Engine.Pause(true);
			Assert.Single(module.Calls, "Save");
			Engine.Quit();
			Assert.Equal(2, module.Calls.Count(c => c == "Save"));
		}

		[Fact]
		public void F2_ValuesSavedUnderTheModuleKeyComeBackAtTheNextStart()
		{
			Engine.Reset();
			Fw.Core();
			ST_GameData.GetInstance().Register("SAVE", new SaveModule { Score = 42, Name = "Ann" });
			ST_GameData.GetInstance().Save();
			// Values are stored in PlayerPrefs under the module key, an underscore and the field
			// name, so Score of module SAVE becomes SAVE_Score.
			Assert.Equal(42, PlayerPrefs.GetInt("SAVE_Score", 0));
			Engine.Reset();
			// keepData: true keeps the stored values across the reset, so the next start can read
			// them back.
			Fw.Core(keepData: true);
			SaveModule loaded = new SaveModule();
			ST_GameData.GetInstance().Register("SAVE", loaded);
			ST_GameData.GetInstance().Load("SAVE");
			Assert.Equal(42, loaded.Score);
			Assert.Equal("Ann", loaded.Name);
		}

		[Fact]
		public void F2_SecondRegisterOfAKeyIsIgnoredAndSaveByKeySelects()
		{
			Engine.Reset();
			List<string> log = new List<string>();
			Engine.Log = log.Add;
			Fw.Core();
			SaveModule first = new SaveModule(), second = new SaveModule(), other = new SaveModule();
			ST_GameData data = ST_GameData.GetInstance();
			data.Register("DUP", first);
			data.Register("DUP", second);
			data.Register("OTHER", other);
			data.Save("DUP");
			// The log hook is restored before the asserts, so a failing assert cannot leave later
			// code writing into this list.
			Engine.Log = Console.WriteLine;
			// The duplicate is only logged and the first module keeps the key; Save with a key
			// touches that module alone.
			Assert.Contains(log, l => l.Contains("Key[DUP] is already exists"));
			Assert.Equal(new[] { "Save" }, first.Calls);
			Assert.Empty(second.Calls);
			Assert.Empty(other.Calls);
		}

		[Fact]
		public void F2_ResetWipesTheStoreAndSavesTheDefaults()
		{
			Engine.Reset();
			Fw.Core();
			SaveModule module = new SaveModule { Score = 5, Name = "Bo" };
			ST_GameData data = ST_GameData.GetInstance();
			data.Register("RST", module);
			data.Save();
			PlayerPrefs.SetInt("Loose", 1);
			module.Calls.Clear();
			data.Reset();
			// The module logs the old Score 5 as Reset begins, is reloaded from the wiped store,
			// logs the reloaded -1 as Reset ends and is then saved, so -1 is what PlayerPrefs
			// holds afterwards.
			Assert.Equal(new[] { "ResetBegin 5", "Load", "ResetEnd -1", "Save" }, module.Calls);
			Assert.Equal(-1, PlayerPrefs.GetInt("RST_Score", 0));
			// The unregistered Loose key is gone too, so Reset clears the whole store, not just
			// registered keys.
			Assert.Equal(0, PlayerPrefs.GetInt("Loose", 0));
		}

		[Fact]
		public void F5_LanguagePicksTextsAndResourceSuffixAndIsSaved()
		{
			Engine.Reset();
			Fw.Core();
			ST_Localize localize = ST_Localize.GetInstance();
			ST_LocalizeString hello = new ST_LocalizeString { English = "Hello", Japanese = "Konnichiwa", Korean = "Annyeong" };
			Assert.Equal("Hello", (string)hello);
			// SetLanguage takes a language name as a string as well as an ST_Language value; for
			// Korean, resource paths gain the suffix _KOR.
			localize.SetLanguage("KOREAN");
			Assert.Equal("Annyeong", (string)hello);
			Assert.Equal("Text/credits_KOR", localize.GetLocalizeResourcePath("Text/credits"));
			localize.SetLanguage(ST_Language.JAPANESE);
			Assert.Equal("Konnichiwa", hello.Get());
			ST_GameData.GetInstance().Save();
			Assert.Equal("JAPANESE", PlayerPrefs.GetString("LCZ_Language", null));
			Engine.Reset();
			Application.SetSystemLanguage(SystemLanguage.Korean);
			Fw.Core(keepData: true);
			// After the restart the language follows the system language set just before it, not
			// the JAPANESE value saved under LCZ_Language.
			Assert.Equal(ST_Language.KOREAN, ST_Localize.GetInstance().GetLanguage());
		}

		[Fact]
		public void F5_GameStringsImportedFromXmlAreFoundById()
		{
			Engine.Reset();
			Fw.Core();
			ST_GameStrings strings = null;
			Engine.Build(() =>
			{
				strings = new GameObject("Strings").AddComponent<ST_GameStrings>();
				strings.XML = Fw.Text("<ST_GameStrings><List><ST_GameString><ID>GREET</ID><English>Hello {0}</English>"
					+ "<Japanese>Konnichiwa {0}</Japanese></ST_GameString></List></ST_GameStrings>");
				strings.Import();
			});
			Assert.Equal("Hello Bob", strings.GetString("GREET", "Bob"));
			ST_Localize.GetInstance().SetLanguage(ST_Language.JAPANESE);
			Assert.Equal("Konnichiwa Bob", strings.GetString("GREET", "Bob"));
			// An unknown ID gives null rather than throwing.
			Assert.Null(strings.GetString("BYE", "Bob"));
		}

		[Fact]
		public void F20_DebugLevelsPrintThroughTheEngineLog()
		{
			Engine.Reset();
			List<string> log = new List<string>();
			Engine.Log = log.Add;
			ST_Debug.LogDebug("debug {0}", 1);
			ST_Debug.LogWarning("warn");
			ST_Debug.LogError((object)42);
			ST_Debug.LogException(new InvalidOperationException("boom"));
			Engine.Log = Console.WriteLine;
			// Each of the four levels, the exception included, writes exactly one line through
			// Engine.Log, in call order, with the format argument filled in.
			Assert.Equal(4, log.Count);
			Assert.Contains("debug 1", log[0]);
			Assert.Contains("warn", log[1]);
			Assert.Contains("42", log[2]);
			Assert.Contains("boom", log[3]);
		}
	}
}
