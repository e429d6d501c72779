/*
 * Shows a one-line preview of the newest world-chat message and opens the full ChatPanel when
 * clicked. Awake caches the open button, the content label and that label's font. Each enable
 * records the id of the last world message, then polls the shared world chat list every two
 * seconds. SetContent builds "name：content" for messages newer than that id, and ShowExpression
 * swaps face codes for full-width spaces and places a sprite for each one. GetLimitStr then trims
 * the text to the label width. OpenPanel hides this object, and ChatPanel reactivates it through
 * the static instance when it is disabled.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text.RegularExpressions;

public class ChatHidePanel : MonoBehaviour {
	/// <summary>
	/// Set in Awake. ChatPanel.OnPanelDisable reads it to re-show this preview, so it must be set
	/// before that panel closes.
	/// </summary>
	public static ChatHidePanel instance;
	GameObject btn_open;
	UILabel txt_content;
	/// <summary>
	/// Font of the content label. Glyph advances are measured with it at size 22.
	/// </summary>
	Font sym;

	/// <summary>
	/// Messages whose id is greater than this are shown. It goes up by one for each newer message
	/// found, starting from the id recorded in ResetCurShowId.
	/// </summary>
	int curShowId = 0;

	void Awake()
	{
		instance = this;
		btn_open = transform.FindChild("btn_open").gameObject;
		txt_content = transform.FindChild("content").GetComponent<UILabel>();
		sym = txt_content.trueTypeFont;
	}
	void OnEnable()
	{
		UIEventListener.Get(btn_open).onClick = OpenPanel;
		Init();
	}
	void OnDisable()
	{
		UIEventListener.Get(btn_open).onClick -= OpenPanel;
		// Pairs with the InvokeRepeating in Init. Without it, each re-enable would add another
		// repeating SetContent call.
		CancelInvoke("SetContent");
	}
	void Init()
	{
		ResetCurShowId();
		// The first call runs at once (delay 0), then every 2 seconds.
		InvokeRepeating("SetContent", 0.0f, 2);
	}
	void OpenPanel(GameObject go)
	{
		gameObject.SetActive(false);
		UIManager.instance.showPanel (PanelName.ChatPanel, PanelType.SkinPanel, PanelLayer.Middle, typeof(ChatPanel));
	}
	void ResetCurShowId()
	{
		List<BaseChatInfo> curWorldInfo = GlobalDataManager.chatData.worldChatInfo;
		// With no messages, curShowId keeps its old value, which is 0 on the first enable.
		if(curWorldInfo.Count <= 0)
			return;
		this.curShowId = curWorldInfo[curWorldInfo.Count - 1].id;
	}
	void SetContent()
	{
        // The label is blanked before the empty check, so an empty list shows nothing.
        txt_content.text = string.Empty;
		string str = string.Empty;
		List<BaseChatInfo> curWorldInfo = GlobalDataManager.chatData.worldChatInfo;
		if (curWorldInfo.Count <= 0)
			return;
        // Removes the face sprites from the previous pass. Destroy is deferred to the end of the
        // frame, so childCount does not shrink inside this loop.
        for (int i = 0; i < txt_content.transform.childCount; i++)
        {
            Destroy(txt_content.transform.GetChild(i).gameObject);
        }
        // Each newer message overwrites str, so only the last one in list order is displayed. If
        // none is newer, str stays empty and the label and sprites stay cleared until a new
        // message arrives.
        for (int i = 0; i < curWorldInfo.Count; i++)
        {
            if (curWorldInfo[i].id > this.curShowId)
            {
				// Example: curShowId 5 with ids 6 and 7 in the list; 6 > 5 makes it 6, then 7 > 6
				// makes it 7.
				curShowId ++;
				string temp = curWorldInfo[i].fromRoleName + "：" + curWorldInfo[i].content;
                str = ShowExpression(temp);
            }
        }
		txt_content.text = str;
	}
	string ShowExpression(string _text)
	{
		string text = _text;
		// Keyed by the character index each face occupies in the final text, after every code has
		// become one full-width space.
		Dictionary<int, Face> faces = new Dictionary<int, Face>();
        // The whole message with every face code collapsed to one full-width space. The widths of
        // the characters before a face are read from this.
        string temp = text;
        foreach (Face face in GlobalDataManager.chatData.facePool)
        {
            temp = temp.Replace(face._code, "　");
        }

        foreach (Face face in GlobalDataManager.chatData.facePool)
        {
            string code = face._code;
            // Each pass replaces the first occurrence, so the loop handles every occurrence of
            // this code in turn.
            while (text.Contains(code))
            {
                float length = 0;
                int index = text.IndexOf(code);
                string prefix = text.Substring(0, index);
                foreach (Face f in GlobalDataManager.chatData.facePool)
                    prefix = prefix.Replace(f._code, "　");
                index = prefix.Length;
                for (int i = 0; i < index; i++)
                {
                    CharacterInfo info = new CharacterInfo();
                    if (sym.GetCharacterInfo(temp[i], out info, 22))
                    {
                        // The advance is scaled by 0.1 here and multiplied by 10 at placement, so
                        // the x offset is the summed advance. Characters the font cannot report
                        // add nothing.
                        length += info.advance * 0.1f;
                    }
                }
                Regex reg = new Regex(Regex.Escape(code));
                // Replaces only the first match, so the while loop finds each occurrence in turn.
                // The code is escaped, so it is matched literally.
                text = reg.Replace(text, "　", 1);
                Face _face = new Face();
                _face._resName = face._resName;
                _face._length = length;
                faces.Add(index, _face);
            }
        }
		int total = 0;
		// Walks the final text positions and creates one sprite for each recorded face, in text
		// order.
		for(int i = 0,count = text.Length;i<count;i++)
		{
			if(faces.ContainsKey(i))
			{
                // Stops at the first face whose offset passes the label width, so no later face is
                // drawn either.
                if (10 + faces[i]._length * 10 > txt_content.width)
                {
                    break;
                }
				GameObject go = ResouceHelper.AddUIWidget(txt_content.gameObject,"Face");
				go.GetComponent<UISprite>().width = 20;
				go.GetComponent<UISprite>().height = 20;
				go.GetComponent<UISprite>().spriteName = faces[i]._resName;
				go.gameObject.SetActive(true);
				// x is a 10-unit left margin plus the measured width plus 2. Example: measured 8.5
				// gives 10 + 85 + 2 = 97.
				go.transform.localPosition = new Vector3(10 + faces[i]._length*10+2,0,0);
				go.transform.localScale = Vector3.one;
				total++;
			}
		}
		return GetLimitStr(text);
	}

	/// <summary>
	/// Sums full glyph advances and cuts at the first character that pushes the total past the
	/// label width. One more character is dropped to make room for "...". Example: width 100 and
	/// advances of 30 exceed the width at i = 3, so the result is the first 2 characters plus
	/// "...". Text that fits is returned whole.
	/// </summary>
	string GetLimitStr(string str)
	{
		int len = str.Length;
		float length = 0;
		for (int i = 0; i < str.Length; i++)
        {
			CharacterInfo info = new CharacterInfo();
			if (sym.GetCharacterInfo(str[i], out info, 22))
            {
                length += info.advance;
				if(length > txt_content.width)
				{
					len = i;
					break;
				}
            }
		}
		if(len < str.Length)
		{
			return str.Substring(0,len - 1) + "...";
		}
		return str.Substring(0,len);
	}
}
