// Stand-in for Unity's audio: there is no sound device. A clip is a blank asset with a length; a
// source keeps its clip, volume and loop, and its playing and paused state on game time.
using System;
using StandIn;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length = 1f;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        [NonSerialized] bool playing;
        [NonSerialized] bool paused;
        [NonSerialized] float playedBefore;
        [NonSerialized] float resumedAt;

        public bool isPlaying
        {
            get
            {
                if (!playing || paused) return false;
                if (loop || clip == null) return loop && clip != null;
                return playedBefore + Engine.GameTime - resumedAt < clip.length;
            }
        }

        public void Play()
        {
            playing = true;
            paused = false;
            playedBefore = 0f;
            resumedAt = Engine.GameTime;
        }

        public void Stop() { playing = false; paused = false; }

        public void Pause()
        {
            if (!playing || paused) return;
            playedBefore += Engine.GameTime - resumedAt;
            paused = true;
        }

        public void UnPause()
        {
            if (!paused) return;
            paused = false;
            resumedAt = Engine.GameTime;
        }
    }
}
