/*
 * Turns horizontal drags on a stage button into page swipes on MainPanel. OnGUI compares each
 * mouse-drag position with the one before it. A step of 20 pixels or more to the left or right
 * records the direction and arms isDragOk. OnEndDrag then calls LeftDrag or RightDrag once. OnDrag
 * clears isCanClick and OnPointerExit sets it again, so IsCanClick reads false from any drag until
 * the pointer leaves.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 关卡按钮
/// </summary>
public class StageBtn : MonoBehaviour,IBeginDragHandler,IDragHandler,IEndDragHandler,IPointerEnterHandler,IPointerDownHandler,IPointerUpHandler,IPointerClickHandler, IPointerExitHandler
{
    private bool isDragOk;

    private Vector2 touchFirst = Vector2.zero;
    private Vector2 touchSecond = Vector2.zero;

    private HorType horType;

    //拖动距离阈值
    private float dragValue = 20f;

    /// <summary>
    /// Fetched again from the UI manager on each access rather than cached.
    /// </summary>
    private MainPanel mainPanel
    {
        get
        {
            return GameFacade.Instance.uiMng.GetPanel<MainPanel>(PanelType.MainPanel);
        }
    }


    private bool isCanClick = true;

    public bool IsCanClick
    {
        get
        {
            return isCanClick;
        }
    }

    //计算两帧之间的距离
    private void OnGUI()
    {
        if (Event.current.type == EventType.MouseDown)
        {
            touchFirst = Event.current.mousePosition;
        }
        if (Event.current.type == EventType.MouseDrag)
        {
            touchSecond = Event.current.mousePosition;
            //判断前提, 第二次坐标小于第一次坐标
            if (touchSecond.x < touchFirst.x)
            {
                // Example: previous x of 100 and current x of 78 gives 22 >= 20, so the direction
                // is Left. Only the direction of the last step over the threshold is kept.
                if (touchFirst.x - touchSecond.x >= dragValue)
                {
                    horType = HorType.Left;
                    isDragOk = true;
                }
            }
            if (touchSecond.x > touchFirst.x)
            {
                if (touchSecond.x - touchFirst.x >= dragValue)
                {
                    horType = HorType.Right;
                    isDragOk = true;
                }
            }
            // Moving the reference point each event makes the threshold apply per event, so a slow
            // drag that moves under 20 pixels per event never arms a swipe.
            touchFirst = touchSecond;
        }
    }

    /// <summary>
    /// Sends at most one page swipe per drag, then clears the flag until a drag passes the
    /// threshold again.
    /// </summary>
    public void OnEndDrag(PointerEventData eventData)
    {
        if (isDragOk == false)
        {
            return;
        }
        switch (horType)
        {
            case HorType.Left:
                mainPanel.LeftDrag();
                break;

            case HorType.Right:
                mainPanel.RightDrag();
                break;
        }
        isDragOk = false;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
    }

    public void OnDrag(PointerEventData eventData)
    {
        isCanClick = false;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        
    }

    public void OnPointerDown(PointerEventData eventData)
    {
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
    }

    public void OnPointerClick(PointerEventData eventData)
    {
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        isCanClick = true;
    }
}
