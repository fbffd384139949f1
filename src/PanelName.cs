//可打开的面板, 名字即Resources中面板预设的名字
public enum PanelName
{
    /// <summary>
    /// UIManager.UIOpenPanel loads the prefab by ToString(), so renaming a member breaks loading.
    /// </summary>
    Achievement,
    Item,
    Shop,
    JewelPanel,
    Friend,
    More,
    Config,
    HelpPanel,
    AboutUS
}
