/// <summary>
/// Shows one of two child effect objects on a shell hole. Wood enables woodObj and hides bloodObj,
/// Blood does the reverse, and any other EffectType leaves both as they are.
/// </summary>
public class ShellHole : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject woodObj;
    public UnityEngine.GameObject bloodObj;

    public void SetEffect (EffectType effectType)
    {
        switch (effectType)
        {
            case EffectType.Wood:
                this.woodObj.SetActive (true);
                bloodObj.SetActive (false);
                break;
            case EffectType.Blood:
                this.woodObj.SetActive (false);
                bloodObj.SetActive (true);
                break;
        }
    }
}
