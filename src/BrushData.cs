/*
 * Data holder with no state or behaviour, registered only as an IData type.
 */
using UnityEngine;

public class BrushData : IData
{
    public BrushData()
    {
    }
}
