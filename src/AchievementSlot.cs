/*
 * One slot in the achievement list. Show fills its texts and sprites, stores the index and target,
 * and then sets the progress; UpdataProgress can refresh that progress later. The claim marker
 * shows only while the chain is not complete and the player data flags a reward for this index. A
 * click then plays the button sound and hands the index to the shared achievement logic.
 * CompleteAchievement pins the slot at full progress.
 */
using UnityEngine;

//成就面板上的一格，点击（领取按钮）领奖
public class AchievementSlot : MonoBehaviour
{
    public UISprite ICONSprite;
    public UISprite RewardSprite;
    public UILabel TitleLabel;
    public UILabel DesLabel;
    public UILabel ProgressLabel;
    public UILabel RewardNumLabel;
    public UISlider ProgressSlider;
    //可以领奖时显示
    public GameObject ClaimObj;
    //整条成就完成时显示
    public GameObject CompleteObj;

    private int _Index;
    private int _Need;
    private bool _Complete;

    public void Show(int id, string name, int index, string icon, string rewardIcon, string title, string description,
        int progress, int need, int rewardNum, bool complete, bool showNum)
    {
        _Index = index;
        _Need = need;
        gameObject.name = name;

        ICONSprite.spriteName = icon;
        RewardSprite.spriteName = rewardIcon;
        TitleLabel.text = title;
        DesLabel.text = description;
        RewardNumLabel.text = "x" + rewardNum.ToString();
        RewardNumLabel.gameObject.SetActive(showNum);

        // Reset before UpdataProgress so a reused slot can show its claim marker again; a complete
        // chain then overrides this.
        _Complete = false;
        CompleteObj.SetActive(false);
        UpdataProgress(progress);
        if (complete)
        {
            CompleteAchievement();
        }
    }

    //刷新进度，奖励可领时显示领取
    public void UpdataProgress(int progress)
    {
        // The label caps at the target (7 of 5 shows "5/5"), while the slider gets the raw ratio;
        // a zero target counts as full.
        ProgressLabel.text = Mathf.Min(progress, _Need).ToString() + "/" + _Need.ToString();
        ProgressSlider.sliderValue = _Need > 0 ? progress * 1.0f / _Need : 1f;
        ClaimObj.SetActive(CanClaim());
    }

    //整条成就完成
    public void CompleteAchievement()
    {
        _Complete = true;
        ProgressLabel.text = _Need.ToString() + "/" + _Need.ToString();
        ProgressSlider.sliderValue = 1f;
        ClaimObj.SetActive(false);
        CompleteObj.SetActive(true);
    }

    private bool CanClaim()
    {
        return !_Complete && BCGameWorld.Instance.GetDataPlayer.GetCurrentAchievementReward[_Index];
    }

    //NGUI点击：领奖，进入下一级或完成
    void OnClick()
    {
        if (!CanClaim())
        {
            return;
        }
        BCSoundPlayer.Play(MusicEnum.ButtonClick);
        BCGameWorld.ShareAchievement.AchievementFinish(_Index);
    }
}
