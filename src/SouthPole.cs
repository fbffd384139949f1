/*
 * Sets up the South Pole level: after the shared base setup it sets the scene type and puts
 * thirteen animation states on layer 0. Its special event asks the UI to start the guessing game.
 */
using UnityEngine;

public class SouthPole : GameLevel
{
    //----------
    //function
    //----------
    public override void InitializeLevel()
    {
        base.InitializeLevel();
        MyType = SceneType.SouthPole;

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
    /// Base handling runs first, and the notification carries a null payload.
    /// </summary>
    public override void SpecailEvent()
    {
        base.SpecailEvent();

        UIManager.UIEventNotify(UIEventType.PlayGuessGame, null);
    }
}
