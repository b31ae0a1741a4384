/*
 * Releasing a mouse press on this object appends ten "D " tokens to Canvas/InputField.
 */
using UnityEngine;

public class 右10 : MonoBehaviour {

    private void OnMouseUp()
    {
       
        GameObject.Find("Canvas/InputField").GetComponent<UnityEngine.UI.InputField>().text += "D D D D D D D D D D ";
        

    }

}
