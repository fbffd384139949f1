// Stand-in for NGUI's AnimationOrTween.Direction: which way a UIButtonTween plays its tweens (set by the scene).
namespace AnimationOrTween
{
	public enum Direction
	{
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}
}
