// Stand-in for the game engine, which these machines lack: only the members that the game calls.
namespace UnityEngine
{
    /// <summary>
    /// No sound is played: the source keeps whether it was started and counts its one-shots.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public bool loop;
        public bool isPlaying { get; private set; }
        public int oneShots { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void PlayOneShot(AudioClip clip)
        {
            oneShots++;
        }
    }
}
