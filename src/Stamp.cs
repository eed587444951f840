/*
 * Plays a stamp effect. Begin shows the object at 1.5 scale, and Update eases it toward 1 by the
 * fraction Speed each frame. Once it is within 0.1 of 1 it stops; if isBack is set, it reports the
 * parent's name to BeingMode.ListenerBack and hides itself.
 */
using UnityEngine;

public class Stamp : MonoBehaviour {

    public bool isBack = false;

    bool isStart = false;
    Vector3 airV3;
    public float Speed;
	// Use this for initialization
	void Start () {
        airV3 = new Vector3();
	}
	
	// Update is called once per frame
	void Update () {
        if (isStart)
        {
            airV3.Set(1, 1, 1);
            transform.localScale = Vector3.Lerp(transform.localScale, airV3, Speed);

            if (transform.localScale.x - airV3.x < 0.1)
            {
                isStart = false;
                if (isBack)
                {
                    BeingMode.GetBM().ListenerBack(transform.parent.name);
                    gameObject.active = false;
                }
            }
        }
	}

    public void Begin()
    {
        // Calls made while the effect is running are ignored, so it cannot restart midway.
        if (!isStart)
        {
            airV3.Set(1.5f, 1.5f, 1);
            transform.localScale = airV3;

            gameObject.active = true;
            isStart = true;
        }
    }
}
