/*
 * Reveals a string in a TText label one character at a time, paced in unscaled time at
 * charsPerSecond, and calls onFinish once the whole string is shown. When rich text is on, each
 * whole tag is skipped in one step and the closing tag of the open one is appended, so every
 * partial string stays well formed. Set the text with SetFullText; playback starts on enable,
 * ResetToBeginning or Restart, and the reset flag makes the next Update rewind before drawing.
 */
using System;
using SLua;
using UnityEngine;
using UnityEngine.UI;

[CustomLuaClass]
[AddComponentMenu("UGUI/Effects/Typewriter Effect"), RequireComponent(typeof(Text))]
public class TypewriterEffect : MonoBehaviour
{
    public int charsPerSecond = 15;

    private TText mLabel;
    private string mFullText = "";

    /// <summary>
    /// Marks the end of the shown prefix in mFullText; mCutOffset marks its start, and every path
    /// sets that to 0.
    /// </summary>
    private int mCurrentOffset;
    private int mCutOffset;
    /// <summary>
    /// The unscaled time when the next character is due; 0 means none is scheduled yet.
    /// </summary>
    private float mNextChar;
    private bool mReset = true;
    private bool mActive;
    private string tempRichSymbol = "";
    private int charsPerSecondFast = 100;

    public bool isActive
    {
        get
        {
            return mActive;
        }
    }

    public System.Action onFinish;

    public void OnDestroy()
    {
        onFinish = null;
    }

    public void SetFullText(string _text)
    {
        mFullText = _text;
    }

    public void SetFullTextWithTime(string _text, float time)
    {
        // For example, 30 characters over 2 seconds gives 15 per second; Update later raises any
        // value below 1 to 1.
        charsPerSecond = Mathf.RoundToInt(_text.Length / time);
        this.SetFullText(_text);
    }

    public void ResetToBeginning()
    {
        // Finish runs first, so calling this mid-play leaves charsPerSecond at 100 for the replay.
        this.Finish();
        mReset = true;
        mActive = true;
        mNextChar = 0f;
        mCurrentOffset = 0;
        mCutOffset = 0;
        this.Update();
    }

    public void Restart()
    {
        if (null == mLabel)
        {
            return;
        }
        charsPerSecond = 15;
        mReset = true;
        mActive = true;
        mNextChar = 0f;
        mCurrentOffset = 0;
        mCutOffset = 0;
        Update();
    }

    public void Finish()
    {
        // Only speeds playback up to charsPerSecondFast; it does not jump to the end.
        if (mActive && !mReset)
        {
            charsPerSecond = charsPerSecondFast;
        }
    }

    /// <summary>
    /// If a tag starts at index, moves index past its '&gt;' and returns true. For
    /// "&lt;color=red&gt;Hi&lt;/color&gt;" at 0, the name ends at '=', tempRichSymbol becomes
    /// "&lt;/color&gt;" and index ends at 11. A closing tag clears tempRichSymbol, and while one is
    /// pending a nested opening tag does not replace it.
    /// </summary>
    bool ParseSymbol(string text, ref int index)
    {
        int textLength = text.Length;
        if (index + 4 > text.Length || (text[index] != '<'))
        {
            return false;
        }
        int beginIndex = index + 1;
        bool isLeftSymbol = !(text[beginIndex] == '/');
        if (!isLeftSymbol)
        {
            tempRichSymbol = "";
        }
        for (int i = index; i < textLength - 1; ++i)
        {
            index++;
            if ((isLeftSymbol) && (string.IsNullOrEmpty(tempRichSymbol)))
            {
                if ((text[index] == '=') || (text[index] == '>'))
                {
                    tempRichSymbol = text.Substring(beginIndex, index - beginIndex);
                    tempRichSymbol = string.Format("</{0}>", tempRichSymbol);
                }
            }
            if (text[index] == '>')
            {
                index++;
                index = Mathf.Min(index, textLength);
                return true;
            }
        }
        return false;
    }

    void OnEnable()
    {
        mReset = true;
        mActive = true;
    }

    void OnDisable()
    {
    }

    void Awake()
    {
        mLabel = this.GetComponent<TText>();
    }

    void Update()
    {
        if (!mActive)
        {
            return;
        }

        if (mReset)
        {
            mCurrentOffset = 0;
            mCutOffset = 0;
            tempRichSymbol = "";
            mNextChar = 0f;
            mReset = false;
        }

        if (string.IsNullOrEmpty(mFullText))
        {
            return;
        }

        // Several characters can appear in one frame: at 15 per second each takes about 0.067 s,
        // so a 0.2 s frame reveals about three.
        while (mCurrentOffset < mFullText.Length && mNextChar <= Time.unscaledTime)
        {
            charsPerSecond = Mathf.Max(1, charsPerSecond);

            if (mLabel.supportRichText)
            {
                while (this.ParseSymbol(mFullText, ref mCurrentOffset))
                    ;
            }

            mCurrentOffset++;

            if (mCurrentOffset <= mFullText.Length)
            {
                float delay = 1f / charsPerSecond;

                // Later characters are scheduled from the previous due time rather than from now,
                // so the pace does not drift with frame timing.
                if (mNextChar == 0f)
                {
                    mNextChar = Time.unscaledTime + delay;
                }
                else
                {
                    mNextChar += delay;
                }

                mLabel.text = mFullText.Substring(mCutOffset, mCurrentOffset - mCutOffset) + tempRichSymbol;
            }
        }

        // An empty text returns earlier in Update, which leaves the effect active and onFinish
        // uncalled.
        if (mCurrentOffset >= mFullText.Length)
        {
            mActive = false;
            if (onFinish != null)
            {
                onFinish();
            }
        }
    }
}
