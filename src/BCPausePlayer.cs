/*
 * Drives an Animation clip, a set of particle systems and one AnimationState from
 * Time.realtimeSinceStartup instead of game time, so they advance even when Time.timeScale is 0.
 * The static entry points only store their targets and raise a start flag. The next Update records
 * the start time and switches that channel to running, and later frames add the real time that has
 * elapsed. The three channels run independently, and Awake must have set Instance before any
 * static call.
 */
using UnityEngine;

public class BCPausePlayer : MonoBehaviour
{
	public static BCPausePlayer Instance;

	private bool _IsPlaying = false;
	
	private bool _Playing = false;
	
	private float _ProssTime = 0f;
	
	private float _DelatTime = 0f;
	
	private float _LastTime = 0f;
	
	private Animation _Ani;

	private string _Name;

	public static bool Reverse;

	ParticleSystem[] _MyParticle;
	
	bool _IsParticle = false;
	
	bool _Particle = false;
	
	float _DelatParticltTime = 0f;
	
	float _LastParticltTime = 0f;

	AnimationState _State;

	float _LastAnimationExtrasTime;

	bool _IsAnimationExtras=false;

	bool _AnimationExtras=false;

	float _DeltaAnimationExtrasTime=0;

	void Awake ()
	{
		Instance = this;
	}

	public static void Play (Animation ani, string name)
	{
		Instance._IsPlaying = true;
		
		Instance._Ani = ani;

		Instance._Name=name;
	}

	public static void PlayExtras(AnimationState state){
		Instance._State = state;
		Instance._IsAnimationExtras = true;
	}
	
	public static void Play (ParticleSystem[] p)
	{
		Instance._MyParticle = p;
		Instance._IsParticle = true;
	}

	public static void StopPlayAni ()
	{
		if (Instance._IsPlaying) {
			Instance._IsPlaying = false;
		}
	}

	public static void StopPlayParticle ()
	{
		if (Instance._Particle) {
			Instance._Particle = false;
		}
	}

	void Update ()
	{
		// The first frame after Play only resets the clock, so sampling starts one frame later.
		if (_IsPlaying) {
			_DelatTime = 0;
			
			_LastTime = Time.realtimeSinceStartup;
			
			_ProssTime = 0;
			
			_IsPlaying = false;
			
			_Playing = true;
		} else if (_Playing) {
			_DelatTime = Time.realtimeSinceStartup - _LastTime;
			
			_ProssTime += _DelatTime;
			
			_LastTime = Time.realtimeSinceStartup;
			
			// Normalized time is accumulated seconds divided by clip length: 0.5 s into a 2 s clip
			// gives 0.25.
			_Ani [_Name].normalizedTime = _ProssTime / _Ani [_Name].length;
			
			_Ani [_Name].enabled = true;
			
			_Ani.Sample ();
		}
		if (_IsParticle) {
			_LastParticltTime = Time.realtimeSinceStartup;
			
			_DelatTime = 0;
			
			_IsParticle = false;
			
			_Particle = true;
		} else if (_Particle) {	
			_DelatParticltTime = Time.realtimeSinceStartup - _LastParticltTime;
			
			_LastParticltTime = Time.realtimeSinceStartup;
			
			foreach (ParticleSystem p in _MyParticle) {	
				p.Simulate (_DelatParticltTime);
			}
		}
		
		if (_IsAnimationExtras) {
			_LastAnimationExtrasTime=Time.realtimeSinceStartup;
			_AnimationExtras=true;
			_IsAnimationExtras=false;
		} else if (_AnimationExtras) {
			Debug.Log(_State.wrapMode+"++++++"+_State.name+"+++++++"+_State.length);
			_State.weight = 1.0f;
			_State.enabled=true;
			_DeltaAnimationExtrasTime=Time.realtimeSinceStartup-_LastAnimationExtrasTime;
			// At the end, a looping state wraps to 0 and drops any overshoot; any other state
			// clamps to its length and this channel stops. Example: length 1, time 0.95 and 0.1 s
			// elapsed give 1.05, so a non-looping state ends at 1.
			if (_State.time+_DeltaAnimationExtrasTime>=_State.length) {
				if(_State.wrapMode==WrapMode.Loop){
					_State.time=0;
				}else{
					_State.time=_State.length;
					_AnimationExtras=false;
				}
			}else{
				_State.time+=_DeltaAnimationExtrasTime;
			}

			_LastAnimationExtrasTime=Time.realtimeSinceStartup;
		}
	}
}
