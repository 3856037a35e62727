/*
 * Plays a VideoClip or URL into a RawImage by copying the VideoPlayer's texture on every Update
 * while it plays. Init must run first: it adds the VideoPlayer and AudioSource components, routes
 * audio track 0 through that AudioSource and hooks the player's events. A Set call stores a start
 * frame or time and an end frame, then prepares the video asynchronously. After that,
 * PrepareComplete seeks, FrameReady pauses at the end frame, and LoopPointReached or the Update
 * poll finishes the clip, with each step reported through prepareFun, pauseFun and endFun.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

public class MyRawImgVideoPlayer : MonoBehaviour
{
    /// <summary>
    /// prepareFun receives the frame after the start seek, pauseFun the frame at which playback
    /// paused, and endFun always receives 0.
    /// </summary>
    public delegate void MyVideoPlayerFunction(long _frame);
    public MyVideoPlayerFunction prepareFun = null;
    public MyVideoPlayerFunction pauseFun = null;
    public MyVideoPlayerFunction endFun = null;


    /// <summary>
    /// Update fills this with the player's texture; when it is unset, nothing is drawn here.
    /// </summary>
    public RawImage videoImg;
    private VideoPlayer videoPlayer;
    private AudioSource audioSource;
    /// <summary>
    /// These start and end markers are shared between the Set methods and the event handlers. A
    /// value of 0 or below means unset, and the Set methods default them to -1.
    /// </summary>
    private long startFrame = 0;
    private long endFrame = 0;
    private double startTime = 0;
    /// <summary>
    /// This one-shot request is set by Fast and cleared by the next FrameReady after it jumps near
    /// the end.
    /// </summary>
    private bool isFast = false;
    /// <summary>
    /// While true, end detection runs in Update instead of LoopPointReached; SetIsUpdateCheckEnd
    /// keeps the two exclusive.
    /// </summary>
    private bool isUpdateCheckEnd = false;
    /// <summary>
    /// This is how many seconds before the computed clip length Update treats playback as finished.
    /// </summary>
    private const float OFFSET_OVER_TIME = 0.1f;


    public void Init(VideoSource _videoSource)
    {
        // Each call adds a new VideoPlayer and AudioSource, so a second call adds another pair and
        // leaves the first pair's handlers attached.
        videoPlayer = gameObject.AddComponent<VideoPlayer>();
        audioSource = gameObject.AddComponent<AudioSource>();
        audioSource.volume = MyGirl.dataMgr.sound.GetMusicVol();
        // The chosen source decides which setter works: SetVideoClip acts only on a VideoClip
        // source, and the URL setters only on a Url source.
        videoPlayer.source = _videoSource;
        videoPlayer.errorReceived += Error;//监听报错
        videoPlayer.prepareCompleted += PrepareComplete;//准备好可以播放
        videoPlayer.frameReady += FrameReady;
        videoPlayer.loopPointReached += LoopPointReached;
        // Without this flag, FrameReady never fires, and neither the end-frame pause nor Fast
        // works.
        videoPlayer.sendFrameReadyEvents = true;
        videoPlayer.playOnAwake = false;
        videoPlayer.audioOutputMode = VideoAudioOutputMode.AudioSource;
        videoPlayer.EnableAudioTrack(0, true);
        audioSource.playOnAwake = false;
    }

    void Update()
    {
        // The texture is copied only while playing, so after Pause or Stop the RawImage keeps the
        // last frame it was given.
        if (videoPlayer != null && videoPlayer.isPlaying && videoImg != null)
        {
            videoImg.texture = videoPlayer.texture;
        }

        // Clip length is frameCount divided by frameRate: 300 frames at 30 fps is 10 s, so this
        // branch fires once time reaches 9.9 s. Stop ends a one-shot clip here, but a looping clip
        // keeps playing, so endFun can run on several Updates within that last tenth of a second.
        if (videoPlayer != null && videoPlayer.isPlaying && isUpdateCheckEnd && (double)videoPlayer.frameCount / (double)videoPlayer.frameRate - videoPlayer.time <= OFFSET_OVER_TIME)
        {
            isFast = false;
            if (!videoPlayer.isLooping)
            {
                Stop();
            }
            if (endFun != null)
            {
                endFun(0);
            }
        }
    }

    void Error(VideoPlayer _player, string _error)
    {
        if (videoPlayer != null)
        {
            Debug.Log("Video Error : " + videoPlayer.url);
            Debug.Log("Video Error : " + _error);
        }
    }

    void PrepareComplete(VideoPlayer _player)
    {
        // startTime wins over startFrame, and only values above 0 seek. SetUrlFrame clears
        // startTime, so a time left from an earlier video does not override its frame.
        if (startTime > 0)
        {
            videoPlayer.time = startTime;
        }
        else if (startFrame > 0)
        {
            videoPlayer.frame = startFrame;
        }
        if (prepareFun != null)
        {
            prepareFun(videoPlayer.frame);
        }
    }

    void FrameReady(VideoPlayer _player, long _frame)
    {
        // Fast is honored on the next decoded frame. With endFrame 120 the player seeks to 117;
        // with no endFrame and 240 frames it seeks to 237.
        if (isFast)
        {
            isFast = false;
            if (endFrame > 0)
            {
                videoPlayer.frame = endFrame - 3;
            }
            else
            {
                videoPlayer.frame = (long)videoPlayer.frameCount - 3;
            }
        }

        // The <= test means a frame that lands past endFrame still pauses. The test uses this
        // event's frame, not the frame Fast just sought.
        if (endFrame > 0 && endFrame <= _frame)
        {
            isFast = false;
            Pause();
            if (pauseFun != null)
            {
                pauseFun(_frame);
            }
        }
    }


    /// <summary>
    /// With an endFrame set, reaching the clip end pauses and calls pauseFun, even on a looping
    /// clip. Without an endFrame, a non-looping clip stops and endFun fires. While isUpdateCheckEnd
    /// is on, this handler is unsubscribed.
    /// </summary>
    void LoopPointReached(VideoPlayer _player)
    {
        long frame = _player.frame;

        if (endFrame > 0)
        {
            // frameCount is unsigned, so frame is cast; a frame of -1 becomes ulong.MaxValue and
            // counts as past the end.
            if ((ulong)frame >= _player.frameCount)
            {
                isFast = false;
                Pause();
                //如果设置了暂停帧，那么到达视频结尾帧就暂停
                if (pauseFun != null)
                {
                    pauseFun(_player.frame);
                }
            }
            else if (frame >= endFrame)
            {
                isFast = false;
                //如果设置了暂停帧，那么播放到暂停帧就要暂停
                Pause();
                if (pauseFun != null)
                {
                    pauseFun(_player.frame);
                }
            }
        }
        else
        {
            if ((ulong)frame >= _player.frameCount)
            {
                isFast = false;
                if (!_player.isLooping)
                {
                    Stop();
                }
                if (endFun != null)
                {
                    endFun(0);
                }
            }
        }
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    //准备VideoClip
    public void SetVideoClip(VideoClip _clip, bool _isLoop, long _startFrame = -1, long _endFrame = -1)
    {
        // The call is ignored unless Init chose VideoSource.VideoClip and _clip is non-null.
        // startTime is left as it was, and PrepareComplete prefers any positive startTime over the
        // startFrame set here.
        if (videoPlayer != null && videoPlayer.source == VideoSource.VideoClip && _clip != null)
        {
            videoPlayer.isLooping = _isLoop;
            videoPlayer.clip = _clip;
            videoPlayer.SetTargetAudioSource(0, audioSource);
            startFrame = _startFrame;
            endFrame = _endFrame;
            // Prepare is asynchronous, so the seek and prepareFun happen later, in
            // PrepareComplete.
            videoPlayer.Prepare();
        }
    }


    //网络视频
    public void SetUrlFrame(string _url, bool _isLoop = false, long _startFrame = -1, long _endFrame = -1)
    {
        if (videoPlayer != null && videoPlayer.source == VideoSource.Url && !string.IsNullOrEmpty(_url))
        {
            startFrame = _startFrame;
            startTime = -1;
            endFrame = _endFrame;
            videoPlayer.isLooping = _isLoop;
            videoPlayer.url = _url;
            // The audio target and track count are set before Prepare so the URL's first audio
            // track plays through this AudioSource.
            videoPlayer.SetTargetAudioSource(0, audioSource);
            videoPlayer.controlledAudioTrackCount = 1;
            videoPlayer.Prepare();
        }
    }

    //网络视频
    public void SetUrlTime(string _url, bool _isLoop, double _startTime = -1, long _endFrame = -1)
    {
        if (videoPlayer != null && videoPlayer.source == VideoSource.Url && !string.IsNullOrEmpty(_url))
        {
            // startFrame is left as it was, so a _startTime of 0 or below falls back to the last
            // stored startFrame in PrepareComplete.
            startTime = _startTime;
            endFrame = _endFrame;
            videoPlayer.isLooping = _isLoop;
            videoPlayer.url = _url;
            videoPlayer.SetTargetAudioSource(0, audioSource);
            videoPlayer.controlledAudioTrackCount = 1;
            videoPlayer.Prepare();
        }
    }

    //准备跳转视频
    public void SetFrame(long _startFrame = -1, long _endFrame = -1)
    {
        // The seek happens at once only when the player is prepared and startFrame is positive;
        // otherwise the values wait for the next PrepareComplete. endFrame updates either way, so
        // this can move the pause point during playback.
        startFrame = _startFrame;
        endFrame = _endFrame;
        if (videoPlayer != null && startFrame > 0 && videoPlayer.isPrepared)
        {
            videoPlayer.frame = startFrame;
        }
    }

    //准备跳转视频
    public void SetTime(double _startTime, long _endFrame = -1)
    {
        // The seek happens at once only when canSetTime allows it. The stored startTime also
        // overrides startFrame at the next prepare.
        endFrame = _endFrame;
        startTime = _startTime;
        if (videoPlayer != null && videoPlayer.canSetTime && startTime > 0)
        {
            videoPlayer.time = _startTime;
        }
    }

    public void Play()
    {
        if (videoPlayer != null)
        {
            // The music volume is reapplied on every Play, so a volume change made while paused
            // takes effect on resume.
            audioSource.volume = MyGirl.dataMgr.sound.GetMusicVol();
            videoPlayer.Play();
        }
    }

    public void Pause()
    {
        if (videoPlayer != null)
        {
            videoPlayer.Pause();
        }
    }

    public void Stop()
    {
        if (videoPlayer != null)
        {
            videoPlayer.Stop();
        }
    }

    public void Clear()
    {
        // All three callbacks are dropped before stopping, so a reused instance does not notify
        // its previous caller. The start and end markers are kept.
        prepareFun = null;
        pauseFun = null;
        endFun = null;
        isFast = false;
        Stop();
    }

    public void Fast()
    {
        isFast = true;
    }

    public bool IsSameVideoClip(string _name)
    {
        // Matches by clip name only, and returns false whenever the source is a URL.
        if (videoPlayer != null && videoPlayer.source == VideoSource.VideoClip && videoPlayer.clip != null && videoPlayer.clip.name == _name)
        {
            return true;
        }
        return false;
    }

    public bool IsSameUrl(string _url)
    {
        if (videoPlayer != null && videoPlayer.source == VideoSource.Url && !string.IsNullOrEmpty(videoPlayer.url) && videoPlayer.url == _url)
        {
            return true;
        }
        return false;
    }

    public void SetIsUpdateCheckEnd(bool _isCheck)
    {
        // Acts only on a real change, so LoopPointReached is never subscribed twice. Init must
        // have run, since videoPlayer is used here without a null check.
        if (!isUpdateCheckEnd && _isCheck)
        {
            isUpdateCheckEnd = _isCheck;
            videoPlayer.loopPointReached -= LoopPointReached;
		}
        else if (isUpdateCheckEnd && !_isCheck)
        {
            isUpdateCheckEnd = _isCheck;
            videoPlayer.loopPointReached += LoopPointReached;
        }
    }

    public void SetAutoPlay(bool _state)
    {
        // Init must have run first, and Init itself sets playOnAwake to false.
        videoPlayer.playOnAwake = _state;
    }
}
