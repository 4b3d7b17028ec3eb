using UnityEngine;
public class PixelPerfectCamera : MonoBehaviour {
    // --- CHANGEABLE VALUES ---
    public Vector2 nativeResolution = new Vector2(240, 160);
    // --- CORRESPONDING VALUES ---
    public static float pixelsToUnits = 1f;
    public static float scale = 1f;
    void Awake() {
        var camera = GetComponent<Camera>();        //store this camera compoennt
        if (camera.orthographic) {
            // A 160 pixel native height on a 1080 pixel screen gives scale 6.75.
            scale = Screen.height / nativeResolution.y;     //calculate the device scale from dividing its size in the y axis over its resolution
            // pixelsToUnits is static, so it is set from the scale on each Awake rather than multiplied.
            pixelsToUnits = scale;                          //find pixels to unit to account for the x axis pixels
            // Half the screen height in units; 1080 / 2 / 6.75 gives 80.
            camera.orthographicSize = Screen.height / 2.0f / pixelsToUnits;
        }
    }
}
