/*
 * Shows a car number in the attached UI Text, and writes the text only when the number differs
 * from the last one written.
 */
using System;
using UnityEngine;

[Serializable]
public class UpdateCarNumber : MonoBehaviour
{
    private string selectedNumber;
    public virtual void updateNumber(string number)
    {
        if (selectedNumber != number)
        {
            selectedNumber = number;
            this.gameObject.GetComponent<UnityEngine.UI.Text>().text = number;
        }
    }
    public virtual void Main()
    {
    }
}
