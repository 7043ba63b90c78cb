using UnityEngine;

/// <summary>
/// A singleton for plain classes, built on the first read of Instance.
/// </summary>
public class ClassInstanceBase<T> where T:new()
{
    static T intance;

    public static T Instance
    {
        get
        {
            if (intance == null)
            {
                intance = new T();
            }
            return intance;
        }
    }
}
