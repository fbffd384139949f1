/*
 * Spawns objects for the sea floor level and sends each on a randomized flight. It also sets the
 * level's animation layers and its special event. Fly picks a side by loop index, then a random
 * prefab, start point, rotation, target and duration, and attaches a PaoPao component to drive the
 * motion. FlyItem asks for a batch of seven. The underscore fields hold only the current pass's
 * values.
 */
using UnityEngine;
using System.Collections.Generic;

public class SeaFloor : GameLevel
{
    //----
    //function
    //----

	public GameObject[] PaoPaoPre;
	/// <summary>
	/// The int overload of Random.Range excludes its upper bound, so this index stays within
	/// 0..Length-1.
	/// </summary>
	private int _RandomPaoPaoIndex;
	private List<GameObject> _PaoPaoList;
	private MiniItween _Mini;
	private GameObject _PaoPaoObj;
	
	//lefrright creat;
	public float LeftRandomXStart;
	public float LeftRandomXFinished;
	public float RandomY;
	public float RandomZStart;
	public float RandomZFinished;
	public float RightRandomXStart;
	public float RightRandomXFinished;


	//lefrright targetRandomPosX
	public float LeftRandomTargetX;
	public float RightRandomTargetX;
	public float TargetY;
	
	//fronbenhind targetRandomPosZ
	public float FrontRandomTargetZ;
	public float BackRandomTargetZ;

	//floatTimeRandom
	public float FlyRandomTimeBegin;
	public float FlyRandomTimeEnd;

	/// <summary>
	/// Drawn between FlyRandomTimeBegin and FlyRandomTimeEnd and passed straight to PaoPao.Fly.
	/// </summary>
	private float _FlyTime;

	//paopao creat
	private float _RandomPosX;
	private float _RandomPosZ;
	private Vector3 _RandomPos;

	private Vector3 _TagetPos;

	//paopao target
	private float _TagetPosX;
	private float _TagetPosZ;
	PaoPao _PaoPao;


	/// <summary>
	/// An empty prefab array spawns nothing. Odd indices start in the left X range and even ones in
	/// the right; for num = 7 that gives four right (0, 2, 4, 6) and three left (1, 3, 5).
	/// </summary>
	void Fly(int num)
	{
		if(PaoPaoPre.Length<=0)
		{
			return;
		}
		for(int i =0;i<num;i++)
		{
			if(i%2==1)
			{

				//get creat position
				_RandomPosX = Random.Range(LeftRandomXStart,LeftRandomXFinished);
				_RandomPosZ = Random.Range(RandomZStart,RandomZFinished);
				_RandomPos = new Vector3(_RandomPosX,RandomY,_RandomPosZ);


				//get the paopao obj
				_RandomPaoPaoIndex = Random.Range(0,PaoPaoPre.Length);
				// Each Euler angle is an integer from -180 to 179.
				_PaoPaoObj = (GameObject)Instantiate(PaoPaoPre[_RandomPaoPaoIndex],_RandomPos,Quaternion.Euler(new Vector3(Random.Range(-180,180),Random.Range(-180,180),Random.Range(-180,180))));

				//get the fly position
				_TagetPosX = Random.Range(LeftRandomTargetX,RightRandomTargetX);
				_TagetPosZ = Random.Range(FrontRandomTargetZ,BackRandomTargetZ);
				_TagetPos = new Vector3(_TagetPosX,TargetY,_TagetPosZ);

				
				//get the fly time
				_FlyTime = Random.Range(FlyRandomTimeBegin,FlyRandomTimeEnd);


				// Adds a new PaoPao to each spawned instance and hands it the target and duration.
				_PaoPao = _PaoPaoObj.AddComponent<PaoPao>();
				_PaoPao.Fly(_TagetPos,_FlyTime);
			}
			else
			{
				//get creat position
				_RandomPosX = Random.Range(RightRandomXStart,RightRandomXFinished);
				_RandomPosZ = Random.Range(RandomZStart,RandomZFinished);
				_RandomPos = new Vector3(_RandomPosX,RandomY,_RandomPosZ);


				//get the paopao obj
				_RandomPaoPaoIndex = Random.Range(0,PaoPaoPre.Length);
				_PaoPaoObj = (GameObject)Instantiate(PaoPaoPre[_RandomPaoPaoIndex],_RandomPos,Quaternion.Euler(_RandomPos));

				//get the fly position
				_TagetPosX = Random.Range(LeftRandomTargetX,RightRandomTargetX);
				_TagetPosZ = Random.Range(FrontRandomTargetZ,BackRandomTargetZ);
				_TagetPos = new Vector3(_TagetPosX,TargetY,_TagetPosZ);

				
				//get the fly time
				_FlyTime = Random.Range(FlyRandomTimeBegin,FlyRandomTimeEnd);


				_PaoPao = _PaoPaoObj.AddComponent<PaoPao>();
				_PaoPao.Fly(_TagetPos,_FlyTime);
			}
		}
	}

	void FlyItem()
	{
		Fly(7);
	}

    /// <summary>
    /// Runs the base setup before setting MyType, then puts all thirteen named animation states on
    /// layer 0.
    /// </summary>
    public override void InitializeLevel()
    {
        base.InitializeLevel();
        MyType = SceneType.SeaFloor;

      
        SceneAnimation["BeiShang"].layer = 0;
		SceneAnimation["DaDun"].layer = 0;
		SceneAnimation["HenNuLi"].layer = 0;
		SceneAnimation["JiMeiNongYan"].layer =0;
		SceneAnimation["KaiXin"].layer = 0;
        SceneAnimation["ShiFenFenNu"].layer =0;
		SceneAnimation["TiaoMeiMao"].layer = 0;
        SceneAnimation["TiaoXi"].layer = 0;
		SceneAnimation["XiangShangPiao"].layer = 0;
		SceneAnimation["ZuoYouPiao"].layer = 0;
        SceneAnimation["YiBanZhuangTai"].layer =0;
        SceneAnimation["HaoQi"].layer =0;
        SceneAnimation["KuaiSuZhaYanJing"].layer = 0;
    }

    public override void LeaveLevel()
    {

    }

    /// <summary>
    /// Runs the base event first, then sends the UI the shake event with a null payload.
    /// </summary>
    public override void SpecailEvent()
    {
        base.SpecailEvent();

        //摇晃
        UIManager.UIEventNotify(UIEventType.SeaShake, null);
    }
}
