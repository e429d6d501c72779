/*
 * Plays visual effects on game objects that have Unity renderers. Timed flash and fade sequences
 * run as coroutines: they switch materials to the flash shader and step its "_Color" float and
 * "_Color2" tint. Revive, hit and buff visuals are Spine effect objects spawned from ModelManager.
 * The flash and fade coroutines first reset any material already on the flash shader, so each run
 * starts from neutral values whatever an earlier run left behind. Buff placement and animation
 * names come from the "effectRes" config table.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class EffectPlayer : MonoBehaviour
{
    public const string flashShader = "Spine/SkeletonFlash";
    public const string normalShader = "Spine/Skeleton";
    public static EffectPlayer instance;
    /// <summary>
    /// 受击时shader参数
    /// </summary>
    private float[] flashParam = new float[4] { 2, 0, 2, 0 };
    /// <summary>
    /// flashshader持续的次数
    /// </summary>
    private float flashInterval = 4;
    /// <summary>
    /// Number of 0.2 s fade steps in DispearSync. With 5 steps the tint goes 0.8, 0.6, 0.4, 0.2 and
    /// then about 0, roughly one second in all.
    /// </summary>
    private float dispearInterval = 5;

    void Awake()
    {
        // Each EffectPlayer overwrites the static reference on Awake, so with several in a scene
        // the last one awakened is the one other code reaches.
        instance = this;
    }

    /// <summary>
    /// 消失
    /// </summary>
    /// <param name="go"></param>
    public void Dispear(GameObject go)
    {
        // The coroutine runs on this component, not on go, so it stops if this object is disabled
        // or destroyed.
        StartCoroutine(DispearSync(go));
    }

    /// <summary>
    /// 消失
    /// </summary>
    /// <param name="go"></param>
    public IEnumerator DispearSync(GameObject go)
    {
        Material []ms = go.GetComponent<Renderer>().materials;
        // Only materials already on the flash shader are reset here. The loop below switches the
        // rest, so every non-null material ends on the flash shader.
        resetMaterial(ms);
        float index = 1;
        for (int k = 0; k < dispearInterval; k++)
        {
            // The decrement comes before the first SetColor, so the first visible tint is 0.8, not
            // 1.
            index -= 0.2f;
            for (int i = 0; i < ms.Length; i++)
            {
                if (ms[i] != null)
                {
                    if (ms[i].shader.name != flashShader)
                    {
                        ms[i].shader = Shader.Find(flashShader);
                    }
                    // All four channels, alpha included, get the same value, so the object darkens
                    // and fades together.
                    ms[i].SetColor("_Color2", new Color(index, index, index, index));
                }
            }
            yield return new WaitForSeconds(0.2f);
        }
    }

    /// <summary>
    /// Flash
    /// </summary>
    /// <param name="go"></param>
    public void Flash(GameObject go)
    {
        StartCoroutine(FlashSync(go));
    }

    /// <summary>
    /// Flash
    /// </summary>
    /// <param name="go"></param>
    IEnumerator FlashSync(GameObject go)
    {
        Material[] ms = go.GetComponent<Renderer>().materials;
        resetMaterial(ms);
        for (int i = 0; i < ms.Length; i++)
        {
            if (ms[i] != null)
            {
                if (ms[i].shader.name != flashShader)
                {
                    ms[i].shader = Shader.Find(flashShader);
                }
                // A white "_Color2" undoes any fade tint, so a flash after a partial fade shows at
                // full strength.
                ms[i].SetColor("_Color2", new Color(1f, 1f, 1f, 1f));
            }
        }
        for (int k = 0; k < flashInterval; k++)
        {
            for (int i = 0; i < ms.Length; i++)
            {
                if (ms[i] != null)
                {
                    // k runs 0 to 3, matching the four flashParam entries. A flashInterval larger
                    // than the array would throw IndexOutOfRangeException.
                    ms[i].SetFloat("_Color", flashParam[k]);
                }
            }
            // After the last step "_Color" stays at flashParam's final entry, 0, so nothing needs
            // restoring afterwards.
            yield return new WaitForSeconds(0.1f);
        }
    }

    /// <summary>
    /// 重置材质参数
    /// </summary>
    /// <param name="go"></param>
    public void resetMaterial(GameObject go)
    {
        Material[] ms = go.GetComponent<Renderer>().materials;
        for (int i = 0; i < ms.Length; i++)
        {
            if (ms[i] != null)
            {
                if (ms[i].shader.name == flashShader)
                {
                    ms[i].SetFloat("_Color", 0);
                    ms[i].SetColor("_Color2", new Color(1f, 1f, 1f, 1f));
                }
            }
        }
    }
    /// <summary>
    /// 重置材质参数
    /// </summary>
    /// <param name="go"></param>
    public void resetMaterial(Material[] ms)
    {
        for (int i = 0; i < ms.Length; i++)
        {
            if (ms[i] != null)
            {
                if (ms[i].shader.name == flashShader)
                {
                    ms[i].SetFloat("_Color", 0);
                    ms[i].SetColor("_Color2", new Color(1f, 1f, 1f, 1f));
                }
            }
        }
    }

    /// <summary>
    /// Unlike resetMaterial, this also switches every non-null material to the flash shader before
    /// neutralising "_Color" and "_Color2".
    /// </summary>
    public void InitMaterial(GameObject go)
    {
        Material[] ms = go.GetComponent<Renderer>().materials;
        for (int i = 0; i < ms.Length; i++)
        {
            if (ms[i] != null)
            {
                if (ms[i].shader.name != flashShader)
                {
                    ms[i].shader = Shader.Find(flashShader);
                }
                ms[i].SetFloat("_Color", 0);
                ms[i].SetColor("_Color2", new Color(1f, 1f, 1f, 1f));
            }
        }
    }

    public void addFuhuoEffect(GameObject go)
    {
        GameObject effect = Instantiate(ModelManager.instance.getEffectObject("1000")) as GameObject;
        effect.transform.parent = transform;
        // Same x and y as the target, with z lowered by 0.1. The effect is parented to this
        // EffectPlayer, not to go.
        effect.transform.position = new Vector3(go.transform.position.x, go.transform.position.y, go.transform.position.z - 0.1f);
        effect.transform.localScale = Vector3.one * 1.5f;
        effect.name = "fuhuo";
        // sharedMaterials are the asset materials, so this shader change reaches every object that
        // uses them.
        Material[] ms = effect.GetComponent<Renderer>().sharedMaterials;
        for (int i=0;i<ms.Length;i++)
        {
            if (ms[i]!=null)
            {
                ms[i].shader = Shader.Find(normalShader);
            }
        }
        effect.GetComponent<SkeletonAnimation>().state.SetAnimation(0,"animation",false);
        // The End callback destroys the instance, so the object lives only as long as its single
        // non-looping play on track 0.
        effect.GetComponent<SkeletonAnimation>().state.End += delegate
        {
            Destroy(effect);
        };
    }

    public void addHitEffect(GameObject go,string hitEffectId)
    {
        Vector3 point = go.GetComponent<Renderer>().bounds.center;
        GameObject hitEffect =null;
        // The 180° Y rotation depends on this EffectPlayer's tag, not on the tag of go.
        if (gameObject.tag == FightConst.Tag_Player)
        {
            hitEffect = Instantiate(ModelManager.instance.getEffectObject(hitEffectId), point + FightConst.hitEffectOffset, Quaternion.Euler(FightConst.flip_true)) as GameObject;
        }
        else
        {
            hitEffect = Instantiate(ModelManager.instance.getEffectObject(hitEffectId), point + FightConst.hitEffectOffset,Quaternion.identity) as GameObject;
        }   
        if (hitEffect != null)
        {
            hitEffect.transform.parent = transform;
            // Hit effects are parented here and removed after a fixed 0.3 s, whatever the
            // animation length.
            Destroy(hitEffect, 0.3f);
        }
    }

    public GameObject addBuffEffect(Transform go,string effectId)
    {
        // "buff脚本" is a comma list whose first item picks the placement mode. Mode 3 also reads x
        // and y offsets, so "3,0.5,1" gives go.position + (0.5, 1, 0) + (0, 0, -3.1).
        string[] effectPonit = ConfigDataHelper.GetInstance().GetValue("effectRes", effectId, "buff脚本").Split(',');
        string effectAnim = ConfigDataHelper.GetInstance().GetValue("effectRes", effectId, "参数");
        bool isLoop = true;
        Vector3 point = go.position;
        switch (int.Parse(effectPonit[0]))
        {
            case 0://底部
                point = go.position + FightConst.fixedEffectOffset;
                break;
            case 1://头顶
                // new Vector3(x, y) sets z to 0, unlike the other modes, which start from go's z.
                point = new Vector3(go.position.x, go.GetComponent<Renderer>().bounds.max.y);
                break;
            case 2://身体
                point = new Vector3( go.position.x,go.GetComponent<Renderer>().bounds.center.y,0 ) +FightConst.fixedEffectOffset;
                break;
            case 3://指哪打哪
                point = go.position + new Vector3(float.Parse(effectPonit[1]), float.Parse(effectPonit[2])) + FightConst.fixedEffectOffset;
                break;
            case 4://受击
                // Subtracting hitEffectOffset raises z by 0.1, the opposite of addHitEffect.
                point = go.position - FightConst.hitEffectOffset;
                break;
            case 5://身体(一次性)
                point = go.position + FightConst.fixedEffectOffset;
                isLoop = false;
                break;
        }    
        GameObject effectObj = null;
        if (gameObject.tag == FightConst.Tag_Player)
        {
            effectObj = Instantiate(ModelManager.instance.getEffectObject(effectId), point, Quaternion.Euler(FightConst.flip_true)) as GameObject;
        }
        else
        {
            effectObj = Instantiate(ModelManager.instance.getEffectObject(effectId), point, Quaternion.identity) as GameObject;
        }   
        // Setting parent this way keeps the world position, and the effect then follows the
        // target.
        effectObj.transform.parent = go;
        // Every placement mode loops except 5, which plays once.
        playEffectAnim(effectObj, effectAnim, isLoop);
        return effectObj;
    }

    public void playEffectAnim(GameObject go,string animName,bool loop)
    {
        // Replaces whatever is playing on track 0.
        go.GetComponent<SkeletonAnimation>().state.SetAnimation(0, animName, loop);
    }
}
