using UnityEngine;

public class 仙布六维 : MonoBehaviour
{
    public int H,A,B,C,D,S;
    public int SM;
    public float TL;
    public int YZ,ZY,SY;
    public float TLL,CL,HL,AL,BL,SL,DL;
    public float DY=1;
    public float DYL=1;
    // Start is called before the first frame update
    void Start()
    {
        // S/10 is integer division before the square root, so S=25 gives sqrt(2).
        TL = Mathf.Sqrt(S/10);
        TLL=TL;
        CL=C;
    }

    // Update is called once per frame
    void Update()
    {
        string h = H.ToString();
        string a = A.ToString();
        string b = B.ToString();
        string c = C.ToString();
        string d = D.ToString();
        string s = S.ToString(); 
    }
}
