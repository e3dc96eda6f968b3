// The engine's part: builds the scenes, runs a frame for each line of input and prints the screen.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public static class Program
{
	/// <summary>
	/// Behaviours already sent Start; each gets Start in the first frame it sits on an active
	/// object, before any Update.
	/// </summary>
	static HashSet<MonoBehaviour> started = new();
	/// <summary>
	/// Trigger pairs that overlapped at the last check, so OnTriggerEnter fires once per entry.
	/// </summary>
	static HashSet<(Collider, Collider)> touching = new();
	static GameObject lamp, door;

	public static GameObject Make(string name, float x, float y, float z, string tag = "Untagged")
	{
		var g = new GameObject(name) { tag = tag };
		g.transform.position = new Vector3(x, y, z);
		// Objects made with new GameObject but never passed here, such as Stuff and Invitation
		// below, stay out of the scene, hidden from Frame, Find and Live.
		GameObject.scene.Add(g);
		return g;
	}

	public static void Load(string scene)
	{
		GameObject.scene.Clear();
		// Main prints status only while lamp is set, so the menu scene prints none.
		lamp = null;
		if (scene == "Menu")
		{
			var menu = Make("Menu", 0, 0, 0);
			menu.AddComponent<MenuScript>().yourButton = menu.AddComponent<Button>();
			return;
		}
		// Lets LayerMask.NameToLayer("PlayerLayer") find layer 8, which the player gets below.
		LayerMask.names[8] = "PlayerLayer";
		var player = Make("FPSController", 0, 1, 0, "Player");
		player.layer = 8;
		player.AddComponent<Collider>();
		player.AddComponent<AudioSource>();
		player.AddComponent<Crouch>();
		player.AddComponent<QuitGame>();
		var cam = Make("Camera", 0, 1.8f, 0, "MainCamera");
		cam.transform.parent = player.transform;
		cam.AddComponent<Camera>();
		cam.AddComponent<UseLightSwitches>().STUFF = new GameObject("Stuff");
		var give = cam.AddComponent<GiveInvitation>();
		give.myInvitation = new GameObject("Invitation");
		give.myInvitation.AddComponent<Rigidbody>();
		give.rightHandSprite = new Texture { name = "hand" };
		give.rightHandReachSprite = new Texture { name = "reach" };
		give.throwSound = new[] { new AudioClip { name = "throw1" }, new AudioClip { name = "throw2" } };
		Make("RightArm", 0, 0, 0).AddComponent<RawImage>();
		var lightSwitch = Make("LightSwitch", 0, 1.8f, 1.5f, "LightSwitchTag");
		lightSwitch.AddComponent<Collider>();
		lamp = Make("Lamp", 0, 3, 1.5f);
		lightSwitch.AddComponent<IAmALightSwitch>().myLight = lamp.AddComponent<Light>();
		door = Make("Door", 2, 1.8f, 1.5f, "DoorTag");
		door.AddComponent<Collider>();
		door.AddComponent<Animator>();
		door.AddComponent<OpenDoorScript>().knockSound = new AudioClip { name = "knock" };
		var doorway = Make("Doorway", -2, 1, 0);
		var trigger = doorway.AddComponent<Collider>();
		trigger.isTrigger = true;
		// Against the player's default radius of 0.5, contact starts when the centres are under
		// 0.8 apart: two left steps move the player from x 0 to x -2.
		trigger.radius = 0.3f;
		doorway.AddComponent<DoorWayTrigger>();
	}

	/// <summary>
	/// A snapshot list of the components on active objects only.
	/// </summary>
	static List<T> Live<T>() => GameObject.scene.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<T>().ToList();

	/// <summary>
	/// When the behaviour has no such method, GetMethod gives null and the call is skipped.
	/// </summary>
	static void Send(MonoBehaviour b, string method, params object[] args) =>
		b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, args);

	public static void Frame(string line)
	{
		foreach (var b in Live<MonoBehaviour>())
			if (started.Add(b)) Send(b, "Start");
		// An empty line holds only the empty string, which releases every button.
		var words = line.Split(' ');
		Input.Hold(words);
		foreach (var word in words)
		{
			if (word == "click") Live<Button>().ForEach(b => b.onClick.Invoke());
			// Each left or right word moves the player and its direct children, such as the
			// camera, one unit along x.
			var step = new Vector3(word == "left" ? -1 : word == "right" ? 1 : 0, 0, 0);
			foreach (var g in GameObject.scene.Where(g => g.tag == "Player" || g.transform.parent?.tag == "Player")) g.transform.position += step;
		}
		var colliders = Live<Collider>();
		foreach (var t in colliders.Where(c => c.isTrigger))
			foreach (var c in colliders.Where(c => c != t))
			{
				var d = t.transform.position - c.transform.position;
				// Compares squared distance with the squared sum of radii; separating forgets the
				// pair so a later entry fires again, and only the trigger's own behaviours are
				// told.
				if (Vector3.Dot(d, d) >= (t.radius + c.radius) * (t.radius + c.radius)) touching.Remove((t, c));
				else if (touching.Add((t, c))) t.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(b => Send(b, "OnTriggerEnter", c));
			}
		Live<MonoBehaviour>().ForEach(b => Send(b, "Update"));
		// A requested scene loads after every Update has run, so its behaviours get Start in the
		// next frame.
		if (SceneManager.requested != null) Load(SceneManager.requested);
		SceneManager.requested = null;
	}

	static int Count(string name) => GameObject.scene.Count(g => g.name == name + "(Clone)");

	public static string Status() =>
		$"hand {GameObject.Find("RightArm").GetComponent<RawImage>().texture?.name}, camera {Camera.main.transform.position}, " +
		$"lamp {(lamp.activeSelf ? "on" : "off")}, door {(door.GetComponent<Animator>().GetBool("IsOpen") ? "open" : "shut")}, " +
		$"invitations {Count("Invitation")}, stuff {Count("Stuff")}";

	public static void Main()
	{
		Load("Menu");
		// Quitting is checked only before the next read, so the frame that quits still prints its
		// status.
		for (string line; !Application.quitting && (line = Console.ReadLine()) != null; )
		{
			Frame(line);
			if (lamp != null) Console.WriteLine(Status());
		}
	}
}
