/*
 * Makes a Spine character in the UI clickable. A click plays a random animation whose name
 * contains "attack" and then returns to a looping idle. Awake adds a box collider if none exists
 * and sizes it for the figure. The grey and normal methods switch the materials to a flash shader
 * and set its _Color value.
 */
using UnityEngine;
using System.Collections.Generic;
using Spine;

public class UISpineAnim : MonoBehaviour {

    List<string> animNames;
    BoxCollider boxCollider;
    SkeletonAnimation anim;

    void Awake()
    {
        boxCollider = GetComponent<BoxCollider>();
        if (boxCollider == null)
        {
            boxCollider = gameObject.AddComponent<BoxCollider>();
        }

        MeshRenderer mr = GetComponent<MeshRenderer>();

        boxCollider.center = new Vector3(0f,1.5f,0f);
        boxCollider.size = new Vector3(2.5f,3.3f,0f);

        anim = GetComponent<SkeletonAnimation>();

        ExposedList<Spine.Animation> aa = GetComponent<SkeletonAnimation>().Skeleton.Data.Animations;
        animNames = new List<string>();
        for (int i = 0; i < aa.Count; i++)
        {
            // Only animations with "attack" in their name can be picked on click. The idle starts
            // looping on track 0 straight away.
            if (aa.Items[i].Name.Contains("attack"))
            {
                animNames.Add(aa.Items[i].Name);
            }
        }
        anim.state.SetAnimation(0, "idle", true);
    }

    void OnEnable()
    {
        UIEventListener.Get(gameObject).onClick = playAnim;
    }

    void playAnim(GameObject go)
    {
        // Clicks are ignored while a non-idle animation plays, so another click never cuts an
        // attack short.
        if (anim.state.GetCurrent(0).Animation.Name != "idle")
        {
            return;
        }
        // Clearing the track and restoring the setup pose keeps bones posed by the previous
        // animation from carrying into the next one.
        resetPose();
        int index = Random.Range(0, animNames.Count);
        anim.state.SetAnimation(0, animNames[index], false);
        // Queued with zero delay after the non-looping attack, so the character returns to a
        // looping idle when the attack ends.
        anim.state.AddAnimation(0, "idle", true, 0f);
    }

    public void resetIdle()
    {
        anim.state.SetAnimation(0, "idle", true);
    }

    /// <summary>
    /// 是否开启碰撞
    /// </summary>
    /// <param name="flag"></param>
    public void setCollider(bool flag)
    {
        boxCollider.enabled = flag;
    }

    /// <summary>
    /// 动画变灰
    /// </summary>
    public void setAnimGrey()
    {
        // sharedMaterials are the material assets themselves, so the shader swap and the _Color
        // change reach every renderer that uses them. setAnimGrey sets _Color to 1, and setNomal
        // sets it to 0 on the same shader.
        Material[] mats = GetComponent<Renderer>().sharedMaterials;
        for (int i = 0; i < mats.Length; i++)
        {
            if (mats[i] != null)
            {
                if (mats[i].shader.name != "Spine/SkeletonFlash")
                {
                    mats[i].shader = Shader.Find("Spine/SkeletonFlash");
                }
                mats[i].SetFloat("_Color", 1f);
            }
        }
    }

    public void setNomal()
    {
        Material[] mats = GetComponent<Renderer>().sharedMaterials;
        for (int i = 0; i < mats.Length; i++)
        {
            if (mats[i] != null)
            {
                if (mats[i].shader.name != "Spine/SkeletonFlash")
                {
                    mats[i].shader = Shader.Find("Spine/SkeletonFlash");
                }
                mats[i].SetFloat("_Color", 0f);
            }
        }
    }

    public void resetPose()
    {
        anim.state.ClearTrack(0);
        anim.Skeleton.SetToSetupPose();
    }
}
