using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the panel stack. A panel is loaded from "UIPanel/&lt;type&gt;" the first time it is pushed,
/// put under the Canvas, and reused after that.
/// </summary>
public class UIManager : IManager
{
    private Transform canvasTransform;
    //已经加载过的面板
    private Dictionary<PanelType, BasePanel> panelDict = new Dictionary<PanelType, BasePanel>();
    //面板栈
    private Stack<BasePanel> panelStack = new Stack<BasePanel>();

    private Transform CanvasTransform
    {
        get
        {
            if (canvasTransform == null)
            {
                canvasTransform = GameObject.Find("Canvas").transform;
            }
            return canvasTransform;
        }
    }

    /// <summary>
    /// Pauses the panel on top, then enters the new one and returns it.
    /// </summary>
    public BasePanel PushPanel(PanelType panelType)
    {
        if (panelStack.Count > 0)
        {
            panelStack.Peek().OnPause();
        }
        BasePanel panel = LoadPanel(panelType);
        panelStack.Push(panel);
        panel.OnEnter();
        return panel;
    }

    /// <summary>
    /// Exits the panel on top and resumes the one below it.
    /// </summary>
    public void PopPanel()
    {
        if (panelStack.Count <= 0)
        {
            return;
        }
        panelStack.Pop().OnExit();
        if (panelStack.Count > 0)
        {
            panelStack.Peek().OnResume();
        }
    }

    /// <summary>
    /// The panel while it is on the stack, else null.
    /// </summary>
    public T GetPanel<T>(PanelType panelType) where T : BasePanel
    {
        BasePanel panel;
        if (panelDict.TryGetValue(panelType, out panel) && panelStack.Contains(panel))
        {
            return panel as T;
        }
        return null;
    }

    /// <summary>
    /// Destroys every panel and empties the stack, before a scene loads.
    /// </summary>
    public void DestroyUI()
    {
        foreach (BasePanel panel in panelDict.Values)
        {
            if (panel != null)
            {
                Object.Destroy(panel.gameObject);
            }
        }
        panelDict.Clear();
        panelStack.Clear();
    }

    private BasePanel LoadPanel(PanelType panelType)
    {
        BasePanel panel;
        if (panelDict.TryGetValue(panelType, out panel) && panel != null)
        {
            return panel;
        }
        GameObject panelGo = Object.Instantiate(Resources.Load<GameObject>("UIPanel/" + panelType), CanvasTransform);
        panel = panelGo.GetComponent<BasePanel>();
        panel.uiMng = this;
        panelDict[panelType] = panel;
        return panel;
    }
}
