/*
 * On mouse release, appends one "W " token to Canvas/InputField's text.
 */
using UnityEngine;
using UnityEngine.UI;

public class 移动左前 : MonoBehaviour
{
    private void OnMouseUp()
    {
        GameObject.Find("Canvas/InputField").GetComponent<InputField>().text += "W ";
    }
}
