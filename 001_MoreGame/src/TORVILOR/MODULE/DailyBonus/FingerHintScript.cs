/*
 * Runs an endless loop that blinks a Spine finger graphic: it shows for 1.666 seconds, then hides
 * for 3 seconds. The finger appears only after `SetFingerClickTarget` enables it and the optional
 * checker agrees. The hint callback hears the result once each cycle. `HideFinger` keeps it hidden
 * until the next `SetFingerClickTarget`.
 */
using System;
using System.Collections;
using Spine.Unity;
using UnityEngine;

namespace TORVILOR.MODULE.DailyBonus
{
    public class FingerHintScript : MonoBehaviour
    {
        public SkeletonGraphic graphic;
        private bool isShowFinger;
        private Action<bool> onFingerHint;
        private Func<bool> checkShouldShow;

        private IEnumerator Start()
        {
            yield return ShowFingerHint();
        }

        public void HideFinger()
        {
            isShowFinger = false;
            graphic.enabled = isShowFinger;
        }

        public void SetFingerClickTarget(Transform target,Vector3 offset, Action<bool> onHint = null, Func<bool> checker = null)
        {
            isShowFinger = true;
            transform.position = target.position + offset;
            onFingerHint = onHint;
            checkShouldShow = checker;
        }

        /// <summary>
        /// These waits are static, so one instance of each is reused by every finger and every
        /// cycle.
        /// </summary>
        private static WaitForSeconds SHOWTIME = new WaitForSeconds(1.666f);
        private static WaitForSeconds HIDETIME = new WaitForSeconds(3f);

        private IEnumerator ShowFingerHint(Transform target = null)
        {
            if (target != null) SetFingerClickTarget(target, Vector3.zero);

            while (true)
            {
                // A change made during a cycle shows up at the next cycle, except `HideFinger`,
                // which hides the graphic at once.
                var show = isShowFinger && (checkShouldShow == null || checkShouldShow());
                graphic.enabled = show;
                onFingerHint?.Invoke(show);
                yield return SHOWTIME;
                graphic.enabled = false;
                yield return HIDETIME;
            }
        }


    }
}
