/*
 * ParentControlManager loads the landscape or portrait prefab under the given canvas, or the first
 * one found, sets the result callback and opens the panel. The panel shows three random digits as
 * localized text, and the player taps number buttons whose GameObject names are parsed as the
 * digit. After three taps the entry is compared with the target. A match wraps OnClosed so that
 * closing reports true, and a mismatch shakes the panel and resets the input.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ContainerCoreMain;
using DG.Tweening;
using TORVILOR;
using MoreGame;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

public class ParentControlManager
{
    /// <summary>
    /// 展示家长验证控件
    /// </summary>
    /// <param name="onValidated">返回是否验证成功</param>
    /// <returns></returns>
    public static ParentControlScript Show(bool isLandscape, Action<Boolean> onValidated = null, Canvas renderCanvas = null, Transform tran = null)
    {
        if (renderCanvas == null)
        {
            // FindObjectOfType returns whichever active canvas Unity finds first.
            renderCanvas = Object.FindObjectOfType<Canvas>();
        }
        var isChinese = WJChannelUtils.GetLanguageByChannel() == SystemLanguage.Chinese;
        var prefabPath = isLandscape ? "ParentControlL" : "ParentControlP";
        var prefab = Resources.Load<GameObject>(prefabPath);
        var panelObject = Object.Instantiate(prefab);
        var script = panelObject.GetComponent<ParentControlScript>();
        script.transform.SetParent(renderCanvas.transform);
        script.transform.localScale = Vector3.one;
        script.transform.localPosition = Vector3.zero;
        // The callback is set before Show so it is in place when the panel opens.
        script.OnValidated = onValidated;
        script.Show(isChinese, tran);
        return script;
    }
}

public class ParentControlScript : BasePanel
{
    public Action<Boolean> OnValidated;

    public Text title1;

    public Text title2;

    public Text[] displayText;

    public Graphic[] numBtns;

    public Text targetTexts;

    private int[] targetNums;
    /// <summary>
    /// -1 marks an empty slot, which GetDisplay shows as a space.
    /// </summary>
    private int[] displayNums = new int[] { -1, -1, -1 };

    /// <summary>
    /// The index of the next slot to fill, from 0 to 2; it goes back to 0 after the third tap.
    /// </summary>
    private int clickCount;


    public void Show(bool isChinese, Transform tran = null)
    {
        mOrigin = tran;//默认起始位置
        StartCoroutine(Open(tran));
    }

    protected override IEnumerator Start()
    {
        title1.text = I18N.Get("PARENT_VERIFY");
        title2.text = I18N.Get("NUM_CONTINUE");


        // New digits are chosen each time Start runs.
        targetNums = GenerateNums();

        for (var i = 0; i < displayText.Length; i++)
        {
            displayText[i].text = string.Empty;
        }

        // Chinese text uses wider gaps between the three numbers.
        var targetFormat = I18N.isChinese ? "{0}         {1}         {2}" : "{0}     {1}     {2}";

        targetTexts.text = string.Format(targetFormat, I18N.Get("NUM_" + targetNums[0]), I18N.Get("NUM_" + targetNums[1]), I18N.Get("NUM_" + targetNums[2]));


        for (var i = 0; i < numBtns.Length; i++)
        {
            //按下数字块后样式发生变化
            numBtns[i].gameObject.OnUpClick((o, data) =>
            {
                PlaySound("button");

                // Each button's GameObject name must parse as an int, or int.Parse throws
                // FormatException.
                displayNums[clickCount] = int.Parse(o.name);
                clickCount++;
                for (int j = 0; j < displayText.Length; j++)
                {
                    displayText[j].text = GetDisplay(j);
                }

                if (clickCount < 3)
                {
                    return;
                }

                clickCount = 0;

                // The three displayed digits are joined; for example, taps 4, 0, 7 give "407",
                // which matches targets {4, 0, 7}.
                if (ValidateInput(displayText[0].text + displayText[1].text + displayText[2].text))
                {
                    // Keeps any existing OnClosed so it still runs after success is reported. The
                    // award sound plays only when OnValidated is set.
                    Action previousOnClosed = null;
                    if (OnClosed != null)
                    {
                        previousOnClosed = OnClosed;
                    }

                    OnClosed = () =>
                    {
                        if (OnValidated != null)
                        {
                            PlaySound("award");
                            OnValidated(true);
                        }

                        if (previousOnClosed != null)
                        {
                            previousOnClosed();
                        }
                    };
                    Close();
                }
                else
                {
                    // On a wrong entry, shakes for 0.2s, then clears the text, displayNums and
                    // clickCount, so taps during the shake are dropped and the digits can be tried
                    // again.
                    container.DOShakePosition(0.2f, new Vector3(30, 0)).OnComplete(() =>
                    {
                        PlaySound("wrong");
                        clickCount = 0;

                        for (int j = 0; j < displayText.Length; j++)
                        {
                            displayText[j].text = string.Empty;
                        }

                        displayNums = new int[] { -1, -1, -1 };
                    });
                }
            }, true);
        }

        return base.Start();
    }

    string GetDisplay(int inx)
    {
        return displayNums[inx] == -1 ? " " : displayNums[inx].ToString();
    }

    bool ValidateInput(string input)
    {
        // For example, targets {3, 0, 9} have to be entered as exactly "309".
        if (input == string.Format("{0}{1}{2}", targetNums[0], targetNums[1], targetNums[2]))
        {
            return true;
        }

        return false;
    }

    int[] GenerateNums()
    {
        var arr = new int[3];

        for (int i = 0; i < arr.Length; i++)
        {
            // The integer Random.Range excludes its upper bound, so each digit is 0 to 9, and
            // digits may repeat.
            arr[i] = Random.Range(0, 10);
        }

        return arr;
    }
}
