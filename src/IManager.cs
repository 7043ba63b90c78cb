/*
 * Empty virtual lifecycle hooks that managers override only where needed.
 */
using UnityEngine;

public class IManager {
    public virtual void OnInit() {

    }

    public virtual void OnUpdate() {

    }

    public virtual void OnRelease() {

    }
}
