/*
 * Releasing a mouse press on this object appends "D D " to Canvas/InputField.
 */
using UnityEngine;

public class 右2 : MonoBehaviour {

    private void OnMouseUp()
    {
      
        GameObject.Find("Canvas/InputField").GetComponent<UnityEngine.UI.InputField>().text += "D D ";
        

    }

}
