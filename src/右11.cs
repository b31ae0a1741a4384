/*
 * Releasing a mouse press on this object appends eleven "D " tokens to Canvas/InputField.
 */
using UnityEngine;

public class 右11 : MonoBehaviour {

    private void OnMouseUp()
    {
       
        GameObject.Find("Canvas/InputField").GetComponent<UnityEngine.UI.InputField>().text += "D D D D D D D D D D D ";
       

    }

}
