using UnityEngine;
using UnityEngine.UI;
using Spine;
using Spine.Unity;
using DG.Tweening;
using System.Collections;
using TORVILOR;

public class LaunchSceneScript : MonoBehaviour {
    //welcome和准备界面
    public RectTransform Panel_EN,Panel_CN;
    //进度条
    public Slider ProgressBar_CN, ProgressBar_EN;
    //游戏加载图标
    public SkeletonGraphic Loading_CN, Loading_EN;
    //进度文字
    public Text LoadingText_CN, LoadingText_EN;
    //防沉迷文字
    public Text HealthText;
	//版权
	public Text CopyRightText;

    Slider ProgressBar;
    SkeletonGraphic Loading;
    Text LoadingText;
    Vector2 sourcePos;
    float progressBarWidth;
    string loadingStr;
    int loadingStrLength;
    int updateCount;

	// Use this for initialization
	IEnumerator Start () {
        // 是否显示防沉迷迷文字
        HealthText.gameObject.SetActive(SettingReader.ScriptableObject.showHealthNotice);

        bool isChinese = I18N.isChinese;
        if (isChinese)
        {
            ProgressBar = ProgressBar_CN;
            Loading = Loading_CN;
            LoadingText = LoadingText_CN;
        }
        else
        {
            ProgressBar = ProgressBar_EN;
            Loading = Loading_EN;
            LoadingText = LoadingText_EN;
        }
        Panel_CN.gameObject.SetActive(isChinese);
        Panel_EN.gameObject.SetActive(!isChinese);

        loadingStr = I18N.Get("LOADING");
        LoadingText.font = I18N.Font(true);
        loadingStrLength = loadingStr.Length;
        StartCoroutine(UpdateText());

		//是否显示版权字样
		if (SettingReader.ScriptableObject.showTorvilorGameCode && isChinese)
		{
			CopyRightText.text = SettingReader.ScriptableObject.GetCopyRightString();
		}
		else
		{
			CopyRightText.text = null;
		}

        // Captured once here; ProgressTo relies on these values, so a call before Start would use
        // a zero width and origin.
        sourcePos = Loading.rectTransform.anchoredPosition;
        progressBarWidth = ProgressBar.GetComponent<RectTransform>().rect.width;
        yield return null;
	}

    IEnumerator UpdateText()
    {
        while(isActiveAndEnabled)
        {
            // Shows the loading string minus 3, 2, 1 and then 0 trailing characters, repeating
            // every four steps. Example: a 10-character string shows 7, 8, 9 and then 10
            // characters. The string must have at least 3 characters.
            LoadingText.text = loadingStr.Substring(0, loadingStrLength - (3 - (updateCount % 4)));
            updateCount++;
            yield return G.HalfSeconds;
        }
    }

    public void ProgressTo(float p)
    {
        ProgressBar.DOValue(p, 0.3f)
            .OnUpdate(()=>{
                // Example: a start x of -200, a width of 400 and a bar value of 0.5 give x = 0.
                float x = sourcePos.x + ProgressBar.value * progressBarWidth,y = sourcePos.y;
                if (Loading.rectTransform) Loading.rectTransform.anchoredPosition = new Vector2(x, y);
            });
    }

    void OnDestroy()
    {
        ProgressBar.DOKill();
    }
}
