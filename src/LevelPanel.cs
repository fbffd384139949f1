using UnityEngine;
using System.Collections;

/// <summary>
/// Level panel.Show the level number.
/// </summary>
public class LevelPanel : MonoBehaviour {
	/// <summary>
	/// The Instance.
	/// </summary>
	public static LevelPanel Instance;
	/// <summary>
	/// The show objcet root. if close,this ui well be disable.
	/// </summary>
	public GameObject ShowRootObj;
	/// <summary>
	/// The showtime of alpha chang.
	/// </summary>
	public float AlphaTime;
	/// <summary>
	/// The effect animation.
	/// </summary>
	public Animation EffectAni;
	/// <summary>
	/// The sprite which show the level.
	/// </summary>
	public UISprite LevelSprite;
	// Use this for initialization
	void Start () {
		Instance=this;
		LevelSprite.alpha=0;
	}

	void OnEnable(){
		// OnEnable runs on every activation, so each one replays the whole fade and animation
		// sequence.
		EffectAni.GetComponent<Animation>()["TieBiaoQian"].speed=1.5f;
		StartCoroutine("ChangeAlpha");
		EffectAni.GetComponent<Animation>().Play("TieBiaoQian");
	}

	public static void Show(){

	}

	public void Hide(UITweener u){

	}

	private IEnumerator ChangeAlpha(){

		float time=0;
		float alpha=0;
		while(time<AlphaTime){
			alpha=time/AlphaTime;
			LevelSprite.alpha=alpha;
			time+=Time.deltaTime;
			yield return null;
		}
		// Fades in over AlphaTime, plays "Slime 2", then waits for its length plus 0.2 seconds.
		yield return new WaitForSeconds(0.1f);
		EffectAni.GetComponent<Animation>().Play("Slime 2");
		float length=EffectAni.GetComponent<Animation>()["Slime 2"].length;
		yield return new WaitForSeconds(length+0.2f);
		// Starting from normalizedTime 1 with speed -1 plays "TieBiaoQian" backwards, undoing the
		// opening animation.
		EffectAni.GetComponent<Animation>()["TieBiaoQian"].normalizedTime=1;
		EffectAni.GetComponent<Animation>()["TieBiaoQian"].speed=-1;
		EffectAni.GetComponent<Animation>().Play("TieBiaoQian");
		time=0;
		while(time<AlphaTime){
			alpha=1-time/AlphaTime;
			LevelSprite.alpha=alpha;
			time+=Time.deltaTime;
			yield return null;
		}
		// Deactivating the panel lets the next enable start the sequence again.
		NGUITools.SetActive(gameObject,false);
	}
	public static void OnEvent(UIEventType eventtype,UIEventParam param){
		
	}

}
