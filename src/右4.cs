/*
 * Releasing a mouse press on this object appends "D D D D " to Canvas/InputField.
 */
using UnityEngine;

public class 右4 : MonoBehaviour {

    private void OnMouseUp()
    {
      
        GameObject.Find("Canvas/InputField").GetComponent<UnityEngine.UI.InputField>().text += "D D D D ";
       

    }

}
