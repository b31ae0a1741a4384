/*
 * Mutes the AudioSource at Start; Con_sound then sets its volume to the current value of the
 * slider tiao.
 */
using UnityEngine;
using UnityEngine.UI;

public class 音量控制 : MonoBehaviour {
    public Slider tiao;
    public AudioSource yinl;

    public void Start()
    {
        yinl.volume=0;
    }
    public void Con_sound()
    {
        //修改音乐的音量大小      
       yinl.volume=tiao.value;
    }
}
