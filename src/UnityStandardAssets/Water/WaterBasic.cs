/*
 * Scrolls the renderer's shared material waves every frame, in edit mode too, by writing a wrapped
 * _WaveOffset built from WaveSpeed and _WaveScale.
 */
using UnityEngine;

namespace UnityStandardAssets.Water
{
    [ExecuteInEditMode]
    public class WaterBasic : MonoBehaviour
    {
        private void Update()
        {
            Renderer r = GetComponent<Renderer>();
            if (!r)
            {
                return;
            }
            Material mat = r.sharedMaterial;
            if (!mat)
            {
                return;
            }

            // Texture animation, handled in script rather than shader to save GPU ALU instructions
            Vector4 waveSpeed = mat.GetVector("WaveSpeed");
            float waveScale = mat.GetFloat("_WaveScale");
            float t = Time.time / 20.0f;

            // Example: WaveSpeed.x 2, _WaveScale 0.5 and Time.time 40 give t 2 and an x offset of
            // 2, which Repeat wraps to 0, so offsets stay within 0 to 1.
            Vector4 offset4 = waveSpeed * (t * waveScale);
            Vector4 offsetClamped = new Vector4(Mathf.Repeat(offset4.x, 1.0f), Mathf.Repeat(offset4.y, 1.0f),
                Mathf.Repeat(offset4.z, 1.0f), Mathf.Repeat(offset4.w, 1.0f));
            mat.SetVector("_WaveOffset", offsetClamped);
        }
    }
}
