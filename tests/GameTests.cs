/*
 * xUnit tests that drive the game scene frame by frame through Program and check its printed
 * status and console log. Console output goes to a fresh writer for each test, and the constructor
 * resets input and quitting and loads the game scene before each test. Run feeds lines as frames
 * and returns the final status, and Logged counts how often a text appears in the captured output.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The stand-in's state is static, so every test stays in this one class.
public class GameTests
{
	StringWriter log = new();

	public GameTests()
	{
		Console.SetOut(log);
		// Holding nothing twice empties both the current and the last set, so no button from an
		// earlier test reads as held, pressed or released.
		Input.Hold();
		Input.Hold();
		Application.quitting = false;
		// Any name but Menu builds the game scene.
		Program.Load("AllTogether");
	}

	string Run(params string[] lines)
	{
		foreach (var line in lines) Program.Frame(line);
		return Program.Status();
	}

	/// <summary>
	/// Splitting on the text gives one more piece than there are occurrences.
	/// </summary>
	int Logged(string text) => log.ToString().Split(text).Length - 1;

	[Fact]
	public void ClickStartsTheGame()
	{
		Console.SetIn(new StringReader("click\n"));
		Program.Main();
		Assert.Equal(1, Logged("You have clicked the button!"));
		Assert.Null(GameObject.Find("Menu"));
		Assert.Equal(1, Logged("camera (0.00, 1.80, 0.00)"));
	}

	[Fact]
	public void EscapeQuitsAtOnce()
	{
		Console.SetIn(new StringReader("click\nescape\nFire1\n\n"));
		Program.Main();
		Assert.True(Application.quitting);
		// Two statuses are printed, one for the click frame, which loads the game scene, and one
		// for the escape frame; the Fire1 line is never read.
		Assert.Equal(2, Logged("camera"));
	}

	[Fact]
	public void ThrowsAnInvitationOnRelease()
	{
		Assert.StartsWith("hand reach", Run("Fire1"));
		Assert.StartsWith("hand hand", Run(""));
		var invitation = GameObject.Find("Invitation(Clone)");
		Assert.Equal("(0.00, 1.60, 0.50)", invitation.transform.position.ToString());
		Assert.Equal("(0.00, 0.00, 200.00)", invitation.GetComponent<Rigidbody>().force.ToString());
		Assert.Matches("FPSController plays throw[12]", log.ToString());
	}

	[Fact]
	public void CrouchLowersTheCamera()
	{
		Assert.Contains("camera (0.00, 0.50, 0.00)", Run("Crouch"));
		Assert.Contains("camera (0.00, 1.80, 0.00)", Run(""));
	}

	[Fact]
	public void Fire1AtTheSwitchTogglesTheLamp()
	{
		Assert.Contains("lamp off", Run(""));
		Assert.Contains("lamp on", Run("Fire1"));
		Assert.Contains("lamp off", Run("", "Fire1"));
		Assert.Contains("lamp on", Run("", "Fire1"));
		Assert.Contains("lamp on", Run("right", "Fire1", "right", "Fire1"));
	}

	[Fact]
	public void Fire2AtTheDoorKnocksItOpenAndShut()
	{
		Assert.Contains("door shut, invitations 0, stuff 0", Run("Fire2"));
		// Two right steps put the player at x 2, level with the door.
		Assert.Contains("door open, invitations 0, stuff 1", Run("right", "right", "Fire2"));
		var stuff = GameObject.Find("Stuff(Clone)").transform.position;
		Assert.InRange(stuff.x, 0, 4);
		Assert.InRange(stuff.y, 0.8f, 2.8f);
		Assert.InRange(stuff.z, 2, 3.5f);
		Assert.Contains("door open, invitations 0, stuff 2", Run("", "Fire2"));
		Assert.Equal(1, Logged("plays knock"));
		Assert.Contains("door shut, invitations 0, stuff 3", Run("", "Fire2"));
		Assert.Equal(2, Logged("plays knock"));
	}

	[Fact]
	public void TheDoorwayGreetsOnlyThePlayerOnce()
	{
		Program.Make("Box", -2, 1, 0).AddComponent<Collider>();
		Run("left");
		Assert.Equal(0, Logged("HELLO"));
		Run("left", "", "");
		Assert.Equal(1, Logged("HELLO"));
	}
}
