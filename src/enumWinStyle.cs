using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

/// <summary>
/// 窗口类型。
/// </summary>
public enum enumWinStyle
{
    /// <summary>
    /// 窗口全屏压黑顶层显示。
    /// </summary>
    WinTop = 0,

    /// <summary>
    ///窗口全屏压黑顶层显示，并且背景不可交互。
    /// </summary>
    WinTopApha,

    /// <summary>
    /// 窗口全屏压黑顶层显示，并且背景可交互。
    /// </summary>
    WinTopAphaPenetrate,
};
