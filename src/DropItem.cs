using UnityEngine;

/// <summary>
/// Empty behaviour with no per-frame work.
/// </summary>
public class DropItem : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
    }
}
