/*
 * Scrolls the water material's waves each frame, even in the editor, by writing a wave offset that
 * grows with time.
 */
using UnityEngine;

namespace UnityStandardAssets.Water
{
	[ExecuteInEditMode]
	public class WaterBasic : MonoBehaviour {
		void Update()
		{
			Renderer renderer = GetComponent<Renderer>();
			if (!renderer)
				return;
			
			Material mat = renderer.sharedMaterial;
			if (!mat)
				return;

			Vector4 waveSpeed = mat.GetVector("WaveSpeed");
			float waveScale = mat.GetFloat("_WaveScale");
			
			// Each offset component is WaveSpeed times time/20 times _WaveScale, wrapped into
			// [0,1): speed 2, scale 0.5, time 50 give 2.5, stored as 0.5.
			float t = (Time.time/20.0f);
			
			Vector4 offset4 = waveSpeed * (t * waveScale);
			Vector4 offsetClamped = new Vector4(Mathf.Repeat(offset4.x, 1.0f), Mathf.Repeat(offset4.y, 1.0f), Mathf.Repeat(offset4.z, 1.0f), Mathf.Repeat(offset4.w, 1.0f));
			mat.SetVector("_WaveOffset", offsetClamped);
		}
	}
}
