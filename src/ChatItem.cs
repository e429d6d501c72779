/*
 * Renders one chat row for ChatPanel's world and system lists from a BaseChatInfo. The panel calls
 * InitData on reused rows, and a row whose content text matches what it last rendered is left
 * untouched. Child widgets are looked up by path each time a property is read. For world messages,
 * ShowExpression measures the text with the content label's font, turns each face code into a
 * full-width space and places a 22x22 face sprite per code, using one-line or two-line offsets.
 * GetTime converts a millisecond Unix timestamp to a local long time string.
 */
using UnityEngine;
using System.Text.RegularExpressions;
using System;
using System.Collections.Generic;

public class ChatItem : MonoBehaviour {

	/// <summary>
	/// Content last rendered by InitData. A different message with the same content text leaves the
	/// row's name, time and icon as they were.
	/// </summary>
	string txt = string.Empty;

	#region 组件
	public UILabel RoleName
	{
		get{
			// Each of these properties calls FindChild and GetComponent on every read rather than
			// caching the result.
			return transform.FindChild("roleName").GetComponent<UILabel>();
		}
	}
	public UILabel Content
	{
		get{
			return transform.FindChild("content").GetComponent<UILabel>();
		}
	}
	public UILabel SendTime
	{
		get{
			return transform.FindChild("txt_time").GetComponent<UILabel>();
		}
	}
	public UILabel Lv
	{
		get{
			return transform.FindChild("lv/txt_lv").GetComponent<UILabel>();
		}
	}
	public UISprite HeadIcon
	{
		get{
			return transform.FindChild("icon").GetComponent<UISprite>();
		}
	}
    public Font Sym
    {
        get
        {
            return Content.trueTypeFont;
        }
    }
    public int ContentSizeX
    {
        get
        {
            return Content.width;
        }
    }
    public int FontSize
    {
        get
        {
            return Content.fontSize / 2;
        }
    }
	#endregion

	public void InitData(BaseChatInfo info, ChatPanelType _type)
	{
		// The early return matters because ChatPanel re-inits every row on each chat update.
		if (txt == info.content)
            return;
        txt = info.content;
		switch (_type)
		{
		case ChatPanelType.World:
			RoleName.text = info.fromRoleName;
			SendTime.text = GetTime(info.fromTime);
			HeadIcon.spriteName = GlobalDataManager.roleData.GetIconByConditions(info.fromOccupation,info.fromGender);
			// Clears the face sprites from the previous message before new ones are added by
			// ShowExpression.
			for (int j = 0; j < Content.transform.childCount; j++)
			{
				Destroy(Content.transform.GetChild(j).gameObject);
			}
			Content.text = ShowExpression(info.content);
			break;
		// System rows get plain text with no face parsing and keep the head icon they already had.
		case ChatPanelType.System:
			RoleName.text = "系统:";
			SendTime.text = GetTime(info.fromTime);
			Content.text = info.content;
			break;
		// Union and unknown types change nothing visible, but txt has already been updated.
		case ChatPanelType.Union:
			break;
		default:
			break;
		}
	}

	string ShowExpression(string _text)
	{
		// Full-advance width of the raw text at size 22. Comparing it with ContentSizeX decides
		// whether the row fits on one line.
		int totalLength = 0;
		for (int i = 0; i < _text.Length; i++)
        {
            CharacterInfo info = new CharacterInfo();
            if (Sym.GetCharacterInfo(_text[i], out info, 22))
            {
                totalLength += info.advance;
            }
        }
        string text = _text;
		Dictionary<int, Face> faces = new Dictionary<int, Face>();
        // Raw text with every face code collapsed to one full-width space. The advances of the
        // characters before each face are summed from it.
        string temp = text;
        foreach (Face face in GlobalDataManager.chatData.facePool)
        {
            temp = temp.Replace(face._code, "　");
        }

        foreach (Face face in GlobalDataManager.chatData.facePool)
        {
            string code = face._code;
            while (text.Contains(code))
            {
                float length = 0;
                int index = text.IndexOf(code);
                // The prefix has other codes collapsed, so index becomes the face's position in
                // the final text.
                string prefix = text.Substring(0, index);
                foreach (Face other in GlobalDataManager.chatData.facePool)
                {
                    prefix = prefix.Replace(other._code, "　");
                }
                index = prefix.Length;
                for (int i = 0; i < index; i++)
                {
                    CharacterInfo info = new CharacterInfo();
                    if (Sym.GetCharacterInfo(temp[i], out info, 22))
                    {
                        // Scaled by 0.1 here and by 10 at placement, so the offset equals the
                        // summed advance.
                        length += info.advance * 0.1f;
                    }
                }
                Regex reg = new Regex(Regex.Escape(code));
                text = reg.Replace(text, "　", 1);
                Face _face = new Face();
                _face._resName = face._resName;
                _face._length = length;
                // Positions differ for separate occurrences because each one collapses to its own
                // single character.
                faces.Add(index, _face);
            }
        }
		int TotalCount = 0;
		for(int i = 0,count = text.Length;i<count;i++)
		{
			if(faces.ContainsKey(i))
			{
				GameObject go = ResouceHelper.AddUIWidget(Content.gameObject,"Face");
				go.GetComponent<UISprite>().width = 22;
				go.GetComponent<UISprite>().height = 22;
				go.GetComponent<UISprite>().spriteName = faces[i]._resName;
				go.gameObject.SetActive(true);
                float _pos = 0.0f;
                float _heigth = 0.0f;
                //内容长度不超出限制
                if (totalLength <= ContentSizeX)
                {
                    // Single-line text: the face sits at its measured x, raised 3 units.
                    _pos = 10 + faces[i]._length * 10;
                    _heigth = 3;
                }
                //第二行
                else if(10 + faces[i]._length * 10 > ContentSizeX)
                {
                    // The offset passes the width, so the face wraps to the second line. Example:
                    // width 300 and length 32 give 10 + 320 = 330 > 300, so x = 30 (then + 2) and
                    // y = -8.
                    _pos = 10 + faces[i]._length * 10 - ContentSizeX;
                    _heigth = -8;
                }
                //第一行
                else
                {
                    _pos = 10 + faces[i]._length * 10;
                    // Wrapped text whose face still falls within the first line is placed 15 units
                    // up.
                    _heigth = 15;
                }
                go.transform.localPosition = new Vector3(_pos + 2, _heigth, 0);
				go.transform.localScale = Vector3.one;
				TotalCount++;
			}
		}
		// The text is not truncated; the label lays it out with the spaces standing in for faces.
		return text;
	}

	public string GetTime(long l)
	{
		// The Unix epoch is converted to local time first, so adding the elapsed span yields local
		// wall-clock time.
		DateTime time = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        // Whole seconds (l / 1000) followed by seven zeros form the tick count (10^7 ticks per
        // second). Example: l = 1500 gives "1"+"0000000", which is 1 second; the leftover
        // milliseconds are dropped.
        TimeSpan timespan = new TimeSpan(long.Parse(l / 1000L + "0000000"));
        time = time.Add(timespan);
		return time.ToLongTimeString();
	}
}
