/*
 * Drives Host.Main end to end: Run swaps the console's input for a script of commands and its
 * output for a buffer, so Main reads until the script runs out and returns all the stubs printed.
 * Assertions match exact printed lines and the PlayerPrefs.txt file, so the stubs' print formats
 * are part of what is tested. The constructor resets only the file, not static fields such as
 * mainmenu.is_btn_press.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Each test drives Host.Main as a user does, from no stored preferences.
public class MenuTests
{
	public MenuTests()
	{
		File.Delete("PlayerPrefs.txt");
	}

	private static string Run(string input, params string[] args)
	{
		StringWriter output = new();
		Console.SetOut(output);
		Console.SetIn(new StringReader(input));
		Host.Main(args);
		return output.ToString();
	}

	private static string Prefs() => File.ReadAllText("PlayerPrefs.txt");

	[Fact]
	public void MenuStartRequestsAdsClearsLockAndWritesDefaultsOnce()
	{
		mainmenu.is_btn_press = true;
		// Eleven is one ad request per Status value, since Host builds a button for each.
		Assert.Equal(11, Run("").Split('\n').Count(l => l == "ad requested"));
		Assert.False(mainmenu.is_btn_press);
		Assert.Contains("is_match_start=1\nflag_player_no=0\nflag_oplayer_no=2\nsound=1\n", Prefs());
		PlayerPrefs.SetInt("sound", 0);
		// A second start must keep the stored sound=0, so defaults are expected only for missing
		// keys.
		Run("");
		Assert.Contains("sound=0", Prefs());
	}

	[Fact]
	public void LaunchCounterCountsToFiveThenStartsOver()
	{
		Run("");
		Assert.Contains("count=1", Prefs());
		// A stored 5 is expected to wrap to 0 on the next start rather than reach 6.
		PlayerPrefs.SetInt("count", 5);
		Run("");
		Assert.Contains("count=0", Prefs());
	}

	[Fact]
	public void DownloadOpensTheHuntingPageAndHidesItself()
	{
		Assert.EndsWith("id=com.example.jungle.sniper.hunting\ndownload hidden\n", Run("download"));
	}

	[Fact]
	public void MouseHighlightsSoundsAndActsOffAndroidOnly()
	{
		Assert.EndsWith("Rating shows selected\nmainmenu/Rating sounds click\nopen https://play.google.com/store/apps/details?id=com.example.euro.cup.game\nmainmenu/Rating shows normal\n", Run("click Rating"));
		PlayerPrefs.SetInt("sound", 0);
		Assert.DoesNotContain("sounds", Run("click Rating"));
		Assert.DoesNotContain("Rating", Run("click Rating", "android"));
	}

	[Fact]
	public void TouchActsOnlyForAReleaseOverTheButton()
	{
		// The release has no target, so it lands at (-1,-1), off the button: highlight and sound
		// are expected, opening the page is not.
		string outside = Run("press Rating\nrelease");
		Assert.Contains("Rating shows selected\nmainmenu/Rating sounds click\n", outside);
		Assert.Contains("Rating shows normal", outside);
		Assert.DoesNotContain("open", outside);
		// Assert.Single with a predicate counts matching lines: two releases over Quick_Match must
		// give exactly one load.
		Assert.Single(Run("release Quick_Match\nrelease Quick_Match\nwait 2", "android").Split('\n'), "load Quickplay");
	}

	[Fact]
	public void EscapeLoadsQuitOnce()
	{
		Assert.Equal(new[] { "load Quit" }, Run("escape").Split('\n').Where(l => l.StartsWith("load")));
	}

	[Theory]
	[InlineData("Quick_Match", 1.3, "Quickplay", 1, true)]
	[InlineData("Tournament", 1.3, "tounament_1", 0, true)]
	[InlineData("New_tounament", 1, "shop_football", null, false)]
	[InlineData("Setting", 1.5, "setting", null, false)]
	[InlineData("Play_quick_match", 0, "LoadingScene5", 1, true)]
	[InlineData("Play_tounament", 0, "tounament_1", 0, false)]
	[InlineData("Back", 0, "mainmenu", null, true)]
	public void SceneButtonsLoadTheirSceneAfterTheirWait(string button, double wait, string scene, int? quickmatch, bool ad)
	{
		// Waiting 90% of the delay, about 1.17 of 1.3 seconds, must not reach the load; with a
		// zero delay, 0.9 times it is still 0 and the load has already happened.
		string before = Run("click " + button + "\nclick Rating\nwait " + wait * 0.9);
		Assert.Equal(wait == 0, before.Contains("load " + scene));
		Assert.Equal(wait == 0 || button == "Setting", before.Contains("Loading shown"));
		Assert.Equal(ad, before.Contains("ad shown"));
		Assert.Equal(button == "Back", before.Contains("open"));
		Assert.Equal(button == "Quick_Match" || button == "Tournament" || button == "Setting", before.Contains("abtn_more plays out_more"));
		Assert.Contains("load " + scene, Run("click " + button + "\nwait " + wait));
		// A null quickmatch makes the searched text just "is_Quickmatch=", so the key must be
		// absent altogether.
		Assert.Equal(quickmatch != null, Prefs().Contains("is_Quickmatch=" + quickmatch));
		PlayerPrefs.SetInt("is_tounament_team_set", 1);
		Assert.Equal(quickmatch == 0, Run("click " + button + "\nwait " + wait).Contains("load tounament_2"));
	}

	[Fact]
	public void StoreLinksOpenTheirPages()
	{
		string opened = Run("click MoreGames\nclick HUNTING");
		Assert.Contains("open https://play.google.com/store/apps/developer?id=Example+Studio\n", opened);
		Assert.Contains("id=com.example.trafic.hunter.sniper\n", opened);
	}

	[Fact]
	public void HelpsLocksThePressAndShowsHelp()
	{
		Assert.Contains("Help shown", Run("click Helps"));
		Assert.True(mainmenu.is_btn_press);
	}

	[Fact]
	public void ResetClearsThePressLockHalfASecondLater()
	{
		Run("click Helps");
		mainmenu menu = GameObject.Find("mainmenu/abtn_hellp").GetComponent<mainmenu>();
		menu.StartCoroutine_Auto(menu.reset());
		// Together, 0.4 and 0.1 reach the half-second mark; the 0.0001 tolerance in Pass lets the
		// float sum count as due.
		MonoBehaviour.Pass(0.4f);
		Assert.True(mainmenu.is_btn_press);
		MonoBehaviour.Pass(0.1f);
		Assert.False(mainmenu.is_btn_press);
	}
}
