using UnityEngine;
using UnityEngine.SceneManagement;

public class CiTrance : MonoBehaviour {

	float timer;

	// Use this for initialization
	void Start () {
		timer = 0;
	}
	
	// Update is called once per frame
	void Update () {
		// After just over 2 seconds, a white fade is requested and scene 1 is loaded in the same
		// frame.
		timer += Time.deltaTime;
		if (timer > 2)
		{
			timer = 0;
			FadeEffect.fadeOut_white = true;
			SceneTrance();
		}
	}
	void SceneTrance()
	{
		SceneManager.LoadScene(1);
	}
} // class CiTrance
