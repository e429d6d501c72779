/*
 * Two toggles for background music and sound effects, each on or off by whether its AudioManager
 * volume is above 0. InitComponent caches the buttons and hides their state markers. Enable binds
 * the clicks and syncs the visuals from the current volumes. Clicks switch a volume between 0 and
 * 1 and take effect at once, but both volumes are written to local config only when the panel is
 * disabled.
 */
using LitJson;
using UnityEngine;

public class SettingPanel : BasePanel
{
    GameObject btn_music;
    GameObject btn_sound;

    protected override void InitComponent()
    {
        base.InitComponent();

        btn_music = transform.FindChild("content/btn_music").gameObject;
        btn_sound = transform.FindChild("content/btn_sound").gameObject;
        btn_music.transform.FindChild("state").gameObject.SetActive(false);
        btn_sound.transform.FindChild("state").gameObject.SetActive(false);
    }

    protected override void OnPanelEnable()
    {
        base.OnPanelEnable();
        UIEventListener.Get(btn_music).onClick = OnClickMusic;
        UIEventListener.Get(btn_sound).onClick = OnClickSound;
		InitPanel ();
    }

    protected override void OnPanelDisable()
    {
        base.OnPanelDisable();
        WriteConfig();
    }

    private void InitPanel()
    {
        // A volume of 0 greys the button and shows its "state" child; any positive volume, such as
        // 0.5, counts as on.
        btn_music.GetComponent<UISpriteSelf>().SetGray(AudioManager.instance.bgVolume > 0 ? false : true);
        btn_music.transform.FindChild("state").gameObject.SetActive(AudioManager.instance.bgVolume > 0 ? false : true);
        btn_sound.transform.FindChild("state").gameObject.SetActive(AudioManager.instance.clipVolume > 0 ? false : true);
        btn_sound.GetComponent<UISpriteSelf>().SetGray(AudioManager.instance.clipVolume > 0 ? false : true);
    }

    private void WriteConfig()
    {
        string valueStr = string.Empty;
        // Two passes write music first, then sound, giving text such as "volume=1\r\nsound=0\r\n".
        for (int i = 0; i < 2; i++)
        {
            if (i < 1)
            {
                valueStr = valueStr + "volume=" + AudioManager.instance.bgVolume + "\r\n";
            }
            else
            {
                valueStr = valueStr + "sound=" + AudioManager.instance.clipVolume +  "\r\n";
            }
        }

        LocalSaveUtil.WriteConfig(valueStr);
    }

    private void OnClickMusic(GameObject go)
    {
        // isOn is taken before the change; turning the music back on sets 1, so an earlier 0.5
        // becomes 1.
        bool isOn = AudioManager.instance.bgVolume > 0 ? true : false;
        if (isOn)
        {
            AudioManager.instance.bgVolume = 0;
            btn_music.GetComponent<UISpriteSelf>().SetGray(true);
        }
        else
        {
            AudioManager.instance.bgVolume = 1;
            btn_music.GetComponent<UISpriteSelf>().SetGray(false);
        }
        // Passing the pre-click state shows the marker exactly when the music has just been turned
        // off.
        btn_music.transform.FindChild("state").gameObject.SetActive(isOn);
    }

    private void OnClickSound(GameObject go)
    {
        // Same switch as the music button, applied to clipVolume.
        bool isOn = AudioManager.instance.clipVolume > 0 ? true : false;
        if (isOn)
        {
            AudioManager.instance.clipVolume = 0;
            btn_sound.GetComponent<UISpriteSelf>().SetGray(true);
        }
        else
        {
            AudioManager.instance.clipVolume = 1;
            btn_sound.GetComponent<UISpriteSelf>().SetGray(false);
        }
        btn_sound.transform.FindChild("state").gameObject.SetActive(isOn);
    }
}
