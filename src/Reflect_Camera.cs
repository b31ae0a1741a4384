/*
 * Gives the object a tinted copy, built from the Save prefab, that follows it at ReflectVector. It
 * also adds a slider under Canvas that tracks its screen position and shows Attributes_All.生命.
 * Start adds the object to the main camera's FrameSelection.SaveGameObject list and builds both.
 * Update moves them, and OnDestroy removes them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Start and Update read 生命 from this component, so Unity adds it if it is missing.
/// </summary>
[RequireComponent(typeof(Attributes_All))]
public class Reflect_Camera : MonoBehaviour
{
    public Vector3 ReflectVector = new Vector3(2000, 0, 0);
    public GameObject Save;
    GameObject Reflect;
    public Color ReflectGameObjectColor;
    public float Size = 10;
    public int Mode;
    public bool self;

    public GameObject round;

    //生命条降低
    public GameObject hp;
    GameObject Usehp;
    public GameObject Canvas;
    public float xOffset, yOffset;
    // Use this for initialization
    void Start()
    {
        Camera.main.GetComponent<FrameSelection>().SaveGameObject.Add(gameObject);
        Reflect = Instantiate(Save);
        Reflect.GetComponent<MeshRenderer>().material = GetComponent<MeshRenderer>().material;
        Reflect.transform.localScale = new Vector3(Size, Size, Size);
        Reflect.layer = 22;

        Usehp = Instantiate(hp);
        Usehp.transform.parent = Canvas.transform;
        Usehp.transform.GetChild(1).GetComponent<Image>().color = GetComponent<MeshRenderer>().material.color;
        // The maximum is the 生命 value at Start, so the bar starts full and later values show as a
        // fraction of it.
        Usehp.GetComponent<Slider>().maxValue = GetComponent<Attributes_All>().生命;
        Usehp.GetComponent<Slider>().value = GetComponent<Attributes_All>().生命;
    }

    // Update is called once per frame
    void Update()
    {
        Reflect.transform.position = transform.position + ReflectVector;

        Vector2 screenPoint = Camera.main.WorldToScreenPoint(transform.position);
        // Only xOffset is divided by orthographicSize. An xOffset of 20 shifts 2 pixels at size 10
        // and 4 pixels at size 5.
        Usehp.transform.position = screenPoint + new Vector2(xOffset / Camera.main.orthographicSize, yOffset);
        Usehp.GetComponent<Slider>().value = GetComponent<Attributes_All>().生命;
    }

    private void OnDestroy()
    {
        // Exceptions are swallowed, so if Camera.main or FrameSelection is gone only the list
        // entry is left; the copy and the slider are destroyed first.
        try
        {
            Destroy(Reflect);
            Destroy(Usehp);
            Camera.main.GetComponent<FrameSelection>().SaveGameObject.Remove(gameObject);
        }
        catch
        { }
    }
}
