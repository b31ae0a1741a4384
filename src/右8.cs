/*
 * On mouse release, appends eight "D " tokens to Canvas/InputField's text.
 */
using UnityEngine;
using UnityEngine.UI;

public class 右8 : MonoBehaviour
{
    private void OnMouseUp()
    {
        GameObject.Find("Canvas/InputField").GetComponent<InputField>().text += "D D D D D D D D ";
    }
}
