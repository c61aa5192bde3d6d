// Stand-in for the Unity engine's audio: nothing is heard; a played clip prints `sound: NAME`
// while the global listener volume is above zero.
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play() { Sound(clip); }

        public void PlayOneShot(AudioClip one) { Sound(one); }

        void Sound(AudioClip c)
        {
            if (isActiveAndEnabled && c != null && AudioListener.volume > 0) Debug.Log("sound: " + c.name);
        }
    }
}
