// Stand-in for Easy Touch's touch pad (ETCTouchPad): its two axes, each with speed and inertia. It has
// no input of its own here.
using UnityEngine;

public class ETCTouchPad : MonoBehaviour
{
    public PadAxis axisX = new PadAxis();
    public PadAxis axisY = new PadAxis();
}

public class PadAxis
{
    public float speed;
    public float inertia;
}
