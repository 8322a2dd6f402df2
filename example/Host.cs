// The start: builds the menu, starts its scripts and feeds them the commands of README.md.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using UnityEngine;

public static class Host
{
	public static void Main(string[] args)
	{
		// Scene objects and waiting coroutines are static, so Main clears them first; tests call
		// Main many times, and without this GameObject.Find could return a button from an earlier
		// run and old coroutines would resume on a later Pass.
		GameObject.scene.Clear();
		MonoBehaviour.waiting.Clear();
		// Only a first argument of exactly "android" selects Android; no argument or any other
		// word runs as LinuxPlayer.
		Application.platform = args.Length > 0 && args[0] == "android" ? RuntimePlatform.Android : RuntimePlatform.LinuxPlayer;
		new GameObject("AdmobInterstitial").AddComponent<AdmobInterstitial>();
		GameObject loading = new("Loading");
		GameObject help = new("Help");
		loading.active = help.active = false;
		Dictionary<Status, string> names = new()
		{
			[Status.Quick_Match] = "abtn_QuickPlay",
			[Status.Tournament] = "abtn_tournament",
			[Status.Setting] = "abtn_setting",
			[Status.Helps] = "abtn_hellp",
			[Status.MoreGames] = "abtn_more"
		};
		Dictionary<string, mainmenu> buttons = new();
		Texture2D normal = new() { name = "normal" };
		Texture2D selected = new() { name = "selected" };
		AudioClip click = new() { name = "click" };
		foreach (Status status in Enum.GetValues<Status>())
		{
			// Statuses missing from names keep their enum name, so Rating becomes mainmenu/Rating
			// while Helps becomes mainmenu/abtn_hellp.
			GameObject button = new("mainmenu/" + names.GetValueOrDefault(status, status.ToString()));
			button.AddComponent<AudioSource>();
			button.AddComponent<Animation>();
			// Rectangles stack down the screen 60 apart and 50 high: the third button sits at
			// (0,120), leaving a 10-pixel gap so no touch point hits two buttons.
			button.AddComponent<GUITexture>().rect = new Rectangle(0, 60 * buttons.Count, 200, 50);
			mainmenu menu = button.AddComponent<mainmenu>();
			menu.btn = status;
			menu.normal_texture = normal;
			menu.selectr_texture = selected;
			menu.btn_sound = click;
			menu.Loaing_window = loading;
			menu.Help_window = help;
			buttons[status.ToString()] = menu;
		}
		GameObject download = new("download");
		download1 downloader = download.AddComponent<download1>();
		downloader.downloadobj = download;
		foreach (mainmenu menu in buttons.Values)
			menu.Start();
		downloader.Start();

		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ');
			// The last word picks the button by enum name; one-word commands such as escape or
			// release match none and get null.
			mainmenu target = buttons.GetValueOrDefault(words[^1]);
			switch (words[0])
			{
				case "click":
					target?.OnMouseEnter();
					target?.OnMouseUp();
					target?.OnMouseExit();
					break;
				case "press":
				case "release":
					// The touch lands on the rectangle's top-left corner, which Rectangle.Contains
					// counts as inside; with no button, (-1,-1) lies left of every rectangle.
					Input.touches.Add(new Touch { phase = words[0] == "press" ? TouchPhase.Began : TouchPhase.Ended, position = target?.guiTexture.rect.Location ?? new Point(-1, -1) });
					Frame(buttons.Values);
					break;
				case "escape":
					Input.key = KeyCode.Escape;
					Frame(buttons.Values);
					break;
				case "wait":
					MonoBehaviour.Pass(float.Parse(words[1], CultureInfo.InvariantCulture));
					break;
				case "download":
					downloader.OnMouseUp();
					break;
			}
		}
	}

	// One frame: every button's Update, with this frame's input.
	private static void Frame(IEnumerable<mainmenu> buttons)
	{
		foreach (mainmenu menu in buttons)
			menu.Update();
		// Clearing after the updates makes each touch and key last exactly one frame.
		Input.touches.Clear();
		Input.key = null;
	}
}
