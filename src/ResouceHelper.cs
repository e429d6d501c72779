/*
 * Instantiates UI prefabs from asset bundles and places objects under a parent. The widget helpers
 * turn a name into a bundle name, have ResourceManager load that bundle with its dependencies, and
 * read the prefab from the cached bundle. AddChild and AddInstance then zero the local transform
 * and copy the parent's layer. AddPoint and RemovePoint show and hide a child named "point", and
 * create it from its own bundle only the first time.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class ResouceHelper
{
    public static Dictionary<string, AudioClip> uiMusic = new Dictionary<string, AudioClip>();
    public static GameObject AddUIWidget(GameObject parent, string widgetName, Type type = null)
    {
        // "OnlineTips" becomes bundle "prefab_onlinetips", while the asset inside is still looked
        // up by the original-case name.
        string resName = "prefab_" + widgetName.ToLower();

        ResourceManager.LoadRes(resName);
        AssetBundle ab = ResourceManager.GetAssetBundleFromDic(resName);
        GameObject freshFB = ab.LoadAsset(widgetName) as GameObject;
        GameObject widget = AddChild(parent, freshFB);
        if (type != null)
        {
            // When a type is given, the component is attached through DLLManager.
            DLLManager.instance.AddComponent(widget, type);
        }
        return widget;

    }
    public static GameObject loadUIWidgetObject(string widgetName)
    {
        string resName = "prefab_" + widgetName.ToLower();

        ResourceManager.LoadRes(resName);
        AssetBundle ab = ResourceManager.GetAssetBundleFromDic(resName);
        GameObject freshFB = ab.LoadAsset(widgetName) as GameObject;
        return freshFB;

    }

    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        // On null input an error is logged and a new empty object is returned instead of null.
        if (prefab == null || parent == null)
        {
            Debug.LogError("添加子对象不能创空值");
            return new GameObject();
        }
        GameObject go = GameObject.Instantiate(prefab) as GameObject;
        if (go != null && parent != null)
        {
            Transform t = go.transform;
            t.parent = parent.transform;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            // The child takes the parent's layer, so it is culled and rendered with the parent.
            go.layer = parent.layer;
        }
        return go;
    }
    /// <summary>
    /// Reparents an existing object instead of cloning it.
    /// </summary>
    public static GameObject AddInstance(GameObject parent, GameObject instance)
    {
        if (instance == null || parent == null)
        {
            Debug.LogError("添加子对象不能创空值");
            return new GameObject();
        }
        if (instance != null && parent != null)
        {
            Transform t = instance.transform;
            t.parent = parent.transform;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            instance.layer = parent.layer;
        }
        return instance;
    }

    public static void AddPoint(GameObject parent, Vector2 pos)
    {
        if (parent == null)
        {
            return;
        }
        // An existing point is only re-activated, so pos applies only when the point is first
        // created.
        if (parent.transform.FindChild("point"))
        {
            parent.transform.FindChild("point").gameObject.SetActive(true);
            return;
        }
        string resName = "prefab_point";
        ResourceManager.LoadRes(resName);
        AssetBundle ab = ResourceManager.GetAssetBundleFromDic(resName);
        GameObject prefab = GameObject.Instantiate(ab.LoadAsset("point")) as GameObject;
        if (prefab != null)
        {
            Transform t = prefab.transform;
            t.parent = parent.transform;
            t.localPosition = new Vector3(pos.x, pos.y, 0);
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            // The fixed name lets later AddPoint and RemovePoint calls find this child.
            prefab.name = "point";
            prefab.layer = parent.layer;
            if (parent.GetComponent<UISprite>())
            {
                // Five above the parent sprite's depth, so the point draws over the parent.
                prefab.GetComponent<UISprite>().depth = parent.GetComponent<UISprite>().depth + 5;
            }
        }
    }
    public static void RemovePoint(GameObject parent)
    {
        if (parent == null)
        {
            return;
        }
        if (parent.transform.FindChild("point"))
        {
            // Hidden rather than destroyed, so AddPoint can reuse it.
            parent.transform.FindChild("point").gameObject.SetActive(false);
        }
    }
}
