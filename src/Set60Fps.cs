using UnityEngine;

//Script must be attached to a GameObject in order to work.
public class Set60Fps : MonoBehaviour
{
    //Set game to run at 60fps.
    void Start()
    {
        // A request only; vSync or platform limits can override it.
        Application.targetFrameRate = 60;
    }
}
