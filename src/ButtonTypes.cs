using UnityEngine;

/// <summary>
/// 按钮类型。
/// </summary>
public enum ButtonTypes
{
    /// <summary>
    /// 未指定。
    /// </summary>
    NotDefined,
    /// <summary>
    /// 向前导航。
    /// </summary>
    Previous,
    /// <summary>
    /// 向后导航。
    /// </summary>
    Next,
};
