/*
 * Switches every renderer under a transform to an additive particle shader when type is 1, and to
 * an alpha-blended one for any other type.
 */
using UnityEngine;

public class ShowEffect
{
	public static void SetShader(int type, Transform transform)
	{
		Renderer[] componentsInChildren = transform.GetComponentsInChildren<Renderer>();
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			if (type == 1)
			{
				// This changes the shared material, so every object using that material changes
				// too.
				componentsInChildren[i].sharedMaterial.shader = Shader.Find("Particles/Additive");
			}
			else
			{
				componentsInChildren[i].sharedMaterial.shader = Shader.Find("Particles/Alpha Blended");
			}
		}
	}
}
