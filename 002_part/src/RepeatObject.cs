/*
 * Moves this object 150 units forward on z each time the player car passes a z threshold, and the
 * threshold then rises by 30.
 */
using System;
using UnityEngine;

[Serializable]
public class RepeatObject : MonoBehaviour
{
    public float destroyAfter;
    private float timer;
    public GameObject playerCar;
    private float objectSize;
    private int numOfObjects;
    public float axistoRepeat;
    public float caraxis;

    public RepeatObject()
    {
        this.destroyAfter = 10f;
        this.objectSize = 15;
        this.numOfObjects = 10;
    }

    public virtual void Start()
    {
        this.axistoRepeat = 122.3798f;
        this.timer = 0f;
    }

    public virtual void Update()
    {
        this.caraxis = this.playerCar.transform.position.z;
        // For example, car z 123 passes 122.3798, so the object jumps 15 × 10 = 150 ahead and the
        // next threshold is 152.3798. At most one jump happens per frame.
        if (this.playerCar.transform.position.z > this.axistoRepeat)
        {
            Vector3 position = this.transform.position;
            position.z = position.z + this.objectSize * this.numOfObjects;
            this.transform.position = position;
            this.axistoRepeat = this.axistoRepeat + 30;
        }
    }

    public virtual void Main()
    {
    }
}
