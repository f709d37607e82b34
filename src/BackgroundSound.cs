/*
 * Each frame, hides musicOff when the saved "Music On" preference is exactly "True", and shows it
 * for any other value.
 */
using UnityEngine;

[System.Serializable]
public class BackgroundSound : MonoBehaviour
{

	public GameObject musicOff;

	// Update is called once per frame
	void Update()
	{

		string musicStatus = PlayerPrefs.GetString("Music On");
		print("musicStatus"+musicStatus);
		if(musicStatus == "True")
			musicOff.SetActive(false);
		else
			musicOff.SetActive(true);

	}
}
