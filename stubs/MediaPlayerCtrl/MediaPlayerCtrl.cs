// Stand-in for EasyMovieTexture's MediaPlayerCtrl (video player): no real video; a loaded clip "plays" for StandInDuration seconds of simulated time, then ends.
using UnityEngine;

public class MediaPlayerCtrl : MonoBehaviour
{
    public enum MEDIAPLAYER_STATE
    {
        NOT_READY = 0,
        READY = 1,
        END = 2,
        PLAYING = 3,
        PAUSED = 4,
        STOPPED = 5,
        ERROR = 6
    }

    public enum MEDIAPLAYER_ERROR
    {
        MEDIA_ERROR_NOT_VALID_FOR_PROGRESSIVE_PLAYBACK = 200,
        MEDIA_ERROR_IO = -1004,
        MEDIA_ERROR_MALFORMED = -1007,
        MEDIA_ERROR_TIMED_OUT = -110,
        MEDIA_ERROR_UNSUPPORTED = -1010,
        MEDIA_ERROR_SERVER_DIED = 100,
        MEDIA_ERROR_UNKNOWN = 1
    }

    public delegate void VideoEnd();

    public delegate void VideoReady();

    public delegate void VideoError(MEDIAPLAYER_ERROR errorCode, MEDIAPLAYER_ERROR errorCodeExtra);

    public delegate void VideoFirstFrameReady();

    public string m_strFileName;
    public bool m_bAutoPlay = true;

    // Length of every clip, in seconds of simulated time (there is no real video to measure).
    public float StandInDuration = 3f;

    public VideoEnd OnEnd;
    public VideoReady OnReady;
    public VideoError OnVideoError;
    public VideoFirstFrameReady OnVideoFirstFrameReady;

    private MEDIAPLAYER_STATE _state = MEDIAPLAYER_STATE.NOT_READY;
    private bool _loading;
    private float _position;

    /// <summary>
    /// Nothing is opened: any name, even one naming no file, turns READY next frame and
    /// OnVideoError is never raised, whereas the plug-in reports load failures through it.
    /// </summary>
    public void Load(string strFileName)
    {
        m_strFileName = strFileName;
        _state = MEDIAPLAYER_STATE.NOT_READY;
        _loading = true;
        _position = 0f;
    }

    public void Play()
    {
        if (_state == MEDIAPLAYER_STATE.NOT_READY || _state == MEDIAPLAYER_STATE.ERROR)
        {
            return;
        }
        if (_state == MEDIAPLAYER_STATE.END || _state == MEDIAPLAYER_STATE.STOPPED)
        {
            _position = 0f;
        }
        var first = _position == 0f;
        _state = MEDIAPLAYER_STATE.PLAYING;
        if (first && OnVideoFirstFrameReady != null)
        {
            OnVideoFirstFrameReady();
        }
    }

    public void Pause()
    {
        if (_state == MEDIAPLAYER_STATE.PLAYING)
        {
            _state = MEDIAPLAYER_STATE.PAUSED;
        }
    }

    public void Stop()
    {
        if (_state == MEDIAPLAYER_STATE.PLAYING || _state == MEDIAPLAYER_STATE.PAUSED)
        {
            _state = MEDIAPLAYER_STATE.STOPPED;
        }
    }

    public MEDIAPLAYER_STATE GetCurrentState()
    {
        return _state;
    }

    // In milliseconds, like the plug-in.
    public int GetDuration()
    {
        return _state == MEDIAPLAYER_STATE.NOT_READY ? 0 : Mathf.RoundToInt(StandInDuration * 1000f);
    }

    // Load -> READY in the next frame (OnReady) -> PLAYING in the frame after when auto-playing -> END after the clip's length (OnEnd).
    private void Update()
    {
        if (_loading)
        {
            _loading = false;
            _state = MEDIAPLAYER_STATE.READY;
            if (OnReady != null)
            {
                OnReady();
            }
            return;
        }
        if (_state == MEDIAPLAYER_STATE.READY && m_bAutoPlay)
        {
            Play();
        }
        else if (_state == MEDIAPLAYER_STATE.PLAYING)
        {
            _position += Time.deltaTime;
            if (_position >= StandInDuration)
            {
                _state = MEDIAPLAYER_STATE.END;
                if (OnEnd != null)
                {
                    OnEnd();
                }
            }
        }
    }
}
