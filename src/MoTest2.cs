/*
 * A DOTween test script: on enable it spins role a full 360 degrees about local Z in 0.2 seconds,
 * added to its current rotation, repeats this five times and then logs a message.
 */
using DG.Tweening;
using UnityEngine;

public class MoTest2 : MonoBehaviour
{
    public Transform role;
    public Transform point;
	void Awake () 
	{
	}

	void OnEnable () 
	{
	    Tween t = role.DOLocalRotate(new Vector3(0, 0, 360), 0.2f, RotateMode.LocalAxisAdd).SetLoops(5);
	    t.OnComplete(Complete);
	}

    void OnEnable1()
    {
        // role moves to x = 100·i in appended one-second steps. At time i-1, child i of point
        // grows to 1.1 and child i-1 returns to 1 over 0.5 seconds; for example, at i=2 and t=1
        // child 2 grows and child 1 resets. point needs at least six children.
        Sequence seq = DOTween.Sequence();
	    for (int i = 1; i <= 5; i++)
	    {
            seq.Append(role.DOLocalMove(new Vector3(i * 100, 0, 0), 1));
            seq.Insert(i - 1, point.GetChild(i).DOScale(new Vector3(1.1f, 1.1f, 1),0.5f));
            seq.Insert(i - 1, point.GetChild(i-1).DOScale(new Vector3(1, 1, 1), 0.5f));
	   
        }
        seq.OnComplete(Complete);
        seq.Play();
    }

    void Complete()
    {
        Debug.Log("播放完成");
    }
}
