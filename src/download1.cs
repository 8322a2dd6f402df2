/*
 * Counts launches in PlayerPrefs under "count", cycling from 0 to 5, and on a click opens a store
 * page and hides downloadobj.
 */
using System;
using UnityEngine;

[Serializable]
public class download1 : MonoBehaviour
{
	public GameObject downloadobj;
	private int count;

	public virtual void Start()
	{
		count = PlayerPrefs.GetInt("count");
		// A stored 4 becomes 5, and a stored 5 wraps back to 0.
		if (count >= 5)
			PlayerPrefs.SetInt("count", 0);
		else
		{
			count++;
			PlayerPrefs.SetInt("count", count);
		}
	}

	public virtual void OnMouseUp()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.jungle.sniper.hunting");
		downloadobj.active = false;
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
