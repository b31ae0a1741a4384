/*
 * On mouse release, appends five "D " tokens to Canvas/InputField's text.
 */
using UnityEngine;
using UnityEngine.UI;

public class 右5 : MonoBehaviour
{
    private void OnMouseUp()
    {
        GameObject.Find("Canvas/InputField").GetComponent<InputField>().text += "D D D D D ";
    }
}
