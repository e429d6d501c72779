/*
 * Forces one render queue value onto every material of every child renderer, so this UI draws in a
 * fixed order. It runs in the editor too and can stop itself after one pass in play mode.
 */
using UnityEngine;

[ExecuteInEditMode]
/// <summary>
/// 设置UI的RenderQueue值，避免界面显示的层级出现差异
/// </summary>
public class SZUIRenderQueue : MonoBehaviour
{
    public int renderQueue = 3000;//界面默认的RenderQueue值

    public bool runOnlyOnce = false;
    void Start()
    {

        // Calling Update here applies the queue before the first frame is drawn.
        Update();
    }

    void Update()
    {

        var mats = GetComponentsInChildren<Renderer>();
        foreach (var mat in mats)
        {
            if (mat != null)
            {
                // Writing through sharedMaterials changes the material assets, so every other
                // renderer sharing them gets the same queue.
                var matList = mat.sharedMaterials;
                if (matList != null)
                    for (var i = 0; i < matList.Length; i++)
                    {
                        if (matList[i] == null)
                        {
                            continue;
                        }
                        matList[i].renderQueue = renderQueue;
                    }
            }
        }



        // In edit mode the pass repeats every frame even with runOnlyOnce set.
        if (runOnlyOnce && Application.isPlaying)
            enabled = false;

    }
}
