using System.Text;
using UnityEngine;

/// <summary>
/// 修改字符串长度计算为支持中英文
/// </summary>
public class UIInputSelf : UIInput
{
    /// <summary>
    /// Needs a child named "Label" with a UILabel, and clears the current value.
    /// </summary>
    public void InitLimit(int limit, Color fontColor)
    {
        characterLimit = limit;

        label = transform.FindChild("Label").GetComponent<UILabel>();
        activeTextColor = fontColor;
        mValue = string.Empty;
    }

    /// <summary>
    /// Besides the raw character limit, each inserted character is checked against a weighted
    /// length where non-ASCII counts 2. E.g. limit 5: "ab" plus "中" is 4; a second "中" makes 6, so
    /// it is removed again.
    /// </summary>
    protected override void Insert(string text)
    {
        string left = GetLeftText();
        string right = GetRightText();

        // StringBuilder is used for speed and garbage collection considerations
        int rightCount = right.Length;

        // Append the new text
        StringBuilder sb = new StringBuilder(left.Length + right.Length + text.Length);
        sb.Append(left);

        for (int i = 0, imax = text.Length; i < imax; ++i)
        {
            char ch = text[i];

            // Character 8 is a backspace and deletes instead of inserting.
            if (ch == 8)
            {
                DoBackspace();
                continue;
            }

            // If we have a character limit, don't exceed it
            if ((characterLimit > 0) && (sb.Length + rightCount >= characterLimit))
                break;

            // Filter the input
            if (onValidate != null)
            {
                ch = onValidate(sb.ToString(), sb.Length, ch);
            }
            else if (validation != Validation.None)
            {
                ch = Validate(sb.ToString(), sb.Length, ch);
            }

            // If we have an input character left, apply it
            if (ch != 0) sb.Append(ch);


            //增加中英文统一计算字符串长度
            if (GetLength(sb.ToString()) > characterLimit && characterLimit > 0)
            {
                // Drops the character just appended so the weighted length stays within the limit.
                sb.Remove(sb.Length - 1, 1);
            }
        }

        // Selection should be moved to the end of the newly inserted text
        mSelectionStart = sb.Length;
        mSelectionEnd = mSelectionStart;

        // Append the text that follows it
        for (int i = 0, imax = right.Length; i < imax; ++i)
        {
            // Text after the caret is validated again against its new position.
            char ch = right[i];

            // Filter the input
            if (onValidate != null)
            {
                ch = onValidate(sb.ToString(), sb.Length, ch);
            }
            else if (validation != Validation.None)
            {
                ch = Validate(sb.ToString(), sb.Length, ch);
            }

            // If we have an input character left, apply it
            if (ch != 0) sb.Append(ch);
        }

        // Update the label
        mValue = sb.ToString();
        UpdateLabel();

        // Notify the listeners
        ExecuteOnChange();
    }

    /// <summary>
    /// 统计字符串长度
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    private int GetLength(string str)
    {
        int res = 0;
        for (int i = 0; i < str.Length; i++)
        {
            if ((int)str[i] > 127)
            {
                res += 2;
            }
            else
            {
                res++;
            }
        }
        return res;
    }
}
