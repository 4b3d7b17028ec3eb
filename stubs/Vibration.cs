// Stand-in for the Android vibration plug-in: there is no device here, so each vibration is
// reported with its length.
public static class Vibration
{
    public static void Vibrate(long milliseconds) => UnityEngine.Debug.Log("vibrate " + milliseconds + " ms");
}
