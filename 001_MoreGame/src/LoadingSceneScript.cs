/*
 * Switches scenes through a separate loading scene. The static Load records the target and current
 * scene names and the wait, then adds the loading scene. That scene's Start fades in, optionally
 * plays ads, unloads the old scene and frees memory, then waits, loads the target and fades out.
 * The static IsLoading flag makes any Load call during a switch do nothing until Start clears it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;
using System.Collections;
using System;

public class LoadingSceneScript : MonoBehaviour {

    static string TargetSceneName = string.Empty;
    static string CurrentSceneName = string.Empty;
    static string LoadingSceneName = string.Empty;

    static float LoadingWait;

    static bool IsLoading, IsAdPlaying;

	public Slider ProgressBar;



	// Use this for initialization
	protected IEnumerator Start () {
        // Kept alive because the Single load of the target would otherwise destroy this object
        // before the fade-out and cleanup.
        GameObject.DontDestroyOnLoad(gameObject);
        WJUtils.OnGetFreeRewardVideoClose += OnGetFreeRewardVideoClose;
        var canvasGroup = GetComponent<CanvasGroup>();
        canvasGroup.alpha = 0;
        yield return canvasGroup.DOFade(1,0.2f).WaitForCompletion();

        if (CheckShouldShowAds()) PlayAds();
        
        if (!string.IsNullOrEmpty(CurrentSceneName)) SceneManager.UnloadSceneAsync(CurrentSceneName);
        DoGarbageCollection();
        yield return new WaitForSeconds(LoadingWait);
        // Blocks the target load until IsAdPlaying is false.
        yield return new WaitUntil(() => !IsAdPlaying);
        yield return SceneManager.LoadSceneAsync(TargetSceneName,LoadSceneMode.Single);

        yield return canvasGroup.DOFade(0, 0.2f).WaitForCompletion();
        IsLoading = false;
		Destroy(gameObject);
    }

    void OnDestroy()
    {
        WJUtils.OnGetFreeRewardVideoClose -= OnGetFreeRewardVideoClose;
    }

    /// <summary>
    /// Overridable: the base version unloads unused assets, runs a full GC and then calls the empty
    /// DoXluaGarbageCollection hook.
    /// </summary>
    protected virtual void DoGarbageCollection()
    {
        Resources.UnloadUnusedAssets();
        GC.Collect();
        DoXluaGarbageCollection(); 
    }

    protected virtual void DoXluaGarbageCollection()
    {
    }

    protected virtual void OnGetFreeRewardVideoClose(string getFreeLockKey, int rewarded)
	{
	}

    protected virtual void ProgressTo(float p)
    {
        if (ProgressBar) ProgressBar.DOValue(p, 0.3f);
    }


	protected virtual void PlayAds()
	{
		
	}

	protected virtual bool CheckShouldShowAds()
	{
		return false;
	}

    /// <summary>
    /// Example: Load("Game") from scene Menu adds MainApp_LoadingScene, whose Start unloads Menu,
    /// waits 1 second and then loads Game.
    /// </summary>
    public static void Load(string sceneName,string loadingSceneName = "MainApp_LoadingScene",float loadingWait = 1)
    {
        if (IsLoading) return;
        IsLoading = true;
        LoadingWait = loadingWait;
        TargetSceneName = sceneName;
        LoadingSceneName = loadingSceneName;
        CurrentSceneName = SceneManager.GetActiveScene().name;
        SceneManager.LoadScene(LoadingSceneName,LoadSceneMode.Additive);
    }
}
