/*
 * Sets shadow falloff, light direction and shadow color on the shared material whenever it is
 * enabled, in the editor too.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SetShadowData : MonoBehaviour {

	void OnEnable()
	{
		Material mat = GetComponent<MeshRenderer> ().sharedMaterial;
		mat.SetFloat ("_ShadowFalloff", 0.3f);
		mat.SetVector ("_LightDir", new Vector4 (0, -1, 0, 0));
		mat.SetColor ("_ShadowColor", Color.black);
	}

}
