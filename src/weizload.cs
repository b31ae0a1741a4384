/*
 * Tracks one unit's grid cell, base stats and their live copies (Al, Bl and so on), and the
 * counters SM, TL, YZ, DY, ZY and SY. Each frame it removes the unit when any counter reaches
 * zero, pulls DY back toward YZ, penalises TL above its limit, and halves stats under some
 * statuses. While hovered, it draws those values next to the mouse.
 */
using UnityEngine;

public class  weizload : MonoBehaviour {
    //六维
    public int x, y, z, H, A, B, C, D, S;
    public float Al, Bl, Cl, Dl, Sl;
    //性格
    public int SM,YZ=100,DY=100,ZY=100,SY=100;
    public float TL, TLlimit,TLlimitu,Hattack;
    public bool ifm;
    public GUIStyle fontStyle = new GUIStyle();
    public bool 烧伤,剧毒,着迷,睡眠,被击要害,混乱,束缚移动,麻痹,冰冻;

    public Material material;
    // Start is called before the first frame update
    void Start()
    {
        SM=H;
        TL=Mathf.Sqrt(S/10f);//初始体力
        TLlimit=TL;
        // Reverses a layout where rows step 0.816 in y and z shifts 0.289 per y level, then solves
        // x from the half-step offsets.
        y=(int)Mathf.Round(transform.position.y/0.816f-1);
        z=(int)Mathf.Round((transform.position.z-y*0.289f)/0.866f);
        x=(int)Mathf.Round((transform.position.x-0.5f*y-0.5f*z)/1);
        Al=A;
        Bl=B;
        Cl=C;
        Dl=D;
        Sl=S;
        

    }
    // Update is called once per frame
    void Update()
    {
        if(SM <= 0||YZ<=0||DY<=0||ZY<=0||SY<=0||TLlimit<= 0)
        {
            print(transform.name+"退出战斗");
            Destroy(gameObject);
        }
        if (DY*3>YZ*4)
        {
            // With DY=100 and YZ=70 the step is ceil(20/10)=2, so DY becomes 96; the next line
            // recomputes with the new DY, giving ceil(8/10)=1, so YZ becomes 71.
            DY-=2*(int)Mathf.Ceil((3*DY-4*YZ)/10f);
            YZ+=(int)Mathf.Ceil((3*DY-4*YZ)/10f);
        }
        if(SM==H)
        {
            Hattack=1.15f;
            TLlimitu=1.10f*TLlimit;
        }
        else
        {
            // Scales with the square root of the remaining SM share: SM=25 with H=100 gives 0.5.
            Hattack=Mathf.Pow(1f*SM/H,0.5f);
            TLlimitu=TLlimit;
        }
        if(TL>TLlimitu)
        {
            // The loss counts from TLlimit, not TLlimitu: TL=12 with TLlimit=10 takes int(0.5)=0
            // from SM.
            SM-=(int)((TL-TLlimit)/4);
            TL=TLlimit;
        }

        //战斗中变化
        if (烧伤)
        {
            // A/2 is integer division before the float store, so A=101 gives 50.
            Al=A/2;
        }
        if (着迷)
        {
            Cl=C/2;
        }
    }
    void OnMouseUp()
    {
        GameObject.Find("Canvas/InputField").GetComponent<UnityEngine.UI.InputField>().text= transform.name+" ";
    }
    void OnMouseEnter()
    {         
        ifm=true;
    }
    void OnMouseExit()
    {
        ifm=false;
    }
    void OnGUI()//这个function是unity中处理GUI的一个回调函数
    {
        if(GameObject.Find("移动").GetComponent<角色确认>().角色==transform.name)
        {
            transform.tag = "mypkm";
        }
        else
        {
            transform.tag = "Pokemon";
        }
        if(ifm==true)
        {
            fontStyle.normal.background = null;       //字体背景空  
            fontStyle.normal.textColor= new Color(0f, 1f, 1f);   //字体颜色  
            fontStyle.fontSize = 24;                     //字体大小  
            // Mouse y counts from the bottom of the screen, while GUI rectangles count from the
            // top, so the y value is flipped.
            GUI.Label(new Rect(Input.mousePosition.x+40,Screen.height - Input.mousePosition.y,100,100), 
            transform.name + "\nH="+H.ToString()+"  生命="+SM.ToString()+ "\nA="+Al.ToString()+"  体力="+TL.ToString()+ "\nB="+Bl.ToString()+"  意志="+YZ.ToString()+ "\nC="+Cl.ToString()+"  敌意="+DY.ToString()
            + "\nD="+Dl.ToString()+"  自由="+ZY.ToString()+ "\nS="+Sl.ToString()+"  适应="+SY.ToString() , fontStyle);  
        }
        
        
    }
}
