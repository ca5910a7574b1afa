using UnityEngine;
[ExecuteInEditMode]
// Attached to exitPuzzle camera, call when projection matrix changes.
public class DepthTexture : MonoBehaviour
{
    Camera cam;
    // Start is called before the first frame update
    void Start()
    {
        cam = GetComponent<Camera>();
        // Under ExecuteInEditMode this also runs in the editor, so the depth texture is available
        // while editing.
        cam.depthTextureMode = DepthTextureMode.Depth;
    }
}
