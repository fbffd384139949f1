/*
 * Drives the settings panel's music and sound toggles, showing on or off sprites and label text
 * and writing each choice into the shared DataPlayer. Start reads the saved flags and applies them
 * through ChangeState. OnClickEventEntry routes clicks by the clicked object's name, and it either
 * flips a flag or closes the panel, then plays a click or cancel sound.
 */
using UnityEngine;
public class ConfigPanelScript : MonoBehaviour {
    public const int MUSIC=1;
    public const int SOUND=2;
    public static ConfigPanelScript Instance;
    DataPlayer _Data;

    public Vector2 OnSpritePos;
    public Vector2 OffSpritePos;

    public UISprite MusicSprite;
    public UISprite SoundSprite;
    public UILabel MusicLabel;
    public UILabel SoundLabel;

    public string OnSpriteName;
    public string OffSpriteName;

    public string On;
    public string Off;

    public bool SoundOn;
    public bool MusicOn;

	void Start () 
    {
		_Data=BCGameWorld.Instance.GetDataPlayer;
        MusicOn = _Data.Music;
        ChangeState(MUSIC,MusicOn);
        SoundOn = _Data.Sound;
        ChangeState(SOUND, SoundOn);
	}

    /// <summary>
    /// Both music branches call PlayMain, which plays or pauses the background track according to
    /// the flag just written.
    /// </summary>
    void  ChangeState(int type, bool on)      
    {
        switch (type)
        {
            case MUSIC:
                if (on == true)
                {
                    MusicSprite.spriteName = OnSpriteName;
                    MusicLabel.text = On;
                    _Data.Music = true;
                    BCSoundPlayer.PlayMain();
                }
                else
                {
                    MusicSprite.spriteName = OffSpriteName;
                    MusicLabel.text = Off;
                    _Data.Music = false;
                    BCSoundPlayer.PlayMain();
                }
                break;
            case SOUND:
                if (on)
                {
                    SoundSprite.spriteName = OnSpriteName;
                    SoundLabel.text = On;
                    _Data.Sound = true;
                   
                }
                else
                {
                    SoundSprite.spriteName = OffSpriteName;
                    SoundLabel.text = Off;
                    _Data.Sound = false;
                }
                break;
        }
    }

    public void OnClickEventEntry (GameObject  obj)
    {
        // These names must match the panel's object names exactly, or the click is ignored.
        if (obj.name== "EnterButton") 
        {
            UIManager.UIClosePanel (PanelName.Config, true);
            // The sound plays after the panel is closed.
            BCSoundPlayer.Play(MusicEnum.ButtonClick);
        }
        else if (obj.name== "MusicSprite")
        {
            MusicOn=!MusicOn;
            _Data.Music=MusicOn;
            ChangeState(MUSIC,MusicOn);
            BCSoundPlayer.Play(MusicEnum.ButtonClick);
        }
        else if (obj.name == "SoundSprite")
        {
            SoundOn = !SoundOn;
            _Data.Sound = SoundOn;
            ChangeState(SOUND, SoundOn);
            // The sound plays after the flag is written, so turning Sound off silences this very
            // click, because Play checks the Sound flag.
            BCSoundPlayer.Play(MusicEnum.ButtonClick);
        }
        else if (obj.name == "XButton")
        {
            UIManager.UIClosePanel(PanelName.Config, true);
            BCSoundPlayer.Play(MusicEnum.Cancel);
        }
    }
}
