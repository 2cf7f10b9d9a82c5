/*
 * Exercises the game's moving and tutorial parts one component at a time. Each test builds bare
 * GameObjects through Add, wires private fields with Engine.SetField and sets input or static
 * state. It then steps whole frames with RunFrames and checks transforms, velocities, active flags
 * or controllers. Frame counts are picked to fall on either side of the frame where a behaviour is
 * expected to switch.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PartsTests : SceneTest {

	/// <summary>
	/// Objects made here have no parent, so the local position set before AddComponent is also the
	/// world position.
	/// </summary>
	private static T Add<T> (string name, Vector3 position) where T : Component {
		var go = new GameObject(name);
		go.transform.localPosition = position;
		return go.AddComponent<T>();
	}

	/// <summary>
	/// The camera sits ten units back on z, facing the z = 0 plane the parts are placed on, so
	/// screen points can be turned into world points there.
	/// </summary>
	private static Camera Camera () {
		return Add<Camera>("Camera", new Vector3(0f, 0f, -10f));
	}

	/// <summary>
	/// Heading in the xy plane, in degrees counterclockwise from +x, from -180 to 180; z is
	/// ignored. Example: (0, 2, 5) gives 90.
	/// </summary>
	private static float Angle (Vector3 v) {
		return Mathf.Atan2(v.y, v.x) * Mathf.Rad2Deg;
	}

	[Fact]
	public void MissileTurnsTowardThePointerByRotSpeedAFrame () {
		var missile = Add<Missile>("Missile", Vector3.zero);
		var body = missile.gameObject.AddComponent<Rigidbody>();
		// With gravity off, any change in velocity comes from the missile itself.
		body.useGravity = false;
		Camera cam = Camera();
		Engine.SetField(missile, "cam", cam);
		Input.mousePosition = new Vector3(960f, 1080f, 0f);
		RunFrames(1);
		// One frame in, the heading must be 3 degrees and the xy speed 0.8 times
		// LineManager.Speed, both to three decimals.
		Assert.Equal(3f, Angle(body.velocity), 3);
		Assert.Equal(LineManager.Speed * 0.8f, System.MathF.Sqrt(body.velocity.x * body.velocity.x + body.velocity.y * body.velocity.y), 3);
		RunFrames(40);
		// After forty more frames the heading must be within 3 degrees of the bearing from the
		// missile to the pointer's world point; the difference is taken without wrapping at ±180.
		float toPointer = Angle(cam.ScreenToWorldPoint(Input.mousePosition) - missile.transform.position);
		Assert.InRange(Angle(body.velocity) - toPointer, -3f, 3f);
	}

	[Fact]
	public void MissileRotateFacesThePointer () {
		var rotate = Add<MissileRotate>("MissileRotate", new Vector3(1f, 0f, 0f));
		Engine.SetField(rotate, "cam", Camera());
		Input.mousePosition = new Vector3(1920f, 540f, 0f);
		RunFrames(1);
		// eulerAngles reports z from 0 to 360, so a turn of -90 degrees reads as 270.
		Assert.Equal(270f, rotate.transform.eulerAngles.z, 1);
	}

	[Fact]
	public void WheelLatchesRisesThenDropsAndSpins () {
		var parent = new GameObject("Parent");
		parent.transform.localPosition = new Vector3(0f, 300f, 0f);
		var wheel = Add<Wheel>("Wheel", Vector3.zero);
		var spin = wheel.gameObject.AddComponent<Rotate>();
		spin.enabled = false;
		var anim = wheel.gameObject.AddComponent<Animator>();
		Engine.SetField(wheel, "parentObject", parent);
		Engine.SetField(wheel, "rotate", spin);
		Engine.SetField(wheel, "anim", anim);
		// The parent holds still for five frames and the wheel must not move; dipping the parent
		// to 250 and restoring it on the next frame is what sets the wheel off.
		RunFrames(5);
		Assert.Equal(0f, wheel.transform.localPosition.y);
		parent.transform.localPosition = new Vector3(0f, 250f, 0f);
		RunFrames(1);
		parent.transform.localPosition = new Vector3(0f, 300f, 0f);
		RunFrames(1);
		Assert.Equal(2f * LineManager.Speed, wheel.transform.localPosition.y);
		Assert.False(anim.enabled || spin.enabled);
		RunFrames(45);
		float y = wheel.transform.localPosition.y;
		RunFrames(1);
		// Once the rise is over, each frame lowers the wheel by 1.5 times LineManager.Speed, with
		// the spin turned back on.
		Assert.Equal(y - LineManager.Speed * 1.5f, wheel.transform.localPosition.y, 3);
		Assert.True(spin.enabled);
		Assert.NotEqual(0f, wheel.transform.eulerAngles.z);
	}

	[Fact]
	public void BaloonTextSetShowsTheText () {
		var baloon = Add<Baloon>("Baloon", Vector3.zero);
		baloon.gameObject.SetActive(false);
		var text = Add<Text>("Text", Vector3.zero);
		Engine.SetField(baloon, "tutorialText", text);
		baloon.TextSet("Tap to jump");
		Assert.Equal("Tap to jump", text.text);
		Assert.True(baloon.gameObject.activeSelf);
	}

	[Fact]
	public void AnimationChangeSwitchesToTheSecondControllerAtTheEnd () {
		var change = Add<AnimationChange>("Tutorial", Vector3.zero);
		var first = Add<Animator>("First", Vector3.zero);
		var second = Add<Animator>("Second", Vector3.zero);
		var firstController = new RuntimeAnimatorController();
		first.runtimeAnimatorController = firstController;
		second.runtimeAnimatorController = new RuntimeAnimatorController();
		Engine.SetField(change, "firstTutaAnim", first);
		Engine.SetField(change, "secondTutaAnim", second);
		RunFrames(55);
		Assert.Same(firstController, first.runtimeAnimatorController);
		RunFrames(10);
		Assert.Same(second.runtimeAnimatorController, first.runtimeAnimatorController);
	}

	[Fact]
	public void AnimationObjectChangeSwapsAfterChangeTimePlays () {
		var change = Add<AnimationObjectChange>("Tutorial", Vector3.zero);
		var anim = change.gameObject.AddComponent<Animator>();
		anim.runtimeAnimatorController = new RuntimeAnimatorController { length = 0.5f };
		var first = new GameObject("First");
		var second = new GameObject("Second");
		second.SetActive(false);
		Engine.SetField(change, "firstAnim", anim);
		Engine.SetField(change, "firstObject", first);
		Engine.SetField(change, "secondObject", second);
		RunFrames(25);
		Assert.True(first.activeSelf && !second.activeSelf);
		RunFrames(10);
		Assert.True(!first.activeSelf && second.activeSelf);
	}

	[Fact]
	public void ScaleVectorChangeFacesLeftOrRight () {
		var changes = Enumerable.Range(0, 40).Select(i => Add<ScaleVectorChange>("Enemy", Vector3.zero)).ToList();
		RunFrames(1);
		Assert.Equal(new[] { -1f, 1f }, changes.Select(c => c.transform.localScale.x).Distinct().OrderBy(x => x));
	}

	[Fact]
	public void WallGeneratorPlacesOneWallKeepingItsX () {
		var generator = Add<WallGenerator>("WallGenerator", Vector3.zero);
		var walls = new[] { -100f, 100f }.Select(x => {
			var wall = new GameObject("Wall");
			wall.transform.localPosition = new Vector3(x, 50f, 0f);
			wall.SetActive(false);
			return wall;
		}).ToList();
		Engine.SetField(generator, "wallList", walls);
		RunFrames(1);
		// Cast<Transform> walks the generator's direct children, and Single fails unless there is
		// exactly one.
		Transform wall = generator.transform.Cast<Transform>().Single();
		Assert.True(wall.gameObject.activeSelf && !walls.Contains(wall.gameObject));
		Assert.Contains(wall.localPosition.x, new[] { -100f, 100f });
		Assert.Equal(0f, wall.localPosition.y);
	}
}
