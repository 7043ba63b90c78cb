using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lifts its object above the guide overlay: an override-sorting Canvas of this order, and a
/// GraphicRaycaster so it still takes clicks.
/// </summary>
public class UIDepth : MonoBehaviour
{
    public int order;

    private void Start()
    {
        Canvas canvas = GetComponent<Canvas>();
        if (canvas == null)
        {
            canvas = gameObject.AddComponent<Canvas>();
        }
        canvas.overrideSorting = true;
        canvas.sortingOrder = order;
        if (GetComponent<GraphicRaycaster>() == null)
        {
            gameObject.AddComponent<GraphicRaycaster>();
        }
    }
}
