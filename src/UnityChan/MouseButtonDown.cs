using UnityEngine;

namespace UnityChan
{
    /// <summary>
    /// 鼠标按钮。
    /// </summary>
    internal enum MouseButtonDown {
			/// <summary>
			/// 鼠标左键。
			/// </summary>
			MBD_LEFT=0,

			/// <summary>
			/// 鼠标右键。
			/// </summary>
			MBD_RIGHT=1,

			/// <summary>
			/// 鼠标中键。
			/// </summary>
			MBD_MIDDLE=2
		}

}
