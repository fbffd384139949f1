using UnityEngine;

/// <summary>
/// Help panel slot.
/// </summary>
public class HelpPanelSlot : MonoBehaviour {
	/// <summary>
	/// The label of name.
	/// </summary>
	public UILabel NameLabel;
	/// <summary>
	/// The label of description.
	/// </summary>
	public UILabel DesLabel;
	/// <summary>
	/// The Icon sprite.
	/// </summary>
	public UISprite ICONSprite;

	/// <summary>
	/// Show helpinformation.
	/// </summary>
	/// <param name="name">Name.</param>
	/// <param name="des">Description.</param>
	/// <param name="iconname">Iconname.</param>
	public void Show(string name,string des,string iconname){
		// Sets the name, description and icon of one help entry.
		NameLabel.text=name;
		DesLabel.text=des;
		ICONSprite.spriteName=iconname;
		// Runs after the sprite name changes, so the widget is resized to the new sprite's native
		// size.
		ICONSprite.MakePixelPerfect();
	}
}
