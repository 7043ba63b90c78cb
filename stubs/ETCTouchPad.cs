// Stand-in for Easy Touch's touch pad (ETCTouchPad): its two axes, each with speed and inertia. It has
// no input of its own here.
using UnityEngine;

public class ETCTouchPad : MonoBehaviour
{
    public ETCAxis axisX = new ETCAxis();
    public ETCAxis axisY = new ETCAxis();
}

public class ETCAxis
{
    public float speed;
    public float inertia;
}
