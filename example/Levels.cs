// The three levels, built in code as their scenes would hold them: every serialized field is set as
// the inspector would, windows start inactive, prefabs wait under an inactive holder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using QuestionType = Helper.QuestionType;

/// <summary>
/// Builds each level's objects in code: Splash and Menu set up a few GUI objects, while MainScene
/// creates the city's sectors, questions, managers, UI windows, traffic and waypoint routes, and
/// links them together. Private helpers make named GameObjects under parents, add labels and
/// buttons, and fill serialized fields by reflection through Set, New and Field, which look the
/// field up by name on the type and its base types, private ones included. Order matters: prefabs
/// and questions exist before the objects that refer to them, and the windows and prefab holder are
/// deactivated only after every reference into them is set.
/// </summary>
public static class Levels
{
	public static void Splash()
	{
		// With no parent the object stays a root of the level.
		GameObject splash = Add("Splash", null);
		// A blank placeholder for the logo.
		splash.AddComponent<GUITexture>().pixelInset = new Rect(-128f, -64f, 256f, 128f);
		splash.AddComponent<GUITextureScalar>().ScaleMode = GUITextureScalar.scaleModes.Height;
		splash.AddComponent<SplashManager>();
	}

	public static void Menu()
	{
		GameObject root = Add("MainMenu", null);
		GUIMainMenu menu = root.AddComponent<GUIMainMenu>();
		menu.Menu = Add("Menu", root);
		// Click sends the button's name, here StartGame, to the first object from the button
		// upward whose behaviours have that method; the ButtonController sits on the button
		// itself, so it is checked before GUIMainMenu on the root.
		Button("StartGame", menu.Menu, "Start game").gameObject.AddComponent<ButtonController>();
		Button("ShowCredits", menu.Menu, "Credits").gameObject.AddComponent<ButtonController>();
		Button("QuitGame", menu.Menu, "Quit").gameObject.AddComponent<ButtonController>();
		menu.CreditsWindow = Add("CreditsWindow", root);
		Label("Credits", menu.CreditsWindow, "Design, code and art: the city's team");
		// This button has no behaviour of its own, so HideCredits goes to the first holder of that
		// method among CreditsWindow and the MainMenu root.
		Button("HideCredits", menu.CreditsWindow, "Back");
		// Deactivated after its children exist; an inactive parent makes them inactive in the
		// hierarchy, so Click, UI and Frame skip them.
		menu.CreditsWindow.SetActive(false);

		GUIText title = Add("Title", null).AddComponent<GUIText>();
		title.text = "The City";
		title.pixelOffset = new Vector2(0f, 100f);
		title.fontSize = 20;
		title.gameObject.AddComponent<GUITextScalar>();
	}

	public static void MainScene()
	{
		GameObject prefabs = Add("Prefabs", null);
		// Three building templates, "Building L0" to "Building L2", indexed by a sector's level.
		GameObject[] buildings = Enumerable.Range(0, 3).Select(i => Add("Building L" + i, prefabs)).ToArray();

		Add("GameEvents", null).AddComponent<GameEvents>();

		GameObject map = Add("Map", null);
		// Each sector takes its x position, its starting level and the question ID it listens to;
		// all three listen to question 1.
		Sector(map, "Harbour", -40f, buildings, 1, 1, QuestionType.Positive, QuestionType.Negative, QuestionType.VeryNegative);
		Sector(map, "Old Town", 0f, buildings, 2, 1, QuestionType.Positive, QuestionType.Negative, QuestionType.VeryNegative);
		Sector(map, "Slums", 40f, buildings, 0, 1, QuestionType.Negative, QuestionType.Positive, QuestionType.Positive);

		GameObject questions = Add("Questions", null);
		QuestionScript market = Question(questions, 1, "Traders ask for a new market square.",
			"Build it", QuestionType.Positive, "Maybe next year", QuestionType.Neutral, "Tax the traders", QuestionType.Negative);
		QuestionScript guards = Question(questions, 5, "The market draws thieves. Who guards it?",
			"Hire a watch", QuestionType.Positive, "The traders", QuestionType.Neutral, "Nobody", QuestionType.Negative);
		// Question 5 is not put in any of the lists below; only market's NextQuestion refers to
		// it.
		market.NextQuestion.Add(guards);
		QuestionScript fever = Question(questions, 2, "A fever spreads in the harbour.",
			"Open a hospital", QuestionType.Positive, "Close the harbour", QuestionType.Neutral, "Ignore it", QuestionType.VeryNegative);
		QuestionScript bridge = Question(questions, 3, "The old bridge cracks.",
			"Rebuild it", QuestionType.Positive, "Patch it", QuestionType.Neutral, "Close it", QuestionType.Negative);
		QuestionScript guilds = Question(questions, 4, "The guilds demand lower taxes.",
			"Lower them", QuestionType.Positive, "Hear them out", QuestionType.Neutral, "Raise them", QuestionType.Negative);
		QuestionScript comet = Question(questions, 6, "A comet is seen above the city.",
			"Hold a festival", QuestionType.Positive, "Carry on", QuestionType.Neutral, "Burn the astronomers", QuestionType.VeryNegative);

		QuestionManager questionManager = Add("QuestionManager", null).AddComponent<QuestionManager>();
		// New creates the field's own list type and assigns it, so the items are added to the very
		// list the manager holds.
		IList lists = (IList)New(questionManager, "QuestionLists");
		// Four lists: the first holds market, the second fever and bridge, the third guilds and
		// the fourth comet.
		foreach (QuestionScript[] list in new[] { new[] { market }, new[] { fever, bridge }, new[] { guilds }, new[] { comet } })
		{
			// The item type is the list's generic argument; an instance is made with Activator,
			// which needs a parameterless constructor, and its Questions field is filled.
			lists.Add(Set(Activator.CreateInstance(lists.GetType().GetGenericArguments()[0]), "Questions", list.ToList()));
		}

		// With four answers of +4, +1, -2 or -5, all three results can be reached.
		GameManager gameManager = Add("GameManager", null).AddComponent<GameManager>();
		Set(gameManager, "Map", map);
		Set(gameManager, "NeutralMark", 4);
		Set(gameManager, "ProsperityMark", 10);

		GameObject ui = Add("UI Root", null);
		GUIBaseWindow welcome = Add("WelcomeWindow", ui).AddComponent<GUIBaseWindow>();
		Label("Welcome", welcome.gameObject, "Welcome, governor. Each day brings one question, and your answers shape the city.");
		Button("StartGame", welcome.gameObject, "Start");

		GUIQuestionWindow questionWindow = Add("QuestionWindow", ui).AddComponent<GUIQuestionWindow>();
		// Labels start with empty text, to be filled when a question is shown.
		Set(questionWindow, "questionLabel", Label("Question", questionWindow.gameObject, ""));
		// Answer1 to Answer3; Button returns the UILabel, so the field receives an array of
		// labels.
		Set(questionWindow, "answerLabels", new[] { 1, 2, 3 }.Select(i => Button("Answer" + i, questionWindow.gameObject, "")).ToArray());
		Set(questionWindow, "timerLabel", Label("Timer", questionWindow.gameObject, ""));

		GUISummaryWindow summaryWindow = Add("SummaryWindow", ui).AddComponent<GUISummaryWindow>();
		summaryWindow.ProsperityTitle = "The city prospers";
		summaryWindow.NeutralTitle = "The city endures";
		summaryWindow.TerrorTitle = "The city lives in terror";
		Set(summaryWindow, "titleLabel", Label("Title", summaryWindow.gameObject, ""));
		// The sprite starts with no spriteName.
		Set(summaryWindow, "medalSprite", Add("Medal", summaryWindow.gameObject).AddComponent<UISprite>());
		Button("CloseWindow", summaryWindow.gameObject, "Back to the menu");

		GUIManager guiManager = Add("GUIManager", null).AddComponent<GUIManager>();
		Set(guiManager, "welcomeWindow", welcome);
		Set(guiManager, "questionWindow", questionWindow);
		Set(guiManager, "summaryWindow", summaryWindow);
		// Deactivated only after GUIManager holds them; while inactive, Frame neither wakes nor
		// updates their behaviours.
		welcome.gameObject.SetActive(false);
		questionWindow.gameObject.SetActive(false);
		summaryWindow.gameObject.SetActive(false);

		GameObject sunRotator = Add("SunRotator", null);
		GameTimeManager timeManager = Add("GameTimeManager", null).AddComponent<GameTimeManager>();
		Set(timeManager, "SunRotator", sunRotator.transform);
		// Sun and moon sit 100 units above and below the rotator.
		Set(timeManager, "sunLight", Add("Sun", sunRotator, 0f, 100f, 0f).AddComponent<Light>());
		Set(timeManager, "moonLight", Add("Moon", sunRotator, 0f, -100f, 0f).AddComponent<Light>());
		object sunSettings = New(timeManager, "sunSettings");
		Set(sunSettings, "DawnColor", new Color(1f, 0.6f, 0.4f));
		Set(sunSettings, "NoonColor", new Color(1f, 1f, 0.9f));
		Set(sunSettings, "AfternoonColor", new Color(1f, 0.85f, 0.6f));
		Set(sunSettings, "TwilightColor", new Color(0.3f, 0.3f, 0.6f));

		SoundManager soundManager = Add("SoundManager", null).AddComponent<SoundManager>();
		soundManager.FinishAudio = soundManager.gameObject.AddComponent<AudioSource>();

		TrafficManager trafficManager = Add("TrafficManager", null).AddComponent<TrafficManager>();
		// The vehicles' parent is a separate root, outside the inactive prefab holder.
		trafficManager.VehiclesNode = Add("Vehicles", null).transform;
		// The templates are Followers under the prefab holder, each with its rarity and speed.
		trafficManager.Vehicles = new List<Follower>
		{
			Vehicle(prefabs, "Cart", Helper.Rarity.Common, 10f),
			Vehicle(prefabs, "Carriage", Helper.Rarity.Rare, 12f),
			Vehicle(prefabs, "Royal coach", Helper.Rarity.Single, 8f)
		};
		trafficManager.Planes = new List<Follower> { Vehicle(prefabs, "Airship", Helper.Rarity.Single, 20f) };

		WaypointManager waypointManager = Add("WaypointManager", null).AddComponent<WaypointManager>();
		// The road has 12 points on a radius of 60 at height 0; the air route has 4 points on a
		// radius of 80 at height 50.
		Set(waypointManager, "RoadParent", Route("Road", 12, 60f, 0f));
		Set(waypointManager, "AirrouteParent", Route("AirRoute", 4, 80f, 50f));

		GameObject rig = Add("CameraRig", null);
		Set(rig.AddComponent<CameraRotator>(), "RotationSpeed", 10f);
		// Only a named object at (0, 80, -150) under the rig; no component is added.
		Add("Camera", rig, 0f, 80f, -150f);

		// Done last, after Sector and Vehicle have used the objects under it; from here every
		// building and vehicle template is inactive in the hierarchy.
		prefabs.SetActive(false);
	}

	/// <summary>
	/// The position is set before parenting; the object starts as a root, and assigning a parent
	/// moves it into that parent's children without moving it.
	/// </summary>
	private static GameObject Add(string name, GameObject parent, float x = 0f, float y = 0f, float z = 0f)
	{
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, y, z);
		if (parent != null)
		{
			o.transform.parent = parent.transform;
		}
		return o;
	}

	private static UILabel Label(string name, GameObject parent, string text)
	{
		UILabel label = Add(name, parent).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	/// <summary>
	/// A button is named after the method that it sends; its label is on the same object.
	/// </summary>
	private static UILabel Button(string name, GameObject parent, string text)
	{
		// Label and UIButton share one object, which Click requires, and the label is returned so
		// callers can store it in UILabel fields.
		UILabel label = Label(name, parent, text);
		label.gameObject.AddComponent<UIButton>();
		return label;
	}

	/// <summary>
	/// Sets a serialized field, public or private, as the inspector does.
	/// </summary>
	private static object Set(object target, string field, object value)
	{
		// Returns the target so that a call can be nested as an argument, as the list items in
		// MainScene are.
		Field(target, field).SetValue(target, value);
		return target;
	}

	private static object New(object target, string field)
	{
		// The field's type needs a parameterless constructor; the new value is returned so its own
		// fields can be set next.
		object value = Activator.CreateInstance(Field(target, field).FieldType);
		Set(target, field, value);
		return value;
	}

	private static FieldInfo Field(object target, string field)
	{
		FieldInfo info = null;
		// Walks from the runtime type up through its base types, since a private field declared on
		// a base type is not found on the derived type; a name found on no type runs past object
		// to a null type and throws.
		for (Type type = target.GetType(); info == null; type = type.BaseType)
		{
			info = type.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		}
		return info;
	}

	/// <summary>
	/// A sector at the given building level, listening to one question; the reactions are what it
	/// does on a Positive, Negative and VeryNegative answer (Neutral leaves it).
	/// </summary>
	private static void Sector(GameObject map, string name, float x, GameObject[] buildings, int level, int questionID,
		QuestionType onPositive, QuestionType onNegative, QuestionType onVeryNegative)
	{
		GameObject sector = Add(name, map, x, 0f, 0f);
		SectorScript script = sector.AddComponent<SectorScript>();
		Set(script, "prefabsList", buildings.ToList());
		script.currentLev = level;
		// CurrentPrefab is a new empty object named after the level's template, not a clone of it;
		// Old Town at level 2 gets "Building L2" at (0, 0, 0), and a level outside 0 to 2 throws
		// on the array index.
		script.CurrentPrefab = Add(buildings[level].name, sector, x, 0f, 0f);
		Set(sector.AddComponent<SectorVisual>(), "particles", Add("Particles", sector, x, 0f, 0f).AddComponent<ParticleSystem>());
		SectorListenerScript listener = sector.AddComponent<SectorListenerScript>();
		Set(listener, "requestedQuestionID", questionID);
		// Neutral is always mapped to Neutral; only the other three reactions vary by sector.
		object reaction = New(listener, "reactionOnAnswers");
		Set(reaction, "OnPositive", onPositive);
		Set(reaction, "OnNeutral", QuestionType.Neutral);
		Set(reaction, "OnNegative", onNegative);
		Set(reaction, "OnVeryNegative", onVeryNegative);
	}

	private static QuestionScript Question(GameObject holder, int id, string text, string answer1, QuestionType type1,
		string answer2, QuestionType type2, string answer3, QuestionType type3)
	{
		QuestionScript question = Add("Question " + id, holder).AddComponent<QuestionScript>();
		question.ID = id;
		question.Question = text;
		// The three answers keep the order of the arguments.
		question.Answers = new List<AnswerScript>
		{
			new AnswerScript { Answer = answer1, QuestionType = type1 },
			new AnswerScript { Answer = answer2, QuestionType = type2 },
			new AnswerScript { Answer = answer3, QuestionType = type3 }
		};
		return question;
	}

	private static Follower Vehicle(GameObject prefabs, string name, Helper.Rarity rarity, float speed)
	{
		// Templates go under the prefab holder, which MainScene deactivates at its end.
		Follower vehicle = Add(name, prefabs).AddComponent<Follower>();
		vehicle.Rarity = rarity;
		vehicle.Speed = speed;
		return vehicle;
	}

	/// <summary>
	/// A loop of waypoints on a circle, each leading to the next.
	/// </summary>
	private static GameObject Route(string name, int count, float radius, float height)
	{
		GameObject route = Add(name, null);
		List<Waypoint> points = new List<Waypoint>();
		for (int i = 0; i < count; i++)
		{
			// With count 12 and radius 60, i = 1 gives 30 degrees and a point at x = round(51.96)
			// = 52, z = 30; the + 0f turns a rounded -0, such as 80 * cos(270 degrees), into 0.
			double angle = 2 * Math.PI * i / count;
			points.Add(Add(name + " " + i, route, (float)Math.Round(radius * Math.Cos(angle)) + 0f, height, (float)Math.Round(radius * Math.Sin(angle)) + 0f).AddComponent<Waypoint>());
		}
		for (int i = 0; i < count; i++)
		{
			// Each point leads only to the next, and (i + 1) % count closes the loop: with 4
			// points, point 3 leads to point 0.
			points[i].NeighborWaypoints = new List<Waypoint> { points[(i + 1) % count] };
		}
		return route;
	}
}
