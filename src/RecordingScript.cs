using UnityEngine;

/// <summary>
/// Tracks a two-step button: first click starts recording once allowed, second click marks it
/// stopped.
/// </summary>
public class RecordingScript : MonoBehaviour {
	bool recording;
	bool stopped;
	bool canRecord;
	/// <summary>
	/// Marks the recording as possible once the recorder reports that it is ready.
	/// </summary>
	/// <param name="enabled">If set to <c>true</c> we will set recording button to active.</param>
	public void OnReadyForRecording(bool enabled)
	{
		// A false report never clears canRecord once set.
		if (enabled) {
			canRecord = true;
		}
	}
	void Start()
	{
	}
	public void recordingClicked()
	{
		if (!recording) {
			if (canRecord) {
				recording = true;
			}
		} else {
			if (!stopped) {
				stopped = true;
			} else {
			}
		}
	}
}
