using UnityEngine;
using System.Collections;

// Added to make the game work best on high res screens
public class retina_fix : MonoBehaviour
{
	public IEnumerator Start()
	{
		if (Screen.fullScreen)
		{
			Resolution[] rs = Screen.resolutions;
			// Only the last listed resolution is checked, and only wider than 2048 pixels triggers
			// the toggle.
			if (rs.Length > 0 && rs[rs.Length-1].width > 2048) 
			{
				Screen.fullScreen = false;
				// Each fullscreen change waits a frame so it takes effect before the next.
				yield return null;
				Screen.fullScreen = true;
				yield return null;
			}
		}
	}

	public void Update()
	{
	}


}
