// Stand-in for NGUI's UISlicedSprite: a UISprite drawn nine-sliced in NGUI; here just a UISprite.
public class UISlicedSprite : UISprite
{
}
