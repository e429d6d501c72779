/*
 * A scene object that persists across scene loads and maps the Escape key (the Android back
 * button) to AndroidManager.doExit. It stops game time while the application lacks focus. On first
 * use it builds a single lock overlay, which later calls only show or hide.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public const int languageVersion = 1;
    public static GameObject lockPanel;
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        // Switches off output through Debug.logger, including the loading messages logged
        // elsewhere.
        Debug.logger.logEnabled = false;
    }
    void Start()
    {

    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape)) {
            AndroidManager.doExit();
        }
    }

    private void quitGame(object o) {
        Application.Quit();
    }

    public static void ShowLockScreen()
    {
        if (lockPanel == null)
        {
            lockPanel = Instantiate(Resources.Load("UIWidget/LockPanel")) as GameObject;
            lockPanel.GetComponent<UIPanel>().depth = 100;
            lockPanel.GetComponent<UIPanel>().sortingOrder = 100;
            // Parents the overlay under the first UIRoot found, so a UIRoot must exist in the
            // scene before the first call.
            lockPanel.transform.parent = UnityEngine.GameObject.FindObjectOfType<UIRoot>().transform;
            lockPanel.transform.localScale = Vector2.one;
        }
        lockPanel.SetActive(true);
    }

    public static void HideLockScreen()
    {
        if (lockPanel != null && lockPanel.activeSelf)
        {
            lockPanel.SetActive(false);
        }
    }

    public void OnApplicationFocus(bool focus) {
        if (focus)
        {
            Time.timeScale = 1;

        }
        else {
            Time.timeScale = 0;
        }
    }
}
