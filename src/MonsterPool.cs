/*
 * Keeps a pool of inactive monster instances, parented under this object, so a checkpoint's
 * monsters are created ahead of time and reused. getMonsterCount counts monsters per model id in
 * each checkpoint group and merges the groups by keeping each model's largest count, so the pool
 * fits the biggest single group rather than their sum. GenMonsters fills the pool from that count,
 * and the refresh coroutines add only the shortfall. Get hands out a free instance for a monster
 * id, Push strips it and returns it, and Clear destroys every instance.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class MonsterPool : MonoBehaviour
{
    // 模型的状态 状态值
    public const int Type_Use = 1;
    public const int Type_Notuse = 0;
    /// <summary>
    /// Holds the per-model counts the pool was built for. It is set by GenMonsters and extended by
    /// the refresh coroutines, which compare against it, so GenMonsters must have run first.
    /// </summary>
    public List<CountObject> poolObjects;
    /// <summary>
    /// Caches parsed blood-bar heights keyed by model id, filled on first request.
    /// </summary>
    private Dictionary<string, float> bloodHeight = new Dictionary<string, float>();

    /// <summary>
    /// Holds every pooled instance, free or in use; useType tells them apart.
    /// </summary>
    private List<PoolObject> monsterPool = new List<PoolObject>();

    public string fmtGroup { get; set; }

    public string zsGroup { get; set; }
    /// <summary>
    /// 生怪
    /// </summary>
    /// <returns></returns>
    public IEnumerator GenMonsters()
    {
        poolObjects = getMonsterCount();

        for (int i = 0; i < poolObjects.Count; i++)
        {
            CountObject o = poolObjects[i];
            // Yielding an int in a Unity coroutine waits one frame, so each instance is created on
            // its own frame.
            for (int j = 0, size = o.count; j < size; j++)
            {
                addMonster(o.modelId);
                yield return 2;
            }
        }

        yield return 1;
        // Unused assets are released after the final yield.
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// 刷怪，战斗 时只刷新当前的 战场的怪
    /// </summary>
    /// <returns></returns>
    public IEnumerator RefreshMonsters()
    {
        List<CountObject> newO = getMonsterCount();

        yield return RefreshMonsters(newO);

        yield return 1;
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// For a new model id, every instance is created and the count record appended. For a known
    /// model id, only the amount above the recorded count is created and the record raised; for
    /// example, recorded 2 and needed 5 creates 3 and stores 5. Counts never shrink here.
    /// </summary>
    private IEnumerator RefreshMonsters(List<CountObject> newO)
    {
        for (int i = 0; i < newO.Count; i++)
        {
            CountObject co = containCountObject(poolObjects, newO[i].modelId);
            if (co == null)     //没有
            {
                for (int j = 0; j < newO[i].count; j++)
                {
                    addMonster(newO[i].modelId);
                    yield return 5;
                }
                poolObjects.Add(newO[i]);
            }
            else     //在池中有， 则只刷新增加的部分
            {
                if (newO[i].count > co.count)
                {
                    int count = newO[i].count - co.count;
                    for (int j = 0; j < count; j++)
                    {
                        addMonster(newO[i].modelId);
                        yield return 2;
                    }
                    co.count += count;
                }
            }
        }
    }

    /// <summary>
    /// Instantiates the model under this pool and adds a shadow child when modelRes asks for one
    /// and none exists. It then prepares materials, deactivates the instance and registers it as
    /// free under its GameObject's instance id.
    /// </summary>
    private void addMonster(string modelId)
    {
        PoolObject o = new PoolObject();
        o.modelId = modelId;
        o.monster = AddChild(gameObject, ModelManager.instance.getModelObject(modelId) as GameObject);

        int floor = int.Parse(ConfigDataHelper.GetInstance().GetValue("modelRes", modelId, "阴影"));
        if (floor == 1 && o.monster.transform.childCount == 0)
        {
            ResouceHelper.AddChild(o.monster, Resources.Load("Fight/ty") as GameObject);
        }
        //添加材质球
        EffectPlayer.instance.InitMaterial(o.monster);
        o.monster.SetActive(false);
        o.uuiId = o.monster.GetInstanceID();
        o.useType = Type_Notuse;
        monsterPool.Add(o);
    }

    private void removeMonster(string modelId)
    {
        int index = getPoolObjectIndex(modelId);
        if (index != -1)
        {
            Destroy(monsterPool[index].monster);
            monsterPool.RemoveAt(index);
        }
    }

    private int getPoolObjectIndex(string modelId)
    {
        for (int j = 0; j < monsterPool.Count; j++)
        {
            if (monsterPool[j].modelId == modelId)
            {
                return j;
            }
        }
        return -1;
    }

    /// <summary>
    /// The new child sits at the parent's origin with no rotation and takes the parent's layer. On
    /// a null prefab or parent it logs and returns a new empty, unparented GameObject instead.
    /// </summary>
    private GameObject AddChild(GameObject parent, GameObject prefab)
    {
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
            go.layer = parent.layer;
        }
        return go;
    }

    /// <summary>
    /// 清除池
    /// </summary>
    /// <returns></returns>
    public IEnumerator Clear()
    {
        for (int i = 0; i < monsterPool.Count; i++)
        {
            Destroy(monsterPool[i].monster);
        }
        monsterPool.Clear();

        yield return 1;
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// 池上取
    /// </summary>
    /// <param name="monsterId"></param>
    /// <returns></returns>
    public PoolObject Get(string monsterId, Transform p)
    {
        string modelId = ConfigDataHelper.GetInstance().GetValue("MonsterTemplate", monsterId, "模型id");

        for (int i = 0; i < monsterPool.Count; i++)
        {
            if (monsterPool[i].modelId == modelId && monsterPool[i].useType == Type_Notuse)
            {
                monsterPool[i].monster.SetActive(true);
                monsterPool[i].monster.transform.parent = p;
                monsterPool[i].useType = Type_Use;
                //添加材质球
                EffectPlayer.instance.InitMaterial(monsterPool[i].monster);
                return monsterPool[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 池上放
    /// </summary>
    /// <param name="uuid"></param>
    public void Push(int uuid)
    {
        PoolObject monsterObject = getByUuid(uuid);
        if (monsterObject == null)
        {
            Debug.logger.LogError("error", "池中没该对象" + uuid);
            return;
        }
        GameObject monster = monsterObject.monster;
        // Removes the battle components so a later Get starts from the model alone; BuffMonitor
        // stays, and the next IAIBase's Awake reuses it.
        DestroyImmediate(monster.GetComponent<IAIBase>());
        DestroyImmediate(monster.GetComponent<FSMMachine>());
        DestroyImmediate(monster.GetComponent<SpineAnimPlay>());
        DestroyImmediate(monster.GetComponent<BloodFollow>());
        // Children whose name contains "ty" are kept and reactivated, undoing disappear hiding
        // every child; the rest are destroyed. Destroy is deferred to the end of the frame, so
        // childCount and indices stay stable inside the loop.
        for (int i = 0; i < monster.transform.childCount; i++)
        {
            if (monster.transform.GetChild(i).name.Contains("ty"))
            {
                monster.transform.GetChild(i).gameObject.SetActive(true);

            }
            else
            {
                Destroy(monster.transform.GetChild(i).gameObject);
            }
        }
        monsterObject.useType = Type_Notuse;
        monster.transform.parent = transform;


    }

    public PoolObject getByUuid(int uuid)
    {
        for (int i = 0; i < monsterPool.Count; i++)
        {
            if (monsterPool[i].uuiId == uuid)
            {
                return monsterPool[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Counts the entries of ids that equal monsterId exactly; an empty array gives 0.
    /// </summary>
    public int Count(string monsterId, string[] ids)
    {
        int n = 0;
        for (int i = 0; i < ids.Length; i++)
        {
            if (ids[i] == monsterId)
            {
                n++;
            }
        }

        return n;
    }

    /// <summary>
    /// 战役刷新，增加新出堂的BOSS
    /// </summary>
    /// <param name="group"></param>
    /// <returns></returns>
    public IEnumerator RefreshActivityMonster(string group)
    {
        // Only the given group is considered, and unlike the public RefreshMonsters no assets are
        // unloaded.
        List<CountObject> os = groupBy(group);

        yield return RefreshMonsters(os);
    }

    /// <summary>
    /// 统计关卡怪的前台动态
    /// </summary>
    /// <returns></returns>
    public List<CountObject> getMonsterCount()
    {
        // For example, if group 1 has two of model A and group 2 has three of A and one of B, the
        // merged result is A 3, B 1.
        int currentCheckPointId = FightManager.instance.checkPointId;
        string group1 = ConfigDataHelper.GetInstance().GetValue("checkpointTemplate", currentCheckPointId + "", "组怪1");
        string group2 = ConfigDataHelper.GetInstance().GetValue("checkpointTemplate", currentCheckPointId + "", "组怪2");
        string group3 = ConfigDataHelper.GetInstance().GetValue("checkpointTemplate", currentCheckPointId + "", "组怪3");

        // boss组怪
        string group4 = ConfigDataHelper.GetInstance().GetValue("checkpointTemplate", currentCheckPointId + "", "boss组怪");

        List<CountObject> G1 = groupBy(group1);
        List<CountObject> G2 = groupBy(group2);
        List<CountObject> G3 = groupBy(group3);

        List<CountObject> G4 = groupBy(group4);

        //合并四个组

        List<CountObject> Z = merge(merge(merge(G1, G2), G3), G4);
        return Z;
    }

    /// <summary>
    /// The group is a comma-separated list of monster ids, and an empty value or "0" gives an empty
    /// list. Each id is mapped to its model id before counting, so different monster ids that share
    /// a model add to one count.
    /// </summary>
    private List<CountObject> groupBy(string group)
    {
        List<CountObject> Z = new List<CountObject>();
        if (string.IsNullOrEmpty(group)) return Z;

        if (group == "0") return Z;
        string[] zs = group.Split(',');
        for (int i = 0; i < zs.Length; i++)
        {
            string modelID = ConfigDataHelper.GetInstance().GetValue("MonsterTemplate", zs[i], "模型id");

            CountObject existO = containCountObject(Z, modelID);

            if (existO == null)
            {
                existO = new CountObject();
                existO.modelId = modelID;
                existO.count = 1;
                Z.Add(existO);
            }
            else
            {
                existO.count += 1;
            }
        }
        return Z;
    }

    private CountObject containCountObject(List<CountObject> list, string modelId)
    {
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].modelId == modelId)
            {
                return list[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Mutates and returns A, keeping the larger count for shared models. Entries added from B are
    /// the same CountObject instances, so later count changes show through both lists.
    /// </summary>
    private List<CountObject> merge(List<CountObject> A, List<CountObject> B)
    {
        for (int i = 0; i < B.Count; i++)
        {
            CountObject b = containCountObject(A, B[i].modelId);
            if (b == null)
            {

                A.Add(B[i]);
            }
            else
            {
                if (B[i].count > b.count)
                {
                    b.count = B[i].count;
                }
            }
        }

        return A;
    }

    /// <summary>
    /// The model's blood-bar height is parsed once and cached, and monster ids that share a model
    /// share the entry.
    /// </summary>
    public float getBloodHeight(string monsterId)
    {
        string modelId = ConfigDataHelper.GetInstance().GetValue("MonsterTemplate", monsterId, "模型id");
        if (!bloodHeight.ContainsKey(modelId))
        {
            float value = float.Parse(ConfigDataHelper.GetInstance().GetValue("modelRes", modelId, "血条高度"));
            bloodHeight.Add(modelId, value);
        }
        return bloodHeight[modelId];
    }
}

/// <summary>
/// Records one pooled instance: uuiId is its GameObject's instance id, used by Push and getByUuid,
/// and useType is Type_Use or Type_Notuse.
/// </summary>
public class PoolObject
{
    public int uuiId { get; set; }

    public string modelId { get; set; }

    public GameObject monster { get; set; }

    public int useType { get; set; }
}

/// <summary>
/// Pairs a model id with how many instances of it are wanted.
/// </summary>
public class CountObject
{
    public string modelId { get; set; }
    public int count { get; set; }
}
