/*
 * Builds and starts a scripted guide battle once the guide assets have been preloaded. Seats 1 to
 * 4 get guide player AIs and seats 5 to 8 get guide enemy AIs, each set idle, with one frame
 * between spawns. A short exchange of speech bubbles follows, after which three players walk to
 * their seats.
 */
using UnityEngine;
using System.Collections;

public class GuideBattle : MonoBehaviour
{


    /// <summary>
    /// Creates a bare GameObject holding this component, and Unity's Start then begins the setup.
    /// </summary>
    public static void CreateInstance()
    {
        GameObject go = new GameObject();
        go.name = "GuideBattle";
        go.AddComponent<GuideBattle>();
    }
    void Start()
    {
        StartCoroutine(initSync());
    }
    IEnumerator initSync()
    {
        yield return ModelManager.instance.preLoadGuideBattle();
        for (int i = 1; i <= 8; i++)
        {
            //创建基类
            IAIBase aiBase;
            //初始化player
            if (i < 5)
            {
                aiBase = GuidePlayerAI.CreateInstance(i.ToString());
                aiBase.seatId = i;
                aiBase.transform.parent = FightManager.instance.playerContainer;
                // Players in seats 2 to 4 spawn 6.4 units left of their seat, and startStory later
                // walks them back to it.
                if (i > 1)
                {
                    aiBase.transform.localPosition = FightManager.instance.seatPosition[i - 1] - new Vector3(6.4f, 0);
                }
                else
                {
                    aiBase.transform.localPosition = FightManager.instance.seatPosition[i - 1];
                }
                aiBase.Init(i.ToString());
                FightManager.instance.players.Add(aiBase);
            }
            else
            {
                //初始化enemy
                aiBase = GuideEnemyAI.CreateInstance(i.ToString());
                aiBase.seatId = i;
                aiBase.transform.parent = FightManager.instance.enemyContainer;
                aiBase.transform.localPosition = FightManager.instance.seatPosition[i - 1];
                aiBase.Init(i.ToString());
                FightManager.instance.enemys.Add(aiBase);
            }
            aiBase.changeState(FSMTYPE.IDLE);
            // Yielding a plain number makes the coroutine wait one frame before the next spawn.
            yield return 3;
        }
        StartCoroutine(startStory());
    }

    IEnumerator startStory()
    {
        FightManager.instance.enemys[0].blood.updateDialogue(true, "单抽出奇迹");
        yield return new WaitForSeconds(1);
        FightManager.instance.enemys[0].blood.updateDialogue(false, string.Empty);
        FightManager.instance.players[0].blood.updateDialogue(true, "十连毁一生");
        yield return new WaitForSeconds(1);
        FightManager.instance.players[0].blood.updateDialogue(false, string.Empty);
        // players[i] was added for seat i + 1, so seatPosition[i] is its own seat. This moves the
        // three offset players back to where they belong, while players[0] stays put.
        for (int i = 1; i <= 3; i++)
        {
            FightManager.instance.players[i].moveTargetX = FightManager.instance.seatPosition[i].x;
            FightManager.instance.players[i].changeState(FSMTYPE.MOVE);
        }
    }



}
