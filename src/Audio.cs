using UnityEngine;

//用于播放音频
[RequireComponent(typeof(AudioSource))]//表示该脚本依赖于音频资源组件，如果没有，则自动添加
public class Audio : MonoBehaviour
{
    public AudioClip[] say;//定义一个音频剪辑资源数组
    bool canPlay=true;//判定是否可以通话了
    float time;//定义时间间隔计数器
    AudioSource source;
    int record;//记录播放过的音频片段个数
    // Start is called before the first frame update
    void Start()
    {
        source=GetComponent<AudioSource>();//获取音频资源
    }

    // Update is called once per frame
    void Update()
    {
        //判断是否还能通话、时间是否结束
        if (canPlay && time<=0)
        {
            // time starts at 0, so the first frame plays clip 0; each later clip starts once the
            // previous clip's length has counted down.
            Use();//使用方法
            print("下一首");
        }else{
            time-=Time.deltaTime;//物体运行一帧的时间
        }
    }
    //播放音频片段方法
    void Use(){
        if (record < say.Length)//判定播放的片段在范围内
        {
            source.clip = say[record];//选择下一首进行播放
            time=say[record].length;//获取音频片段播放时长
            source.Play();//播放音频
            record++;
        }else{
            print("播放完毕");
            // Reached one frame after the last clip's time runs out; with an empty array this
            // happens on the first frame and nothing plays.
            canPlay=false;//结束音频片段播放
        }
    }
}
