/*
 * Drives the game through Play's scripted presses and checks three settings areas. The config
 * panel's music and sound toggles stop the main music source and the click sounds, and they come
 * back from the save folder on a restart. The help panel builds one slot per non-empty line of the
 * Help text resource. Startup requests a banner and an interstitial and reports the saved level to
 * analytics. Each restart follows Program.Quit and reuses the folder path that the first start
 * returned.
 */
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

// Music and sound, help, ads and analytics.
public class SettingsTests
{
    [Fact]
    public void MusicAndSoundTogglesSilenceThePlayerAndAreSavedWithIt()
    {
        string save = Play.Begin();
        Play.Do("press GamePanel MoreButton", "press More ConfigButton", "press Config MusicSprite", "press Config SoundSprite");
        Assert.False(BCSoundPlayer.Instance.MainSoure.isPlaying);
        // The count is taken here so that Since(before) holds only the lines written while the two
        // panels close. With sound off, none of them may be a "[sound]" line.
        int before = Play.Output.Count;
        Play.Do("press Config XButton", "press More XButton");
        Assert.DoesNotContain(Play.Since(before), l => l.StartsWith("[sound]"));
        Program.Quit();

        // The restart reuses the same save folder, so music still being silent shows that the
        // toggle states were saved and read back.
        Play.Start(save);
        Assert.False(BCSoundPlayer.Instance.MainSoure.isPlaying);
        Play.Do("press WelcomePanel EnterButton", "press GamePanel MoreButton", "press More ConfigButton");
        // The config panel is found among the open panels by its component rather than by name.
        Assert.Equal("Off", Program.OpenPanels().Select(p => p.GetComponent<ConfigPanelScript>()).First(c => c != null).MusicLabel.text);
        Play.Do("press Config MusicSprite", "press Config SoundSprite");
        Assert.True(BCSoundPlayer.Instance.MainSoure.isPlaying);
        // Turning sound back on makes that very press play its click, so the click is the last
        // output line.
        Assert.Equal("[sound] ButtonClick", Play.Output.Last());
    }

    [Fact]
    public void HelpListsOneSlotForEachLineOfTheHelpConfig()
    {
        Play.Begin();
        Play.Do("press GamePanel MoreButton", "press More HelpButton");
        HelpPanelScript help = Program.OpenPanels().Select(p => p.GetComponent<HelpPanelScript>()).First(h => h != null);
        // RemoveEmptyEntries keeps blank lines, including a trailing newline, from counting as
        // slots.
        int lines = ((TextAsset)Resources.Load("Help")).text.Split('\n', System.StringSplitOptions.RemoveEmptyEntries).Length;
        Assert.Equal(lines, help.Root.GetComponentsInChildren<HelpPanelSlot>().Length);
        Assert.Equal("Coins", help.Root.GetComponentsInChildren<HelpPanelSlot>()[0].NameLabel.text);
    }

    [Fact]
    public void BannerAndInterstitialAreAskedAtStartAndTheAccountHasThePlayersLevel()
    {
        string save = Play.Start();
        Assert.True(Play.Saw("[ads] banner requested: YOUR_ANDROID_BANNER_AD_UNIT_ID"));
        Assert.True(Play.Saw("[ads] interstitial requested: YOUR_ANDROID_INTERSTITIAL_AD_UNIT_ID"));
        Assert.True(Play.Saw("[analytics] account level: 1"));
        Program.Quit();
        string file = Path.Combine(save, "DataPlayer.json");
        JObject player = JObject.Parse(File.ReadAllText(file));
        // The saved Level is changed to 7 between runs, so the second start must take the level
        // from the file rather than keep 1.
        player["Level"] = 7;
        File.WriteAllText(file, player.ToString());
        Play.Start(save);
        Assert.True(Play.Saw("[analytics] account level: 7"));
    }
}
