using UnityEngine;
using UnityEngine.UI;
using System.Runtime.InteropServices;

public class 退出 : MonoBehaviour {

    //声明键盘快捷键
    [DllImport("user32.dll", EntryPoint = "keybd_event")]
    public static extern void Keybd_event(
        byte bvk,
        byte bScan,
        int dwFlags,
        int dwExtraInfo
        );

    // Use this for initialization
    void Start () {
       
        // Each click presses and releases the key through user32's keybd_event, so this needs a Windows player.
        GetComponent<Button>().onClick.AddListener(() =>
        {           
            byte key = 0x1b;
            Keybd_event(key, 0, 0, 0);     //按键按下
            Keybd_event(key, 0, 0x02, 0);  //按键释放
            return;
        });      
    }
}
