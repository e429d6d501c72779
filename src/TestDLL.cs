/*
 * Keeps the latest instance in a static field and appends each ShowText string as a new line to
 * its label.
 */
using UnityEngine;

/// <summary>
/// DLL打印字符串
/// </summary>
public class TestDLL : MonoBehaviour {
    public static TestDLL instance;
    //文本
    UILabel label;

    void Awake()
    {
        instance = this;
        label = transform.FindChild("Label").GetComponent<UILabel>();
    }

    public void ShowText(string str)
    {
        label.text += str + "\n";
    }
}
