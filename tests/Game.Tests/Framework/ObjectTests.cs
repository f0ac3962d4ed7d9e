// Framework jobs F10 pools, F11 object helpers, F16 touch input, F18 meshes, F19 fog, F22 orientation.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace GameTests.Framework
{
	/// <summary>
	/// Pooled part that counts how often the pool calls Pop and Push on it.
	/// </summary>
	public class PoolPart : MonoBehaviour, ST_IPooledResource
	{
		public int Pops, Pushes;
		public void Pop() { Pops++; }
		public void Push() { Pushes++; }
	}

	/// <summary>
	/// Records the global fog setting just before and just after its camera renders.
	/// </summary>
	public class FogProbe : MonoBehaviour
	{
		public readonly List<bool> Seen = new List<bool>();
		void OnPreRender() { Seen.Add(RenderSettings.fog); }
		void OnPostRender() { Seen.Add(RenderSettings.fog); }
	}

	public class ObjectTests
	{
		[Fact]
		public void F10_PoolHandsOutReservedObjectsAndReusesReleasedOnes()
		{
			Engine.Reset();
			GameObject bullet = Engine.NewPrefab("Bullet");
			bullet.AddComponent<ST_PooledResource>().DeactiveOnReserved = true;
			bullet.AddComponent<PoolPart>();
			Resources.Register("Pool/Bullet", bullet);
			ST_ResourcePoolManager pools = new GameObject("Pools").AddComponent<ST_ResourcePoolManager>();
			ST_ResourcePool pool = pools.RegisterResource("Shots", "Pool/Bullet");
			// Registering the same resource path again, with or without a group, returns the
			// existing pool, and the group lists it once.
			Assert.Same(pool, pools.RegisterResource("Pool/Bullet"));
			Assert.Equal(new[] { pool }, pools.GetGroup("Shots"));
			pool.Reserve(2);
			ST_PooledResource[] idle = pool.GetComponentsInChildren<ST_PooledResource>(true);
			Assert.Equal(2, idle.Length);
			Assert.All(idle, r => Assert.False(r.gameObject.activeSelf));
			PoolPart shot = pools.GetObject<PoolPart>("Pool/Bullet");
			Assert.True(shot.gameObject.activeSelf);
			// The handed-out copy has seen exactly one Push and one Pop, both before any Release.
			Assert.Equal((1, 1), (shot.Pops, shot.Pushes));
			Assert.True(shot.GetComponent<ST_PooledResource>().Release());
			Assert.False(shot.gameObject.activeSelf);
			Assert.Same(shot, pools.GetObject<PoolPart>("Pool/Bullet"));
			// The released copy is handed out again, and only one copy is left under the pool, so
			// handed-out objects leave the pool's hierarchy.
			Assert.Single(pool.GetComponentsInChildren<ST_PooledResource>(true));
		}

		[Fact]
		public void F11_ObjectLinkerCopiesItsObjectUnderItself()
		{
			Engine.Reset();
			GameObject lamp = Engine.NewPrefab("Lamp");
			new GameObject("Bulb").transform.parent = lamp.transform;
			ST_ObjectLinker linker = null;
			Engine.Build(() =>
			{
				GameObject holder = new GameObject("Holder") { tag = "Player", layer = 8 };
				linker = holder.AddComponent<ST_ObjectLinker>();
				linker.Object = lamp.transform;
				linker.RemoveClone = true;
				// COPY_RECURSIVE carries the holder's tag down to the copied child Bulb, while
				// COPY sets the layer on the copy's root only, leaving Bulb at layer 0.
				linker.TagOption = ST_ObjectLinker.Option.COPY_RECURSIVE;
				linker.LayerOption = ST_ObjectLinker.Option.COPY;
				linker.OverridePosition = true;
				linker.Position = new Vector3(0, 2, 0);
			});
			Transform copy = linker.transform.Find("Lamp");
			Assert.True(copy.localPosition == new Vector3(0, 2, 0));
			Assert.Equal("Player", copy.Find("Bulb").tag);
			Assert.Equal(8, copy.gameObject.layer);
			Assert.Equal(0, copy.Find("Bulb").gameObject.layer);
		}

		[Fact]
		public void F11_InstantiateUnderAScaledParentKeepsThePrefabScale()
		{
			Engine.Reset();
			GameObject prefab = Engine.NewPrefab("Crate");
			GameObject shelf = new GameObject("Shelf");
			shelf.transform.localScale = new Vector3(2, 2, 2);
			GameObject crate = ST_Unity.Instantiate(prefab, shelf.transform, new Vector3(1, 0, 0), Quaternion.identity);
			Assert.Same(shelf.transform, crate.transform.parent);
			// The local position (1,0,0) under a parent scaled by 2 gives world x 2, and the crate
			// keeps scale one locally instead of being shrunk to cancel the parent's scale.
			Assert.True(crate.transform.localScale == Vector3.one);
			Assert.True(crate.transform.position == new Vector3(2, 0, 0));
		}

		[Fact]
		public void F11_OneShotRemovesItselfWhenItsEffectsEnd()
		{
			Engine.Reset();
			GameObject spark = new GameObject("Spark");
			spark.AddComponent<ST_OneShot>();
			GameObject effect = new GameObject("Effect");
			effect.transform.parent = spark.transform;
			effect.AddComponent<ParticleSystem>().duration = 0.5f;
			// The child particle system lasts 0.5 s: at 0.3 s the object is still there, and by
			// 0.8 s in all it has removed itself.
			Engine.Run(0.3f);
			Assert.False(spark == null);
			Engine.Run(0.5f);
			Assert.True(spark == null);

			GameObject flare = Engine.NewPrefab("Flare");
			GameObject burst = null;
			Engine.Build(() =>
			{
				burst = new GameObject("Burst");
				burst.AddComponent<ST_OneShot>();
				burst.AddComponent<ST_ObjectLinker>().Object = flare.transform;
			});
			Assert.Equal(1, burst.transform.childCount);
		}

		[Fact]
		public void F16_InputManagerFollowsATouchThroughItsPhases()
		{
			Engine.Reset();
			ST_InputManager input = new GameObject("Input").AddComponent<ST_InputManager>();
			ST_InputManager.Touch touch;
			Input.SetTouches(new Touch(3, new Vector2(10, 10), TouchPhase.Began));
			Engine.Frame();
			Assert.True(input.GetTouch(out touch));
			Assert.Equal(TouchPhase.Began, touch.Phase);
			Input.SetTouches(new Touch(3, new Vector2(15, 10), TouchPhase.Moved));
			Engine.Frame();
			Assert.True(input.GetTouchFromFingerID(out touch, 3));
			Assert.Equal(TouchPhase.Moved, touch.Phase);
			Assert.True(touch.DeltaPosition == new Vector2(5, 0));
			// Another frame with the touch unmoved at (15,10) is reported as Stationary, even
			// though the input still carries Moved.
			Engine.Frame();
			input.GetTouch(out touch);
			Assert.Equal(TouchPhase.Stationary, touch.Phase);
			Input.ClearTouches();
			// After the touch disappears it is reported once as Ended, and on the frame after that
			// it is gone.
			Engine.Frame();
			Assert.True(input.GetTouch(out touch));
			Assert.Equal(TouchPhase.Ended, touch.Phase);
			Engine.Frame();
			Assert.False(input.GetTouch(out touch));
			Assert.Equal(0, input.GetTouchCount());
		}

		[Fact]
		public void F16_FlickRotationTurnsWithTheDragAndCoastsAfterRelease()
		{
			Engine.Reset();
			new GameObject("Input").AddComponent<ST_InputManager>();
			ST_FlickRotation flick = new GameObject("Globe").AddComponent<ST_FlickRotation>();
			flick.RotationAxis = ST_FlickRotation.Axis.Y;
			Input.SetTouches(new Touch(0, new Vector2(100, 100), TouchPhase.Began));
			Engine.Frame();
			Input.SetTouches(new Touch(0, new Vector2(110, 100), TouchPhase.Moved));
			Engine.Frame();
			// A 10-pixel drag to the right turns the object -5 degrees about Y, half a degree per
			// pixel.
			Assert.True(flick.transform.rotation == Quaternion.Euler(0, -5, 0));
			Input.ClearTouches();
			Engine.Run(0.5f);
			// After release it keeps turning the same way: forward swings towards negative x while
			// up stays vertical, so only the Y axis moves.
			Assert.True(flick.transform.forward.x < -0.2f);
			Assert.True(flick.transform.up == Vector3.up);
		}

		[Fact]
		public void F18_CircleMeshIsBuiltAsAStripAtLateUpdate()
		{
			Engine.Reset();
			GameObject marker = new GameObject("Marker") { tag = "Player" };
			ST_CustomMesh circle = ST_CustomMesh.CreateCustomMesh(marker);
			circle.Circle = new ST_CustomMesh.CircleParameter { DivideCount = 4, InnerRadius = 1, OuterRadius = 2 };
			circle.Create();
			// Calling Create twice must not add a second primitive mesh or renderer, and the given
			// object's tag is kept.
			circle.Create();
			Assert.Single(circle.gameObject.GetComponents<ST_CustomPrimitiveMesh>());
			Assert.Single(circle.gameObject.GetComponents<MeshRenderer>());
			Assert.Equal("Player", circle.tag);
			Mesh mesh = circle.GetComponent<MeshFilter>().mesh;
			Assert.Empty(mesh.vertices);
			Engine.Frame();
			// With DivideCount 4, the 10 vertices are two rings of 4 + 1 points, and the 24
			// indices are 4 segments of two triangles of three indices; the first triangles 0,1,2
			// / 2,1,3 / 2,3,4 show the strip order.
			Assert.Equal(10, mesh.vertices.Length);
			Assert.True(mesh.vertices[3] == new Vector3(2, 0, 0));
			Assert.Equal(24, mesh.triangles.Length);
			Assert.Equal(new[] { 0, 1, 2, 2, 1, 3, 2, 3, 4 }, mesh.triangles.Take(9));
		}

		[Fact]
		public void F19_FogIsSetOnlyWhileItsCameraRenders()
		{
			Engine.Reset();
			RenderSettings.fog = true;
			GameObject view = new GameObject("Camera");
			view.AddComponent<Camera>();
			view.AddComponent<ST_FogLayer>().IsFog = false;
			FogProbe probe = view.AddComponent<FogProbe>();
			Engine.Frame();
			// The probe sees fog off before rendering and back on after, so ST_FogLayer sets its
			// value only for its own camera's render and restores the global one.
			Assert.Equal(new[] { false, true }, probe.Seen);
			Assert.True(RenderSettings.fog);
		}

		[Fact]
		public void F22_OrientationTurnsItsAutorotationPairsOn()
		{
			Engine.Reset();
			ST_Screen.SetOrientation(ST_Screen.Orientation.LANDSCAPE);
			// LANDSCAPE enables both landscape autorotations, disables both portrait ones and
			// switches to AutoRotation.
			Assert.Equal((false, false, true, true), (Screen.autorotateToPortrait, Screen.autorotateToPortraitUpsideDown,
				Screen.autorotateToLandscapeLeft, Screen.autorotateToLandscapeRight));
			Assert.Equal(ScreenOrientation.AutoRotation, Screen.orientation);
			// A fixed orientation is set first so the DEFAULT call can be seen to leave it
			// unchanged while turning autorotation off.
			Screen.orientation = (ScreenOrientation)1;
			ST_Screen.SetOrientation(ST_Screen.Orientation.DEFAULT);
			Assert.False(Screen.autorotateToLandscapeLeft || Screen.autorotateToPortrait);
			Assert.Equal((ScreenOrientation)1, Screen.orientation);
		}
	}
}
