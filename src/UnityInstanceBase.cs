/*
 * MonoBehaviour singleton base. Instance creates a GameObject named after the type with
 * "(Instance)" and adds T when none is set. Awake records itself as the instance, so a component
 * placed in the scene is used instead.
 */
using UnityEngine;

public class UnityInstanceBase<T> : MonoBehaviour where T : UnityInstanceBase<T>
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject go = new GameObject(typeof(T) + "(Instance)");
                instance = go.AddComponent<T>();
            }
            return instance;
        }
    }

    protected virtual void Awake()
    {
        // Every Awake overwrites the reference, so the most recently awakened T wins; subclasses
        // overriding Awake must call base.
        instance = this as T;
    }

}
