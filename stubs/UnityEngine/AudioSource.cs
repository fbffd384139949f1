// Stand-in for UnityEngine.AudioSource: keeps what it plays and tells the host's output, as a speaker would.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        bool playing;

        public AudioClip clip;
        public float volume = 1f;

        /// <summary>
        /// Stays true until Pause or Stop here; Unity's turns false once a clip ends.
        /// </summary>
        public bool isPlaying { get { return playing; } }

        public void Play()
        {
            playing = true;
            Engine.Output("[sound] play " + (clip == null ? "nothing" : clip.name) + " on " + name);
        }
        public void Pause()
        {
            if (playing) Engine.Output("[sound] pause " + (clip == null ? "nothing" : clip.name) + " on " + name);
            playing = false;
        }
        public void Stop()
        {
            if (playing) Engine.Output("[sound] stop " + (clip == null ? "nothing" : clip.name) + " on " + name);
            playing = false;
        }
        public void PlayOneShot(AudioClip shot, float volumeScale)
        {
            Engine.Output("[sound] " + (shot == null ? "nothing" : shot.name));
        }
    }
}
