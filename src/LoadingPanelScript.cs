using UnityEngine;
using System.Collections;

/// <summary>
/// Loading panel script.
/// </summary>
public class LoadingPanelScript : MonoBehaviour {
	/// <summary>
	/// The instance.
	/// </summary>
	public static LoadingPanelScript Instance;
	/// <summary>
	/// Async load flag.
	/// </summary>
	AsyncOperation _LoadingScene;
	/// <summary>
	/// The point array.
	/// </summary>
	public UISprite[] DianDianArray;

	public UISprite EarthSprite;

	public GameObject Root;

	public float num;
	Vector3 v;
	int index;
	// Use this for initialization
	void Start () {
		Instance=this;
		num=0;
		// Root survives the scene load, so the loading UI stays visible while scene 1 loads.
		DontDestroyOnLoad(Root);

		StartCoroutine("LoadingLevel");

		v=new Vector3(0,0,5);
	}
	/// <summary>
	/// Async the level load.
	/// </summary>
	/// <returns>The level.</returns>
	private IEnumerator LoadingLevel(){
		// Loads the scene at build index 1 asynchronously.
		_LoadingScene=Application.LoadLevelAsync(1);
		yield return _LoadingScene;
	}

	private void SetPross(int state){
		int i=0;
		// Shows the first `state` dots and hides the rest, up to 3. `state` must be between 0 and
		// 3.
		for(;i<state;i++){
			DianDianArray[i].gameObject.SetActive(true);
		}
		for(;i<3;i++){
			DianDianArray[i].gameObject.SetActive(false);
		}
	}

	private IEnumerator Loop(){
		while(true){
			// Rotates 5 degrees around z each frame.
			EarthSprite.transform.Rotate(v);
			yield return null;
		}
	}
}
