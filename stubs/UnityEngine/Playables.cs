// Stand-in for Unity's engine: a timeline director with no timeline; it only keeps whether it plays.
namespace UnityEngine.Playables
{
    public enum PlayState { Paused, Playing }

    public class PlayableDirector : Behaviour
    {
        public PlayState state { get; private set; }

        public void Play() => state = PlayState.Playing;
        public void Stop() => state = PlayState.Paused;
    }
}
