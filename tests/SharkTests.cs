/*
 * Shark level tests: each gets a fresh Level1 through the constructor. Input is driven by Host.Run
 * axis commands or directly through CrossPlatformInputManager, and positions and facings are
 * compared within tolerances.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

public class SharkTests : GameTest
{
	readonly Transform shark;
	readonly Animator anim;

	/// <summary>
	/// xUnit builds an instance per test and the base constructor runs first, so prefs are cleared
	/// before the level loads.
	/// </summary>
	public SharkTests()
	{
		PlayerPrefs.SetInt("LevelCondition", 1);
		Load("Level1");
		shark = Get("Shark").transform;
		anim = shark.GetComponent<Animator>();
	}

	static void AssertNear(Vector3 expected, Vector3 actual, float within)
	{
		Assert.InRange((expected - actual).magnitude, 0, within);
	}

	[Fact]
	public void ForwardAfterATurnSwimsAlongTheNewFacing()
	{
		// A 1.8-second turn followed by 1 second forward should end near x 2 at the start height
		// of 4.34.
		Host.Run("axis Horizontal 1");
		Host.Wait(1.8f);
		Host.Run("axis Horizontal 0");
		Host.Run("axis Vertical 1");
		Host.Wait(1);
		AssertNear(new Vector3(2, 4.34f, 0), shark.position, 0.1f);
		Assert.True(anim.GetBool("Swim"));
		Assert.True(Active("Bubbles"));
	}

	[Fact]
	public void OutsideBoundaryForwardDoesNothingButTurningWorks()
	{
		// At x 60 the shark is out of bounds: forward input is ignored, but turning still swings
		// its facing to about 0.7–0.8 in x.
		shark.position = new Vector3(60, 4.340123f, 0);
		Host.Wait(0.1f);
		CrossPlatformInputManager.SetAxis("Vertical", 1);
		CrossPlatformInputManager.SetAxis("Horizontal", 1);
		Host.Wait(1);
		AssertNear(new Vector3(60, 4.34f, 0), shark.position, 0.01f);
		Assert.False(anim.GetBool("Swim"));
		Assert.InRange((shark.rotation * Vector3.forward).x, 0.7f, 0.8f);
	}

	[Fact]
	public void LeavingBoundaryPutsTheSharkBackWhereItLeftExitBoundary()
	{
		var parent = new GameObject("Moved parent").transform;
		parent.position = new Vector3(0, 0, 10);
		// A parent offset by 10 in z makes local and world positions differ for the return check.
		shark.SetParent(parent);
		shark.position = new Vector3(0, 4.340123f, 44);
		CrossPlatformInputManager.SetAxis("Vertical", 1);
		Host.Wait(0.1f);
		WaitUntil(() => !anim.GetBool("Swim"), 5);
		CrossPlatformInputManager.SetAxis("Vertical", 0);
		var outside = shark.position;
		Assert.InRange(outside.z, 50.5f, 51);
		Host.Wait(2.8f);
		Assert.Equal(outside, shark.position);
		Host.Wait(0.3f);
		// The shark is back near z 45.5 after about 3.1 seconds, having stayed put for the first
		// 2.8.
		Assert.InRange(shark.position.z, 45.5f, 45.6f);
	}

	[Fact]
	public void EachDiveTapEasesDepthAndSwapsTheButtonSprite()
	{
		var image = Get("UnderWater").GetComponent<Image>();
		Host.Click("UnderWater");
		// The first tap gives the under-water sprite at width 96 and sinks the shark to about
		// 4.15–4.2. The second tap gives the attack sprite at width 128 and brings it back near
		// 4.34.
		Assert.Equal(("under water", 96f), (image.overrideSprite.name, image.width));
		Host.Wait(2);
		Assert.InRange(shark.position.y, 4.15f, 4.2f);
		Host.Click("UnderWater");
		Assert.Equal(("attack", 128f), (image.overrideSprite.name, image.width));
		Host.Wait(2);
		Assert.InRange(shark.position.y, 4.3f, 4.341f);
	}

	[Fact]
	public void AttackBitesAtSpeed1()
	{
		Host.Click("Attack");
		Assert.True(anim.GetCurrentAnimatorStateInfo(0).IsName("Attack Biteing"));
		Host.Wait(0.5f);
		Assert.InRange(Math.Abs(shark.position.z), 0.52f * SharkAnimation.biteSpeed - 0.1f, 0.52f * SharkAnimation.biteSpeed + 0.1f);
	}

	[Fact]
	public void FishSwitchesOffEachWaypointAndGetsThemAllBackAfterTheLast()
	{
		var points = Engine.objects.Where(o => o.tag == "Fishes WayPoints").ToList();
		// Reaching the last waypoint re-enables the first one at once and the rest within 2.1
		// seconds.
		WaitUntil(() => !points[0].activeSelf, 10);
		WaitUntil(() => !points[1].activeSelf, 10);
		Assert.True(points[2].activeSelf);
		WaitUntil(() => !points[2].activeSelf, 10);
		Assert.True(points[0].activeSelf);
		Assert.False(points[1].activeSelf);
		Host.Wait(2.1f);
		Assert.All(points, p => Assert.True(p.activeSelf));
	}

	[Fact]
	public void SignFacesTheCameraAtStartAndEverySixSeconds()
	{
		var sign = Get("Sign").transform;
		var toCamera = Get("Camera1").transform.position - sign.position;
		// This is the unit vector toward Camera1. The sign keeps its reset facing at 5.5 seconds
		// and faces the camera again by 6.1 seconds.
		var facingCamera = toCamera * (1 / toCamera.magnitude);
		AssertNear(facingCamera, sign.rotation * Vector3.forward, 0.001f);
		sign.rotation = Quaternion.identity;
		Host.Wait(5.5f);
		Assert.Equal(Vector3.forward, sign.rotation * Vector3.forward);
		Host.Wait(0.6f);
		AssertNear(facingCamera, sign.rotation * Vector3.forward, 0.001f);
	}
}
