// The spider's catch clip (ZhuaJinBi) as its art held it: while the clip plays, it takes the spider from where the
// clip starts down to the table, then up above the web (over y 17), where spider_control sends it to the basket.
using UnityEngine;

public class SpiderCatchClip : MonoBehaviour
{
    public string Clip = "ZhuaJinBi";
    public float Bottom = 1f;
    public float Top = 18f;

    Animation _Animation;
    bool _Playing;
    float _Start;
    float _From;

    void Awake()
    {
        _Animation = GetComponent<Animation>();
    }

    // After the scripts' Update, as an animation writes its curves.
    void LateUpdate()
    {
        if (!_Animation.IsPlaying(Clip))
        {
            _Playing = false;
            return;
        }
        if (!_Playing)
        {
            _Playing = true;
            _Start = Time.time;
            _From = transform.position.y;
        }
        float t = Mathf.Clamp01((Time.time - _Start) / _Animation[Clip].length) * 2f;
        Vector3 p = transform.position;
        p.y = t < 1f ? Mathf.Lerp(_From, Bottom, t) : Mathf.Lerp(Bottom, Top, t - 1f);
        transform.position = p;
    }
}
