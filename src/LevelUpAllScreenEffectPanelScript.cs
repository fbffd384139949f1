using UnityEngine;
using System.Collections;

/// <summary>
/// Level up all screen effect panel script.
/// When level UP,Show effect sprites in all screen.
/// </summary>
public class LevelUpAllScreenEffectPanelScript : MonoBehaviour {
	public static LevelUpAllScreenEffectPanelScript Instance;
	public UISprite[] EffectSpriteArray;

	public float ShowTime;
	// Use this for initialization
	void Start () {
		Instance=this;
		// Start hides the panel, so Show only works after Start has set Instance.
		Hide();
	}
	
	public static void Hide(){
		Instance.gameObject.SetActive(false);
	}


	public static void Show(){
		Instance.gameObject.SetActive(true);
	}

	private IEnumerator ShowFX(){
		int num=EffectSpriteArray.Length;
		float FXtime=0;
		while(FXtime<ShowTime){
			for(int i=0;i<num;i++){
				// Alpha pulses as |cos(3t)|, a full period of about 1.05 seconds, until ShowTime
				// runs out.
				EffectSpriteArray[i].alpha=Mathf.Abs(Mathf.Cos(FXtime*3));
			}
			FXtime+=Time.deltaTime;
			yield return null;
		}
		Hide();
	}
}
