// Tests of the framework's device jobs: F3 purchase manager, F4 sign-in and achievements, F24 JNI helpers.
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace GameTests.Framework
{
	public class DeviceTests
	{
		const string ProductA = "test_product_a";

		/// <summary>
		/// Starts the core, subscribes every purchase event to the shared list and registers the
		/// one consumable product; all three registration calls must succeed, and SetEnabled(true)
		/// comes first because a disabled manager refuses purchases.
		/// </summary>
		static ST_PurchaseManager Store(List<string> events)
		{
			Fw.Core();
			ST_PurchaseManager.RequestSucceededEvent += id => events.Add("Request " + id);
			ST_PurchaseManager.PurchaseSucceededEvent += id => events.Add("Succeeded " + id);
			ST_PurchaseManager.PurchaseCancelledEvent += id => events.Add("Cancelled " + id);
			ST_PurchaseManager.PurchaseFailedEvent += id => events.Add("Failed " + id);
			ST_PurchaseManager.PurchaseRestoredEvent += id => events.Add("Restored " + id);
			ST_PurchaseManager.RestoreTransactionSucceededEvent += () => events.Add("RestoreDone");
			ST_PurchaseManager manager = ST_PurchaseManager.GetInstance();
			manager.SetEnabled(true);
			Assert.True(manager.RegisterProductBegin() && manager.RegisterProduct_Consumable(ProductA) && manager.RegisterProductEnd());
			return manager;
		}

		[Fact]
		public void F3_PurchaseComesBackUnpaid()
		{
			Engine.Reset();
			List<string> events = new List<string>();
			ST_PurchaseManager manager = Store(events);
			Assert.True(manager.IsPurchase());
			Assert.True(manager.RequestPurchase(ProductA));
			// The request is accepted at once but only resolves on the next frame; until then the
			// manager reports a purchase in progress.
			Assert.True(manager.IsPurchasingProcess());
			Engine.Frame();
			// Without a test approval the purchase ends as Cancelled, with no Request event before
			// it.
			Assert.Equal(new[] { "Cancelled " + ProductA }, events);
			Assert.False(manager.IsPurchasingProcess());
		}

		[Fact]
		public void F3_SecondRequestWhilePurchasingIsRefused()
		{
			Engine.Reset();
			List<string> events = new List<string>();
			ST_PurchaseManager manager = Store(events);
			Assert.True(manager.RequestPurchase(ProductA));
			// While a purchase is pending, both a second purchase and a restore are refused, and
			// only the first request produces an event.
			Assert.False(manager.RequestPurchase(ProductA));
			Assert.False(manager.RestoreTransactions());
			Engine.Frame();
			Assert.Single(events);
			Assert.True(manager.RequestPurchase(ProductA));
		}

		[Fact]
		public void F3_DisabledManagerRefusesPurchases()
		{
			Engine.Reset();
			List<string> events = new List<string>();
			ST_PurchaseManager manager = Store(events);
			manager.SetEnabled(false);
			Assert.False(manager.IsPurchase());
			Assert.False(manager.RequestPurchase(ProductA));
			Engine.Frame();
			Assert.Empty(events);
		}

		[Fact]
		public void F3_TestApprovedPurchaseSucceeds()
		{
			Engine.Reset();
			List<string> events = new List<string>();
			ST_PurchaseManager manager = Store(events);
			// The approval covers one purchase: this request yields Request then Succeeded, and
			// the next one for the same product ends Cancelled.
			UnityPurchaseActivity.TestApprove(ProductA);
			Assert.True(manager.RequestPurchase(ProductA));
			Engine.Frame();
			Assert.Equal(new[] { "Request " + ProductA, "Succeeded " + ProductA }, events);
			Assert.False(manager.IsPurchasingProcess());
			Assert.True(manager.RequestPurchase(ProductA));
			Engine.Frame();
			Assert.Equal("Cancelled " + ProductA, events[2]);
		}

		[Fact]
		public void F3_RestoreFindsNothingOwned()
		{
			Engine.Reset();
			List<string> events = new List<string>();
			ST_PurchaseManager manager = Store(events);
			Assert.True(manager.RestoreTransactions());
			Assert.True(manager.IsPurchasingProcess());
			Engine.Frame();
			// With nothing owned, restore fires only its completion event and no Restored event.
			Assert.Equal(new[] { "RestoreDone" }, events);
			Assert.False(manager.IsPurchasingProcess());
		}

		/// <summary>
		/// Login may still be on after Engine.Reset, so it is dropped first and the subscriptions
		/// come afterwards, which keeps that logout out of the event list.
		/// </summary>
		static ST_GameCenter SignedOut(List<string> events)
		{
			Fw.Core();
			ST_GameCenter center = ST_GameCenter.GetInstance();
			if (center.IsLogin()) { center.Logout(); Engine.Frame(); }
			ST_GameCenter.SignInSucceededEvent += () => events.Add("SignIn");
			ST_GameCenter.SignOutEvent += () => events.Add("SignOut");
			return center;
		}

		[Fact]
		public void F4_SignInReportAchievementSignOut()
		{
			Engine.Reset();
			List<string> events = new List<string>();
			ST_GameCenter center = SignedOut(events);
			Assert.True(center.Login());
			// Login returns true right away, but the sign-in only completes on the next frame.
			Assert.False(center.IsLogin());
			Engine.Frame();
			Assert.True(center.IsLogin());
			Assert.True(center.ReportAchievement("test_achievement", 25.0));
			Assert.Equal(new KeyValuePair<string, double>("test_achievement", 25.0), UnityGameActivity.sInstance.Reported[^1]);
			Assert.True(center.ShowAchievements());
			Assert.True(center.Logout());
			Engine.Frame();
			Assert.False(center.IsLogin());
			Assert.Equal(new[] { "SignIn", "SignOut" }, events);
		}

		[Fact]
		public void F4_SignedOutRefusesAchievementsAndLoginTwiceStartsOnce()
		{
			Engine.Reset();
			List<string> events = new List<string>();
			ST_GameCenter center = SignedOut(events);
			int reported = UnityGameActivity.sInstance.Reported.Count;
			Assert.False(center.ReportAchievement("test_achievement", 50.0));
			Assert.False(center.ShowAchievements());
			// Calls refused while signed out add nothing to the report list, and Logout when
			// already signed out still returns true.
			Assert.Equal(reported, UnityGameActivity.sInstance.Reported.Count);
			Assert.True(center.Logout());
			center.Login();
			Engine.Frame();
			// A second Login after signing in returns true but raises no second SignIn event.
			Assert.True(center.Login());
			Engine.Frame();
			Assert.Equal(new[] { "SignIn" }, events);
			// Logging out at the end leaves the shared sign-in state off for the tests that
			// follow.
			center.Logout();
			Engine.Frame();
		}

		[Fact]
		public void F24_SignaturesAreJniDescriptors()
		{
			Engine.Reset();
			// Function takes the return type first and the parameter types after it, and writes
			// them in JNI form as (params)return, so VOID, STRING, DOUBLE becomes
			// (Ljava/lang/String;D)V.
			Assert.Equal("(Ljava/lang/String;D)V", ST_JNISignature.Function(ST_JNISignature.VOID, ST_JNISignature.STRING, ST_JNISignature.DOUBLE));
			Assert.Equal("()Z", ST_JNISignature.Function(ST_JNISignature.BOOL));
			// Class wraps a slash-separated name as L...; and Array prefixes [, while
			// CombinePackage joins package and class with a slash.
			Assert.Equal("La/B;", ST_JNISignature.Class("a/B"));
			Assert.Equal("[I", ST_JNISignature.Array(ST_JNISignature.INT));
			Assert.Equal("a/B", ST_JNIUtility.CombinePackage("a", "B"));
		}

		[Fact]
		public void F24_MakeParamsMapsEachTypeToItsField()
		{
			Engine.Reset();
			// One value of each supported type, in the order of the jvalue fields z, b, c, s, i,
			// j, f, d and l; the string becomes a non-zero object reference in l, while the IntPtr
			// passes through unchanged.
			jvalue[] v = ST_JNIUtility.MakeParams(true, (byte)1, 'c', (short)2, 3, 4L, 5f, 6.0, "s", (IntPtr)7);
			Assert.True(v[0].z);
			Assert.Equal((byte)1, v[1].b);
			Assert.Equal('c', v[2].c);
			Assert.Equal((short)2, v[3].s);
			Assert.Equal(3, v[4].i);
			Assert.Equal(4L, v[5].j);
			Assert.Equal(5f, v[6].f);
			Assert.Equal(6.0, v[7].d);
			Assert.NotEqual(IntPtr.Zero, v[8].l);
			Assert.Equal((IntPtr)7, v[9].l);
			Assert.Single(ST_JNIUtility.NO_PARAMS);
			// A null argument throws NullReferenceException, and a type outside the list, such as
			// uint, throws InvalidCastException.
			Assert.Throws<NullReferenceException>(() => ST_JNIUtility.MakeParams("a", null));
			Assert.Throws<InvalidCastException>(() => ST_JNIUtility.MakeParams(1u));
		}
	}
}
