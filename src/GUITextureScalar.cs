/*
 * Scales a GUITexture's pixel inset rectangle, position and size alike, by the screen width or
 * height divided by scaleBase, from the inset captured in Awake.
 */
using UnityEngine;

public class GUITextureScalar : MonoBehaviour {
    public enum scaleModes {Width,Height};
    public scaleModes ScaleMode;

    public float scaleBase = 640f;

    private Rect _baseSize;

    private float scale;
    private int prevValue;

    private void Awake () {
        _baseSize = guiTexture.pixelInset;
    }

    /// <summary>
    /// Recomputes only when the chosen dimension differs from the last one seen; height 480 with
    /// scaleBase 640 gives scale 0.75, so a 100-wide inset becomes 75.
    /// </summary>
    private void Update () {
        if (ScaleMode == scaleModes.Width) {
            if (prevValue != Screen.width) {
                prevValue = Screen.width;
                scale = Screen.width / scaleBase;

                guiTexture.pixelInset = new Rect(_baseSize.x * scale, _baseSize.y * scale, _baseSize.width * scale, _baseSize.height * scale);
            }
        } else {
            if (prevValue != Screen.height) {
                prevValue = Screen.height;
                scale = Screen.height / scaleBase;
                guiTexture.pixelInset = new Rect(_baseSize.x * scale, _baseSize.y * scale, _baseSize.width * scale, _baseSize.height * scale);
            }
        }
    }
}
