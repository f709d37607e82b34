using UnityEngine;

public class tankinside : MonoBehaviour {
	/// <summary>
	/// Screen size is read once at Start and is not updated later.
	/// </summary>
	private float SW;
	private float SH;
	public Texture tankin;
	public Texture tankin1;

	void Start()
	{
		SW = Screen.width;
		SH = Screen.height;
		print ("asasasas");
	}

	void Update () {

	}

	public void LoadMyResources(){
		tankin = (Texture)Resources.Load ("coins", typeof(Texture));
		GUI.DrawTexture (new Rect(SH *0.36f, SH *0.68f, SH *0.35f, SH *0.3f), tankin);
	}

	void OnGUI(){

		// Depth 0 sets this GUI's draw order against other OnGUI scripts.
		GUI.depth = 0;

		tankin = (Texture)Resources.Load ("coins", typeof(Texture));
		// Width follows screen width while y and height follow screen height.
		GUI.DrawTexture (new Rect(0, SH *0.68f, SW*0.1f, SH *0.3f), tankin);
	}
}
