/*
 * Lazy singleton for plain classes: the first read of Instance builds a T with new(), and every
 * later read returns that object.
 */
using UnityEngine;

public class ClassInstanceBase<T> where T:new()
{
    static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new T();
            }
            return instance;
        }
    }
}
