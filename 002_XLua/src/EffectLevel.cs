using UnityEngine;

/// <summary>
/// Holds the objects to hide at each lower effect quality level.
/// </summary>
public class EffectLevel : MonoBehaviour
{
    [Header("中等效果需删除对象")]
    public GameObject[] MiddleLevelHideObj;

    [Header("低等效果需删除对象")]
    [Header("也会隐藏中等效果对象，所以可不必把中等特效对象再拖到这里面")]
    public GameObject[] LowLevelHideObj;

    /// <summary>
    /// Hides the objects of the engine's quality level: level 1 (middle effects) hides
    /// MiddleLevelHideObj, level 0 (low effects) hides both lists.
    /// </summary>
    public void DealLevel()
    {
        int level = QualitySettings.GetQualityLevel();
        if (level <= 1)
        {
            foreach (GameObject obj in MiddleLevelHideObj)
                obj.SetActive(false);
        }
        if (level == 0)
        {
            foreach (GameObject obj in LowLevelHideObj)
                obj.SetActive(false);
        }
    }
}
