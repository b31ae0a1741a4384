/*
 * Releasing a mouse press on this object appends twelve "D " tokens to Canvas/InputField.
 */
using UnityEngine;

public class 右12 : MonoBehaviour {

    private void OnMouseUp()
    {
       
        GameObject.Find("Canvas/InputField").GetComponent<UnityEngine.UI.InputField>().text += "D D D D D D D D D D D D ";
       

    }

}
