/*
 * Wraps the Moments Recorder on the UI camera, passing on record, pause, save and reset calls and
 * tracking save results through the recorder's callbacks. Save clears lastFile, so Saved stays
 * false until OnFileSaved reports the written path.
 */
using Moments;
using SolvoVik.Utilities;
using UnityEngine;


public class OpusRecorder : MonoBehaviour
{
    public string lastFile = string.Empty;
    private Recorder recorder;
    public float progress;
    private bool isSaving;

    private void Start()
    {
        // Needs a Recorder component on the cached UI camera, and the handlers are attached here,
        // before any Record or Save call.
        recorder = TSRootBehaviour<CameraGroupController>.Instance.cacheUICam.GetComponent<Recorder>();
        recorder.OnPreProcessingDone = OnProcessingDone;
        recorder.OnFileSaveProgress = OnFileSaveProgress;
        recorder.OnFileSaved = OnFileSaved;
    }

    private void OnProcessingDone()
    {
        isSaving = true;
    }

    private void OnFileSaveProgress(int id, float percent)
    {
        // Scales the reported value by 100, so 0.25 becomes 25.
        progress = percent * 100;
    }

    private void OnFileSaved(int id, string filepath)
    {
        lastFile = filepath;
        isSaving = false;
    }

    private void OnDestroy()
    {
        recorder.FlushMemory();
    }

    public void Record()
    {
        recorder.Record();
    }

    public void Pause()
    {
        recorder.Pause();
    }

    public void Save()
    {
        lastFile = string.Empty;
        recorder.Save(ConstValue.CAPTURE_RECT); //SNS Single
        progress = 0;
    }

    public void Reset()
    {
        recorder.Reset();
    }

    public bool Saved
    {
        get { return !string.IsNullOrEmpty(lastFile); }
    }
    public Texture2D CurrentFrame { get { return recorder.CurrentFrame; } }
}
