using System;
using PinYinSpell;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Declared outside the PinYinSpell namespace, so these delegates are global and callers need no
/// using directive.
/// </summary>
public delegate void KeyDownCallBack(KeyCode key);
public delegate void KeyUpCallBack(KeyCode key);

namespace PinYinSpell
{
    /// <summary>
    /// 拼音拼写选项。
    /// </summary>
    [Flags]
    public enum SpellOptions
    {
        /// <summary>
        /// 默认选项。
        /// </summary>
        Default = 0,

        /// <summary>
        /// 将未知字符转换为问号。
        /// </summary>
        TranslateUnknowWordToInterrogation = 2,

        /// <summary>
        /// 允许 Unicode 字母。
        /// </summary>
        EnableUnicodeLetter = 4,

        /// <summary>
        /// 在拼音之间加入空格。
        /// </summary>
        AddSpace = 8,
    }
}
