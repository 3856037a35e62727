// Stand-in of the Unity engine (UnityEngine.Video): only what SteamDWDLL calls.
// No video decoder here: VideoPlayer holds its state. Prepare (or Play) reports prepareCompleted on
// the next frame; no frames are decoded, so frameReady and loopPointReached are never raised.
using System;
using System.Collections.Generic;

namespace UnityEngine.Video
{
    public enum VideoSource { VideoClip = 0, Url = 1 }
    public enum VideoAudioOutputMode { AudioSource = 1 }

    public sealed class VideoClip : Object { }

    public sealed class VideoPlayer : Behaviour
    {
        public delegate void EventHandler(VideoPlayer source);
        public delegate void ErrorEventHandler(VideoPlayer source, string message);
        public delegate void FrameReadyEventHandler(VideoPlayer source, long frameIdx);

#pragma warning disable CS0067 // raised by a decoder, which is not here
        public event EventHandler prepareCompleted;
        public event EventHandler loopPointReached;
        public event ErrorEventHandler errorReceived;
        public event FrameReadyEventHandler frameReady;
#pragma warning restore CS0067

        public VideoSource source { get; set; }
        public string url { get; set; } = "";
        public VideoClip clip { get; set; }
        public bool isLooping { get; set; }
        public bool playOnAwake { get; set; } = true;
        public bool sendFrameReadyEvents { get; set; }
        public VideoAudioOutputMode audioOutputMode { get; set; }
        public ushort controlledAudioTrackCount { get; set; }
        public bool isPlaying { get; private set; }
        public bool isPrepared { get; private set; }
        public bool canSetTime { get { return true; } }
        public long frame { get; set; } = -1;
        public double time { get; set; }
        // A blank clip: no frames, no rate (so frameCount / frameRate is NaN, not an end time).
        public ulong frameCount { get { return 0UL; } }
        public float frameRate { get { return 0f; } }
        // Nothing is decoded: no frame texture.
        public Texture texture { get { return null; } }

        [NonSerialized] bool preparing;
        static readonly List<VideoPlayer> pending = new List<VideoPlayer>();

        public void Prepare()
        {
            if (isPrepared || preparing) return;
            preparing = true;
            lock (pending) pending.Add(this);
        }
        public void Play() { Prepare(); isPlaying = true; }
        public void Pause() { isPlaying = false; }
        public void Stop() { isPlaying = false; isPrepared = false; preparing = false; frame = -1; time = 0; }
        public void EnableAudioTrack(ushort trackIndex, bool enabled) { }
        public void SetTargetAudioSource(ushort trackIndex, AudioSource source) { }

        // Called once a frame by EngineLoop.
        internal static void StepAll()
        {
            VideoPlayer[] due;
            lock (pending) { due = pending.ToArray(); pending.Clear(); }
            foreach (VideoPlayer v in due)
            {
                if (!v.preparing || v.destroyed) continue;
                v.preparing = false;
                v.isPrepared = true;
                v.frame = 0;
                EventHandler h = v.prepareCompleted;
                if (h != null)
                {
                    try { h(v); }
                    catch (Exception e) { Debug.LogException(e); }
                }
            }
        }

        internal static void ResetAll() { lock (pending) pending.Clear(); }
    }
}
