/*
 * Keeps a list of enemy objects inside this trigger volume for the parent unit, whose Move_All
 * supplies the team number. Objects on layer 20 are compared by their Move_All team and those on
 * layer 24 by their Home_Produce team; only opposing ones are added on entry and removed on exit.
 */
using System.Collections.Generic;
using UnityEngine;

public class Attack_Range : MonoBehaviour
{
    public List<GameObject> EmerySave;

    void Start()
    {
        
    }
    void Update()
    {
        // Only the front entry is checked, so destroyed targets are dropped one per frame as they
        // reach index 0.
        if (EmerySave.Count > 0)
        {
            if(EmerySave[0] == null)
            {
                EmerySave.Remove(EmerySave[0]);
            }

        }
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.layer == 20)
        {
            if (other.GetComponent<Move_All>().teamNumber != transform.parent.GetComponent<Move_All>().teamNumber)
            {
                EmerySave.Add(other.gameObject);
            }
        }
        else if (other.gameObject.layer == 24)
        {
            if (other.GetComponent<Home_Produce>().teamNumber != transform.parent.GetComponent<Move_All>().teamNumber)
            {
                EmerySave.Add(other.gameObject);
            }
        }

    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.layer == 20)
        {
            if (other.GetComponent<Move_All>().teamNumber != transform.parent.GetComponent<Move_All>().teamNumber)
            {
                EmerySave.Remove(other.gameObject);
                // Clears the parent's target whenever any enemy unit leaves, not just the one it
                // was aiming at.
                transform.parent.GetComponent<Move_All>().Emery = null;
            }
        }
        else if (other.gameObject.layer == 24)
        {
            if (other.GetComponent<Home_Produce>().teamNumber != transform.parent.GetComponent<Move_All>().teamNumber)
            {
                EmerySave.Remove(other.gameObject);
            }
        }
        
    }
}
