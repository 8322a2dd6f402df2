/*
 * Drives one main-menu button, whose btn value picks what a click or touch does: load a scene,
 * open a store page or show the help window. Touches are handled in Update, and mouse events are
 * handled only off Android. Both paths start the ActionUp coroutine. The static is_btn_press is
 * shared by every button, so once one starts a locking action, the others ignore input.
 */
using Boo.Lang;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class mainmenu : MonoBehaviour
{
	public Texture2D normal_texture;
	public Texture2D selectr_texture;
	public AudioClip btn_sound;
	public Status btn;
	[NonSerialized]
	public static bool is_btn_press;
	public GameObject Loaing_window;
	public GameObject Help_window;

	public mainmenu()
	{
		btn = Status.Play_quick_match;
	}

	public virtual void Start()
	{
		GameObject.Find("AdmobInterstitial").SendMessage("RequestInterstitial");
		is_btn_press = false;
		
		PlayerPrefs.SetInt("is_match_start", 1);
		
		// A missing key marks a first run, which seeds the player numbers and turns sound on.
		if (!PlayerPrefs.HasKey("flag_player_no"))
		{
			PlayerPrefs.SetInt("flag_player_no", 0);
			PlayerPrefs.SetInt("flag_oplayer_no", 2);
			PlayerPrefs.SetInt("sound", 1);			
		}
	}

	public virtual void play_btn_sound()
	{
		// Sound plays only when the stored value is 1, and a missing key reads as 0.
		if (PlayerPrefs.GetInt("sound") == 1)
			audio.PlayOneShot(btn_sound);
	}

	public virtual void Update()
	{
		if (Input.touchCount > 0)
		{
			for (int i = 0; i < Input.touchCount; i++)
			{
				Touch touch = Input.GetTouch(i);
				if (touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position))
				{
					guiTexture.texture = selectr_texture;
					play_btn_sound();
				}
				// Any ended touch restores the normal texture, even outside the button. Only an
				// ended touch over the button, with no action pending, starts ActionUp.
				if (touch.phase == TouchPhase.Ended)
				{
					if (!is_btn_press && guiTexture.HitTest(touch.position))
						StartCoroutine_Auto(ActionUp());
					guiTexture.texture = normal_texture;
				}
			}
		}
		
		if (btn == Status.Rating)
		{
			// Only the instance whose btn is Rating checks Escape and loads the Quit scene.
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				Application.LoadLevel("Quit");
			}
		}
	}

	public virtual void OnMouseEnter()
	{
		// IsMobile is true only on Android, so on other platforms the mouse drives highlighting
		// and clicks.
		if (!IsMobile())
		{
			guiTexture.texture = selectr_texture;
			play_btn_sound();
		}
	}

	public virtual void OnMouseExit()
	{
		if (!IsMobile())
			guiTexture.texture = normal_texture;
	}

	public virtual void OnMouseUp()
	{
		if (!is_btn_press && !IsMobile())
			StartCoroutine_Auto(ActionUp());
	}

	public virtual IEnumerator ActionUp()
	{
		btn_animtions();
		// The actions that set is_btn_press lock every button. Back, Rating, MoreGames and HUNTING
		// leave it unset, so they can fire repeatedly.
		if (btn == Status.Quick_Match)
		{
			GameObject.Find("AdmobInterstitial").SendMessage("ShowInterstitial");
			PlayerPrefs.SetInt("is_Quickmatch", 1);
			is_btn_press = true;
			// The 1.3 second wait comes after the ad is shown and the exit animations start, and
			// before the loading window appears.
			yield return new WaitForSeconds(1.3f);
			Loaing_window.active = true;
			Application.LoadLevel("Quickplay");
		}
		else if (btn == Status.Play_quick_match)
		{
			is_btn_press = true;
			GameObject.Find("AdmobInterstitial").SendMessage("ShowInterstitial");
			Loaing_window.active = true;
			Application.LoadLevel("LoadingScene5");
			PlayerPrefs.SetInt("is_match_start", 1);
			PlayerPrefs.SetInt("is_Quickmatch", 1);
		}	
		else if (btn == Status.Play_tounament)
		{
			is_btn_press = true;
			PlayerPrefs.SetInt("is_match_start", 1);
			Loaing_window.active = true;
			PlayerPrefs.SetInt("is_Quickmatch", 0);
			// A missing key reads as 0, so that case goes to tounament_1, and any other value
			// opens tounament_2.
			if (PlayerPrefs.GetInt("is_tounament_team_set") == 0)
				Application.LoadLevel("tounament_1");
			else
				Application.LoadLevel("tounament_2");
		}	
		else if (btn == Status.Tournament)
		{
			is_btn_press = true;
			GameObject.Find("AdmobInterstitial").SendMessage("ShowInterstitial");
			PlayerPrefs.SetInt("is_Quickmatch", 0);
			PlayerPrefs.SetInt("is_match_start", 1);
			yield return new WaitForSeconds(1.3f);
			Loaing_window.active = true;
			if (PlayerPrefs.GetInt("is_tounament_team_set") == 0)
				Application.LoadLevel("tounament_1");
			else
				Application.LoadLevel("tounament_2");
		}
		else if (btn == Status.Back)
		{
			GameObject.Find("AdmobInterstitial").SendMessage("ShowInterstitial");
			Loaing_window.active = true;
			Application.LoadLevel("mainmenu");
		}
		else if (btn == Status.New_tounament)
		{
			is_btn_press = true;
			yield return new WaitForSeconds(1);
			Loaing_window.active = true;
			Application.LoadLevel("shop_football");
		}
		else if (btn == Status.Setting)
		{
			is_btn_press = true;
			Loaing_window.active = true;
			yield return new WaitForSeconds(1.5f);
			Application.LoadLevel("setting");
		}
		else if (btn == Status.Rating)
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.euro.cup.game");
		}
		else if (btn == Status.MoreGames)
		{
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
		}
		else if (btn == Status.HUNTING)
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.trafic.hunter.sniper");
		}
		else if (btn == Status.Helps)
		{
			is_btn_press = true;
			Help_window.active = true;
		}
	}

	public virtual void btn_animtions()
	{
		// Only these three buttons play the exit animations. Each Find path must exist in the
		// scene, or the chained call throws.
		if (btn == Status.Quick_Match || btn == Status.Tournament || btn == Status.Setting)
		{
			GameObject.Find("mainmenu/abtn_QuickPlay").gameObject.animation.Play("out_quickplay");
			GameObject.Find("mainmenu/abtn_tournament").gameObject.animation.Play("out_tournametn");
			GameObject.Find("mainmenu/abtn_setting").gameObject.animation.Play("out_setting");

			GameObject.Find("mainmenu/abtn_hellp").gameObject.animation.Play("out_help");
			GameObject.Find("mainmenu/abtn_more").gameObject.animation.Play("out_more");
		}
	}

	public virtual bool IsMobile()
	{
		return Application.platform == RuntimePlatform.Android;
	}

	public virtual IEnumerator reset()
	{
		yield return new WaitForSeconds(0.5f);
		is_btn_press = false;
	}

	public virtual void Main()
	{
	}
}
