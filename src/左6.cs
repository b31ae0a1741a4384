/*
 * On mouse release, appends six "A " tokens to Canvas/InputField's text.
 */
using UnityEngine;
using UnityEngine.UI;

public class 左6 : MonoBehaviour
{
    private void OnMouseUp()
    {
        GameObject.Find("Canvas/InputField").GetComponent<InputField>().text += "A A A A A A ";
    }
}
