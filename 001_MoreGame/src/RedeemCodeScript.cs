/*
 * A redeem-code panel that checks a six-digit code locally, posts it as JSON to RedeemUrl and
 * reacts to the number in the reply's data field. The submit handler is attached in Start. Submit
 * builds the request from device, bundle and channel values. It then either shows a congratulation
 * view that destroys the panel or shows an error and reports the result through onRedeemUsed.
 * ChangeMask(true, true) is applied before the request, and the reply handlers clear it with
 * ChangeMask(false, false).
 */
using System;
using System.Collections;
using System.Text;
using System.Text.RegularExpressions;
using ContainerCoreMain;
using DG.Tweening;
using TORVILOR.MODULE;
using Spine.Unity;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class RedeemCodeScript : BasePanel
{
    public Image submitBtn;
    public InputField inputBar;
    public Text titleText;
    public Text btnText;
    public SkeletonGraphic loadingAnim;
    public Sprite enableSprite;
    public Sprite disableSprite;

    public RawImage congratImg;
    public RawImage congratContainer;

    /// <summary>
    /// Receives the server's data value (0, 1, 2 or 9) after a reply whose body code is 200. It is
    /// not called on HTTP or network errors, on a non-200 body code, or on other data values.
    /// </summary>
    public Action<int> onRedeemUsed;

    private const string REDEEM_URL = "https://redeem.example/exchange/client/validate";

    /// <summary>
    /// Where codes are sent; the redeem server by default.
    /// </summary>
    public static string RedeemUrl = REDEEM_URL;

    protected override IEnumerator Start()
    {
        var submitClick = EventTriggerListener.Get(submitBtn.gameObject).OnUnityClick;
        // Clearing first leaves OnClickSubmit as the only click handler on the button's listener.
        submitClick.RemoveAllListeners();
        submitClick.AddListener(() =>
        {
            OnClickSubmit();
        });
        titleText.text = I18N.Get("ENTER_CODE_CLAIM_REWARD");
        btnText.text = I18N.Get("REDEEM");
        btnText.font = I18N.Font(true);
        // The prompt text is written before the change listener is attached, so this assignment
        // does not run OnInputValueChanged.
        inputBar.text = I18N.Get("TAP_ENTER");
        inputBar.onValueChanged.AddListener(OnInputValueChanged);
        inputBar.GetOrAddComponent<FocusInputFields>();

        titleText.lineSpacing = 0.75f;
        yield return base.Start();
    }

    public void Show(bool isChinese, Transform tran = null)
    {
        mOrigin = tran;
        StartCoroutine(Open(tran));
    }

    /// <summary>
    /// Only changes the button's look, and only the length is checked. For example, "12345" stays
    /// grey while "abcdef" turns the button white. The digit check happens later, in ValidateCode.
    /// </summary>
    private void OnInputValueChanged(string code)
    {
        if (!string.IsNullOrEmpty(code) && code.Length == 6)
        {
            submitBtn.sprite = enableSprite;
            submitBtn.color = Color.white;
            btnText.color = new Color(0.619f, 0.38f, 0);
        }
        else
        {
            submitBtn.sprite = disableSprite;
            submitBtn.color = new Color(0.5f, 0.5f, 0.5f);
            btnText.color = new Color(0.3f, 0.3f, 0.3f);
        }
    }

    /// <summary>
    /// Shrinks the form and shows the congratulation image. The panel is destroyed either when the
    /// mask is clicked or when the image finishes growing, waits 3 seconds and shrinks again,
    /// whichever comes first.
    /// </summary>
    void ShowCongrats()
    {
        container.DOScale(Vector3.zero, 0.3f);
        // Submit calls ChangeMask(false, false) just before this on success, so this call turns
        // the mask back on to serve as the dismiss target.
        ChangeMask(true, false);
        EventTriggerListener.Get(maskLayer.gameObject).OnUnityClick.AddListener(() =>
        {
            congratContainer.transform.DOScale(0, 0.3f).OnComplete(()=>Destroy(gameObject));
        });
        congratImg.texture = Resources.Load<Texture2D>(I18N.Get("CONGRAT_TEXTURE_NAME"));
        congratContainer.gameObject.SetActive(true);
        congratContainer.transform.localScale = Vector3.zero;
        congratContainer.transform.DOScale(1, 0.3f).OnComplete(() =>
        {
            congratContainer.transform.DOScale(0, 0.3f).SetDelay(3f).OnComplete(()=>Destroy(gameObject));
        });
    }

    /// <summary>
    /// The trimmed text must be exactly six ASCII digits. " 123456 " passes, "12 3456" fails
    /// (length 7), and "12345a" fails the regex.
    /// </summary>
    private bool ValidateCode()
    {
        string code = inputBar.text.Trim();
        if (code.Length == 6 && Regex.IsMatch(code, "^[0-9]+$"))
        {
            return true;
        }
        else
        {
            WJUtils.ShowMessageBox(I18N.Get("WRONG_CODE"));
            return false;
        }
    }

    private void OnClickSubmit()
    {
        PlaySound("button");
        if (ValidateCode())
        {
            // The mask goes up only after local validation passes, so an invalid code shows a
            // message without any request being sent.
            ChangeMask(true, true);
            StartCoroutine(Submit());
        }
    }

    private string GetBundleID()
    {
        return WJUtils.GetAppBundleID();
    }

    private string GetChannel()
    {
        return WJUtils.GetChannelName();
    }

    /// <summary>
    /// Takes the same trimmed text that ValidateCode checked and sends it with device, bundle and
    /// channel values as a UTF-8 JSON POST body.
    /// </summary>
    IEnumerator Submit()
    {
        string deviceID = WJUtils.GetDeviceUID();
        string bundleID = GetBundleID();
        string redeemCode = inputBar.text.Trim();
        string myChannel = GetChannel();
        var rqmodel = new RedeemCodeRequestModel {deviceId = deviceID, bundleId = bundleID, code = redeemCode, channel = myChannel};
        string dataStr = JsonUtility.ToJson(rqmodel);
        Debug.Log("===>\n" + dataStr);
        // RedeemUrl is read here on each submit, so a change to it affects the next request.
        using (UnityWebRequest request = new UnityWebRequest(RedeemUrl, "POST"))
        {
            byte[] bodyRaw = Encoding.UTF8.GetBytes(dataStr);
            request.uploadHandler = new UploadHandlerRaw(bodyRaw);
            request.SetRequestHeader("Content-Type", "application/json;charset=utf-8");
            request.downloadHandler = new DownloadHandlerBuffer();
            yield return request.SendWebRequest();

            // Connection failures and HTTP error statuses end here: the error is logged, the mask
            // is cleared and onRedeemUsed is not called.
            if (request.isHttpError || request.isNetworkError)
            {
                Debug.LogError(request.url + "  <- REQUEST:" + request.error);
                ChangeMask(false, false);
            }
            else
            {
                // A malformed body, or an exception thrown from a handler or callback below, is
                // caught, logged and followed by clearing the mask.
                try
                {
                    var str = request.downloadHandler.text.Trim();
                    Debug.Log("<===\n" + str);
                    var rpmodel = JsonUtility.FromJson<RedeemCodeResponseModel>(str);
                    // This is the status inside the JSON body, separate from the HTTP status. A
                    // body without a code key leaves it at 0 and falls to the else branch.
                    if (rpmodel.code == 200)
                    {
                        // Data values map to outcomes: 0 success, 1 invalid code, 2 already used,
                        // 9 server error.
                        if (rpmodel.data == 0)
                        {
                            ChangeMask(false, false);
                            PlaySound("award");
                            ShowCongrats();
                            if (onRedeemUsed != null)
                                onRedeemUsed(0);
                        }
                        else if (rpmodel.data == 1)
                        {
                           PlaySound("wrong");
                            container.DOShakeScale(0.2f, 0.3f, 5, 0, true);
                            WJUtils.ShowMessageBox(I18N.Get("INVALID_CODE"));
                            if (onRedeemUsed != null)
                                onRedeemUsed(1);
                            ChangeMask(false, false);
                        }
                        else if (rpmodel.data == 2)
                        {
                           PlaySound("wrong");
                            container.DOShakeScale(0.2f, 0.3f, 5, 0, true);
                            WJUtils.ShowMessageBox(I18N.Get("CODE_BEEN_USED"));
                            if (onRedeemUsed != null)
                                onRedeemUsed(2);
                                ChangeMask(false, false);
                        }
                        else if (rpmodel.data == 9)
                        {
                           PlaySound("wrong");
                            container.DOShakeScale(0.2f, 0.3f, 5, 0, true);
                            Debug.LogError("Redeem Code validate ： server error");
                            if (onRedeemUsed != null)
                                onRedeemUsed(9);
                            ChangeMask(false, false);
                        }
                    }
                    else
                    {
                        var errmsg = rpmodel.message;
                        Debug.LogError(request.url + "  <- REDEEM CODE: " + errmsg);
                        ChangeMask(false, false);
                    }
                }
                catch (Exception e)
                {
                    Debug.LogError(e);
                    ChangeMask(false, false);
                }
            }
        }

        // Waits one more frame after the request has been disposed.
        yield return null;
    }
}

/// <summary>
/// JsonUtility.ToJson uses these field names as the JSON keys of the request body.
/// </summary>
public class RedeemCodeRequestModel
{
    public string deviceId;
    public string bundleId;
    public string channel;
    public string code;
}

/// <summary>
/// Fields must match the reply's keys. Keys absent from the reply leave message null and code and
/// data at 0.
/// </summary>
[Serializable]
public class RedeemCodeResponseModel
{
    [SerializeField] public string message;
    [SerializeField] public int code;
    [SerializeField] public int data;
}
