using UnityEngine;

// Whether the match is being recorded for a replay: on from the start of the match, off at half time and full time.
public class ReplayManager : MonoBehaviour
{
    public static bool isRecording = false;

    void Start()
    {
        isRecording = true;
    }

    public static void stopRecording()
    {
        isRecording = false;
    }
}
