/*
 * Scales a GUIText's pixel offset and font size by the screen width or height divided by
 * scaleBase, starting from the values captured in Awake.
 */
using UnityEngine;

public class GUITextScalar : MonoBehaviour {
    public enum scaleModes {Width,Height};
    public scaleModes ScaleMode;

    public float scaleBase = 640f;

    private Vector2 _basePosition;
    private int _baseFontSize;

    private float scale;
    private int prevValue;

    private void Awake () {
        _basePosition = guiText.pixelOffset;
        _baseFontSize = guiText.fontSize;
    }

    /// <summary>
    /// prevValue starts at 0, so the first Update with a nonzero size applies scaling; width 1280
    /// with scaleBase 640 gives scale 2, doubling offset and font size.
    /// </summary>
    private void Update () {
        if (ScaleMode == scaleModes.Width) {
            if (prevValue != Screen.width) {
                prevValue = Screen.width;
                scale = Screen.width / scaleBase;

                guiText.pixelOffset = new Vector2(_basePosition.x * scale, _basePosition.y *scale);
                // The cast truncates: font size 15 at scale 1.5 becomes 22.
                guiText.fontSize = (int)(_baseFontSize * scale);
            }
        } else {
            if (prevValue != Screen.height) {
                prevValue = Screen.height;
                scale = Screen.height / scaleBase;

                guiText.pixelOffset = new Vector2(_basePosition.x * scale, _basePosition.y * scale);
                guiText.fontSize = (int)(_baseFontSize * scale);
            }
        }
    }
}
