/*
 * Each click on this object's Button injects a press and then a release of virtual key 0x0d
 * through user32's keybd_event, so this needs a Windows player.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Runtime.InteropServices;

public class 回车 : MonoBehaviour
{
    //声明键盘快捷键
    [DllImport("user32.dll", EntryPoint = "keybd_event")]
    public static extern void Keybd_event(
        byte bvk,
        byte bScan,
        int dwFlags,
        int dwExtraInfo
        );

    // Use this for initialization
    void Start()
    {

        GetComponent<Button>().onClick.AddListener(() =>
        {       
            byte key = 0x0d;
            Keybd_event(key, 0, 0, 0);     //按键按下
            Keybd_event(key, 0, 0x02, 0);  //按键释放
            return;
        });      
    }
}
