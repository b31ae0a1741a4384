/*
 * Tweens rayTrace's MagicAlpha with DOTween: down to 0.2 and back to 1 when selected, and down to
 * 0 over two seconds when deselected.
 */
using DG.Tweening;
using UnityEngine;

/// <summary>
/// 魔法阵相关.
/// </summary>
public class MagicCircle : MonoBehaviour
{
    /// <summary>
    /// RayTrace挂载物体.
    /// </summary>
    public RayTrace rayTrace;

    /// <summary>
    /// 当被射线选中时.
    /// </summary>
    private void OnSelect()
    {
        DOTween.To(() => rayTrace.MagicAlpha, a => rayTrace.MagicAlpha = a, 0.2f, 1);
        // Delayed one second so it starts as the first one-second tween ends.
        DOTween.To(() => rayTrace.MagicAlpha, a => rayTrace.MagicAlpha = a, 1, 1).SetDelay(1);
    }

    /// <summary>
    /// 当射线取消选中时.
    /// </summary>
    private void OnCancleSelect()
    {
        DOTween.To(() => rayTrace.MagicAlpha, a => rayTrace.MagicAlpha = a, 0, 2);
    }
}
