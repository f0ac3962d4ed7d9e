// Framework jobs F8 state machines and F9 scene state machine.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace GameTests.Framework
{
	public class StateOwner
	{
		public readonly List<string> Log = new List<string>();
	}

	public class LogState : ST_FSMState<int, StateOwner>
	{
		readonly string mName;
		public LogState(string name) { mName = name; }
		public override void Enter() { GetThis().Log.Add(mName + ".Enter"); }
		public override void Update() { GetThis().Log.Add(mName + ".Update"); }
		public override void Exit() { GetThis().Log.Add(mName + ".Exit"); }
	}

	/// <summary>
	/// Logs with the runtime type name, so SoStateB, which inherits these hooks, logs as SoStateB.
	/// </summary>
	public class SoStateA : ST_SOFSM<int, StateOwner>.State
	{
		public override void Enter() { GetThis().Log.Add(GetType().Name + ".Enter"); }
		public override void Exit() { GetThis().Log.Add(GetType().Name + ".Exit"); }
	}

	public class SoStateB : SoStateA { }

	public class LogScene : ST_Scene
	{
		public static readonly List<string> Log = new List<string>();
		/// <summary>
		/// Logs under the scene ID given by AddScene, and passes every interrupt on to ST_Scene
		/// after logging its number.
		/// </summary>
		protected override IEnumerator SceneInitialize() { Log.Add(GetID() + ".Init"); yield return null; }
		protected override IEnumerator SceneTerminate() { Log.Add(GetID() + ".Term"); yield return null; }
		public override int Interrupt(int iParameter) { Log.Add(GetID() + "." + iParameter); return base.Interrupt(iParameter); }
	}

	public class OtherScene : LogScene { }

	public class StateTests
	{
		/// <summary>
		/// Builds a machine for the owner with LogState A under ID 1 and B under ID 2; the current
		/// state reads 0 until the first change is applied.
		/// </summary>
		static ST_FSM<int, StateOwner> Machine(StateOwner owner)
		{
			ST_FSM<int, StateOwner> fsm = new ST_FSM<int, StateOwner>().Initialize(owner);
			fsm.AddState(1, new LogState("A"));
			fsm.AddState(2, new LogState("B"));
			return fsm;
		}

		[Fact]
		public void F8_StateChangeTakesEffectAtTheNextUpdate()
		{
			Engine.Reset();
			StateOwner owner = new StateOwner();
			ST_FSM<int, StateOwner> fsm = Machine(owner);
			Assert.True(fsm.ChangeState(1, false));
			// ChangeState only queues the change: the current state stays 0 until Update, which
			// exits any old state, enters the new one and runs its Update, giving the log order
			// A.Enter, A.Update, A.Exit, B.Enter, B.Update.
			Assert.Equal(0, fsm.GetCurrentState());
			fsm.Update();
			Assert.True(fsm.ChangeState(2, false));
			Assert.Equal(1, fsm.GetCurrentState());
			fsm.Update();
			Assert.Equal(2, fsm.GetCurrentState());
			Assert.Equal(1, fsm.GetPreviousState());
			Assert.Equal(new[] { "A.Enter", "A.Update", "A.Exit", "B.Enter", "B.Update" }, owner.Log);
		}

		[Fact]
		public void F8_ChangeToTheCurrentStateIsRefusedUnlessForced()
		{
			Engine.Reset();
			StateOwner owner = new StateOwner();
			ST_FSM<int, StateOwner> fsm = Machine(owner);
			fsm.ChangeState(1, false);
			fsm.Update();
			owner.Log.Clear();
			// Changing to the current state is refused and the next Update just updates A; with
			// force set, A exits and enters again before updating.
			Assert.False(fsm.ChangeState(1, false));
			fsm.Update();
			Assert.True(fsm.ChangeState(1, true));
			fsm.Update();
			Assert.Equal(new[] { "A.Update", "A.Exit", "A.Enter", "A.Update" }, owner.Log);
		}

		[Fact]
		public void F8_ScriptableFsmSwapOfTheCurrentStateReentersTheNewOne()
		{
			Engine.Reset();
			StateOwner owner = new StateOwner();
			ST_SOFSM<int, StateOwner> fsm = ScriptableObject.CreateInstance<ST_SOFSM<int, StateOwner>>().Initialize(owner);
			fsm.AddState<SoStateA>(1);
			fsm.ChangeState(1, false);
			fsm.Update();
			fsm.SwapState<SoStateB>(1);
			// SwapState on the current state waits for the next Update, which exits the old
			// SoStateA and enters the SoStateB put under the same ID.
			Assert.Equal(new[] { "SoStateA.Enter" }, owner.Log);
			fsm.Update();
			Assert.IsType<SoStateB>(fsm.GetState(1));
			Assert.Equal(new[] { "SoStateA.Enter", "SoStateA.Exit", "SoStateB.Enter" }, owner.Log);
		}

		[Fact]
		public void F9_SceneManagerEntersScenesAndTearsTheOldOneDownOnChange()
		{
			Engine.Reset();
			// LogScene.Log is static, so it is cleared by hand.
			LogScene.Log.Clear();
			ST_SceneManager manager = new GameObject("Scenes").AddComponent<ST_SceneManager>();
			GameObject title = ST_Unity.CreateGameObject("Title", manager.transform);
			manager.GetFSM().AddScene<LogScene>("Title", title.transform);
			manager.GetFSM().AddScene<LogScene>("Play", ST_Unity.CreateGameObject("Play", manager.transform).transform);
			manager.ChangeScene("Title");
			Engine.Run(0.2f);
			Assert.Equal("Title", manager.GetFSM().GetCurrentScene());
			// Entering a scene logs Init and then interrupts 4, 5 and 6; leaving one logs
			// interrupts 1, 2 and 3 and then Term, and only after that does the next scene's Init
			// start.
			Assert.Equal(new[] { "Title.Init", "Title.4", "Title.5", "Title.6" }, LogScene.Log);
			LogScene.Log.Clear();
			manager.ChangeScene("Play");
			Engine.Run(0.3f);
			Assert.Equal("Play", manager.GetFSM().GetCurrentScene());
			// The old scene's GameObject is destroyed on the change.
			Assert.True(title == null);
			Assert.Equal(new[] { "Title.1", "Title.2", "Title.3", "Title.Term", "Play.Init", "Play.4", "Play.5", "Play.6" }, LogScene.Log);

			LogScene old = (LogScene)manager.GetFSM().GetScene("Play");
			// SwapScene replaces the scene component under the same ID and destroys the old one.
			manager.GetFSM().SwapScene<OtherScene>("Play", old.transform);
			Engine.Run(0.2f);
			Assert.IsType<OtherScene>(manager.GetFSM().GetScene("Play"));
			Assert.True(old == null);
		}
	}
}
