/*
 * Spawns three coin effects near a position, then flies every collected coin to the player and
 * destroys them when the flight ends. items holds coins between dropItems and fly, so several
 * drops can gather before one fly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class FightDrop : MonoBehaviour
{
    public List<Transform> items = new List<Transform>();
    public void dropItems(Vector3 position)
    {
        for(int i=0; i<3; i++)
        {
            GameObject o = ModelManager.instance.loadEffect("item_coin", FightManager.instance.gameObject);
            // Each coin gets a random x offset between -1 and 1 and is moved 5 units back on z.
            o.transform.position = position + new Vector3(UnityEngine.Random.Range(-1f, 1f), 0,-5);
            items.Add(o.transform);
        }
    }

    public IEnumerator fly()
    {
        PlayerAI player = FightManager.instance.getPlayerAI();
        for(int i=0; i< items.Count; i++)
        {
            Vector3 playerPosition = player.transform.position;
            Vector3 target = new Vector3(playerPosition.x, player.transform.position.y + 1, -10);
            // SetUpdate(true) makes the tween run regardless of Time.timeScale.
            items[i].DOMove(target, 0.7f).SetEase(Ease.InBack).SetUpdate(true);
        }
 
        yield return new WaitForSeconds(0.7f);
        for(int i=0; i< items.Count; i++)
        {
            // Runs after the 0.7 s wait, the same length as the tween.
            Destroy(items[i].gameObject);
        }
        items.Clear();
    }
}
