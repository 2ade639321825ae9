/*
 * Tests drive the whole game through the static Program and Player. Program.Start begins a run,
 * Player.Load switches level, Program.Wait lets seconds of play pass, Program.Click presses a
 * named button and reports whether it took, and Program.UI and Program.Run give a text dump of the
 * interface and console commands. Find and Private read scene objects and hidden fields by name.
 * The assertions depend on exact timings from the start of a level, so the waits add up: for
 * example, 0.1 s from StartLevel plus 4.3 s reaches a welcome window that is still hidden at 3.5
 * s.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each thing the game does, through the start's levels, driven with its wait and
/// click. The engine is static, so the tests of this one class run one at a time.
/// </summary>
public class GameTests
{
	/// <summary>
	/// Takes the first object with that name, and First throws InvalidOperationException when none
	/// has it.
	/// </summary>
	private static T Find<T>(string name)
	{
		return Player.Objects().First(o => o.name == name).GetComponent<T>();
	}

	/// <summary>
	/// Only instance fields declared non-public are found; a wrong name makes GetField return null,
	/// so GetValue then throws NullReferenceException.
	/// </summary>
	private static object Private(object target, string field)
	{
		return target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
	}

	/// <summary>
	/// The short wait matches what the tests do after a level-changing click before they check
	/// Application.loadedLevel.
	/// </summary>
	private static void StartLevel(int level)
	{
		Program.Start();
		Player.Load(level);
		Program.Wait(0.1f);
	}

	/// <summary>
	/// The welcome window's StartGame, then one day and night until the first question shows.
	/// </summary>
	private static void StartFirstQuestion()
	{
		StartLevel(2);
		// 0.1 s plus 4.3 s is 4.4 s, just past the 4.3 s at which the welcome is first seen.
		Program.Wait(4.3f);
		Assert.True(Program.Click("StartGame"));
		// After the click, the question is still absent at 7.5 s and present at 8.3 s.
		Program.Wait(8.3f);
	}

	[Theory]
	[InlineData(SplashManager.modeType.withFadeIn)]
	[InlineData(SplashManager.modeType.withoutFadeIn)]
	[InlineData(SplashManager.modeType.withoutAny)]
	public void SplashFadesByModeThenLoadsTheMenu(SplashManager.modeType mode)
	{
		Program.Start();
		// The mode is changed before any time passes.
		Find<SplashManager>("Splash").Mode = mode;
		GUITexture texture = Find<GUITexture>("Splash");
		Color own = texture.color;

		Program.Wait(0.5f);
		Assert.Equal(0, Application.loadedLevel);
		if (mode == SplashManager.modeType.withoutAny)
		{
			Assert.True(texture.color == own);
		}
		else
		{
			// Both fading modes must be partway through after half a second.
			Assert.InRange(texture.color.r, 0.01f, 0.49f);
		}

		Program.Wait(12f);
		Assert.Equal(1, Application.loadedLevel);
		// The expected end colour is black for withFadeIn, grey for withoutFadeIn, and the
		// untouched colour otherwise. The check uses the approximate == and prints the actual
		// colour if it fails.
		Color last = mode == SplashManager.modeType.withFadeIn ? Color.black : mode == SplashManager.modeType.withoutFadeIn ? Color.grey : own;
		Assert.True(texture.color == last, texture.color.ToString());
	}

	[Fact]
	public void MenuCreditsLockTheButtonsStartAndQuit()
	{
		StartLevel(1);
		string[] buttons = { "StartGame", "ShowCredits", "QuitGame" };

		Assert.True(Program.Click("ShowCredits"));
		Assert.All(buttons, b => Assert.False(Find<UIButton>(b).isEnabled));
		Assert.Contains("| Credits: label", Program.UI());
		// While credits show, Click returns false for the disabled buttons.
		Assert.False(Program.Click("StartGame"));

		Assert.True(Program.Click("HideCredits"));
		Assert.All(buttons, b => Assert.True(Find<UIButton>(b).isEnabled));
		Assert.DoesNotContain("| Credits: label", Program.UI());

		Assert.True(Program.Click("QuitGame"));
		// Quitting only sets HasQuit; the run goes on, so StartGame still loads level 2.
		Assert.True(Player.HasQuit);
		Assert.True(Program.Click("StartGame"));
		Program.Wait(0.1f);
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void SunriseThenWelcomeWhoseStartBeginsTheFirstCycle()
	{
		StartLevel(2);
		Program.Wait(3.4f);
		Assert.DoesNotContain("| Welcome", Program.UI());
		Program.Wait(0.8f);
		Assert.Contains("| Welcome: label", Program.UI());
		// The sun is at half intensity, to three decimal places, when the welcome appears.
		Assert.Equal(0.5f, Find<Light>("Sun").intensity, 3);

		Assert.True(Program.Click("StartGame"));
		Assert.DoesNotContain("| Welcome", Program.UI());
		Program.Wait(7.5f);
		Assert.DoesNotContain("| Question", Program.UI());
		Program.Wait(0.8f);
		string ui = Program.UI();
		Assert.Contains("| Question: label \"Traders ask for a new market square.\"", ui);
		Assert.Contains("| Answer1: label \"Build it\", button enabled", ui);
		Assert.Contains("| Answer2: label \"Maybe next year\", button enabled", ui);
		Assert.Contains("| Answer3: label \"Tax the traders\", button enabled", ui);
		// The escaped newline means the timer label holds two lines and begins counting from 5.
		Assert.Contains("| Timer: label \"Time left\\n5\"", ui);
	}

	[Fact]
	public void AnswersAreScoredForceTheFollowUpOnceAndTheCountdownAnswersTheDefault()
	{
		StartFirstQuestion();
		GameManager game = Find<GameManager>("GameManager");

		Assert.True(Program.Click("Answer1"));
		// Answer1 moves the private playerProgress to 4.
		Assert.Equal(4, Private(game, "playerProgress"));
		Assert.DoesNotContain("| Question", Program.UI());
		Program.Wait(8.3f);
		Assert.Contains("The market draws thieves. Who guards it?", Program.UI());

		// The question appeared at 8.3 s. At 5.5 s more the timer reads 0 and the score is
		// unchanged, and at 6 s the countdown answers by itself, moving progress to 5.
		Program.Wait(5.5f);
		Assert.Contains("| Timer: label \"Time left\\n0\"", Program.UI());
		Assert.Equal(4, Private(game, "playerProgress"));
		Program.Wait(0.5f);
		Assert.Equal(5, Private(game, "playerProgress"));
		Assert.DoesNotContain("| Question", Program.UI());

		Program.Wait(8.3f);
		// The forced follow-up is asked only once, so another question comes next.
		Assert.Contains("| Question: label \"The guilds demand lower taxes.\"", Program.UI());
	}

	[Fact]
	public void ListeningSectorsChangeLevelUnlessAtAnEnd()
	{
		StartFirstQuestion();
		SectorScript harbour = Find<SectorScript>("Harbour");
		SectorScript oldTown = Find<SectorScript>("Old Town");
		SectorScript slums = Find<SectorScript>("Slums");
		GameObject oldBuilding = harbour.CurrentPrefab;
		ParticleSystem particles = harbour.gameObject.GetComponentsInChildren<ParticleSystem>()[0];

		Assert.True(Program.Click("Answer1"));
		Program.Wait(1f);
		Assert.True(particles.isPlaying);
		// One second after the answer, the old building is sinking while the particles play.
		Assert.InRange(oldBuilding.transform.position.y, -60f, -40f);

		Program.Wait(3.5f);
		// This relies on a destroyed object converting to false.
		Assert.False(oldBuilding);
		Assert.Equal(2, harbour.currentLev);
		Assert.Equal("Building L2", harbour.CurrentPrefab.name);
		Assert.Same(harbour.transform, harbour.CurrentPrefab.transform.parent);
		// The level-2 building replaces it under the sector, at the sector's position, 4.5 s after
		// the answer.
		Assert.Equal("(-40.0, 0.0, 0.0)", harbour.CurrentPrefab.transform.position.ToString());
		Assert.False(particles.isPlaying);

		foreach (SectorScript sector in new[] { oldTown, slums })
		{
			Assert.Equal("Building L" + sector.currentLev, sector.CurrentPrefab.name);
			Assert.Equal(0f, sector.CurrentPrefab.transform.position.y);
		}
		// Old Town rises to 2, but Slums stays at 0, an end.
		Assert.Equal(2, oldTown.currentLev);
		Assert.Equal(0, slums.currentLev);
	}

	[Theory]
	[InlineData("Answer1 Answer1 Answer1 Answer1", "The city prospers", "shieldZlota")]
	[InlineData("Answer1 Answer1 - -", "The city endures", "shieldNeutralna")]
	[InlineData("- - - -", "The city lives in terror", "shieldDemoniczna")]
	public void TheSummaryShowsTheResultOfTheScoreWithInclusiveMarks(string answers, string title, string medal)
	{
		StartFirstQuestion();
		AudioSource finish = Find<AudioSource>("SoundManager");
		foreach (string answer in answers.Split(' '))
		{
			// The finishing sound stays silent until the summary.
			Assert.False(finish.isPlaying);
			if (answer == "-")
			{
				// 6.5 s passes the 6 s countdown, so the default answer is taken, then 8.3 s
				// passes to the next question or to the summary.
				Program.Wait(6.5f);
			}
			else
			{
				Assert.True(Program.Click(answer));
			}
			Program.Wait(8.3f);
		}
		string ui = Program.UI();
		Assert.Contains("| Title: label \"" + title + "\"", ui);
		Assert.Contains("| Medal: sprite " + medal, ui);
		Assert.True(finish.isPlaying);

		Assert.True(Program.Click("CloseWindow"));
		Program.Wait(0.1f);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void VehiclesSpawnByRarityAndDriveFromWaypointToWaypoint()
	{
		StartLevel(2);
		Follower[] vehicles = Find<Transform>("Vehicles").gameObject.GetComponentsInChildren<Follower>();
		Func<string, int> count = name => vehicles.Count(v => v.gameObject.name == name);
		Assert.Equal(1, count("Royal coach"));
		Assert.Equal(2, count("Carriage"));
		// The cart count is random, from 6 to 9.
		Assert.InRange(count("Cart"), 6, 9);
		Assert.Equal(1, count("Airship"));

		Follower cart = vehicles.First(v => v.gameObject.name == "Cart");
		Waypoint target = (Waypoint)Private(cart, "currentTarget");
		float distance = Vector3.Distance(cart.transform.position, target.Position);
		Assert.InRange(distance, 20f, 40f);

		// The wait covers the distance less 4 units. With 30 units at speed 5, it waits 5.2 s, and
		// the target must already have moved to the first neighbour.
		Program.Wait((distance - 4f) / cart.Speed);
		Assert.Same(target.NeighborWaypoints[0], Private(cart, "currentTarget"));
		Assert.InRange(Vector3.Distance(cart.transform.position, target.Position), 0f, 5.5f);
	}

	[Fact]
	public void TheCameraRigTurnsAtRotationSpeed()
	{
		StartLevel(2);
		Transform rig = Find<Transform>("CameraRig");
		float before = rig.localEulerAngles.y;
		Program.Wait(2f);
		// 20 degrees in 2 s, checked to two decimals.
		Assert.Equal(before + 20f, rig.localEulerAngles.y, 2);
	}

	[Fact]
	public void GuiTextAndTextureScaleWithTheScreen()
	{
		Program.Start();
		Program.Run("screen 1280 960");
		Program.Wait(0.1f);
		// At 1280 by 960, the splash inset is 384 by 192, centred on the origin.
		Assert.Equal("(x:-192.0, y:-96.0, width:384.0, height:192.0)", Find<GUITexture>("Splash").pixelInset.ToString());

		Player.Load(1);
		Program.Wait(0.1f);
		GUIText title = Find<GUIText>("Title");
		Assert.Equal(40, title.fontSize);
		Assert.Equal(200f, title.pixelOffset.y);
		Program.Run("screen 960 480");
		Program.Wait(0.1f);
		// Both values scale with width: 960/1280 is 0.75, so 40 becomes 30 and 200 becomes 150.
		Assert.Equal(30, title.fontSize);
		Assert.Equal(150f, title.pixelOffset.y);
	}

	[Fact]
	public void GizmosDrawASpherePerWaypointAndALinePerNeighbour()
	{
		StartLevel(2);
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			Program.Run("gizmos");
		}
		finally
		{
			// Console.Out is process-wide, so it is restored even if Run throws.
			Console.SetOut(console);
		}
		string[] lines = output.ToString().Split('\n');
		// There are 16 waypoints, each with a yellow sphere, and 16 neighbour links drawn in
		// white. The colours are matched through the stub's ToString text.
		Assert.Equal(16, lines.Count(l => l.StartsWith("Gizmo sphere") && l.Contains(Color.yellow.ToString())));
		Assert.Equal(16, lines.Count(l => l.StartsWith("Gizmo line") && l.Contains(Color.white.ToString())));
		Assert.Contains("Gizmo line (60.0, 0.0, 0.0) to (52.0, 0.0, 30.0)", output.ToString());
	}
}
