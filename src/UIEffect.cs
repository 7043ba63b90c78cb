/*
 * A singleton component that checks its parent 0.2 seconds after Start. Unless the parent's name
 * begins with "Stag", it simulates a click on stage 1 of the current map in StagePanel.
 */
using UnityEngine;

public class UIEffect : UnityInstanceBase<UIEffect>
{
    private StagePanel stagePanel
  {
    get
    {
      return GameFacade.Instance.uiMng.GetPanel<StagePanel>(PanelType.StagePanel);
    }
  }

    protected override void Awake ()
  {
    base.Awake();
  }

  private void Start ()
  {
    TimerTool.Instance.Invoke(0.2f, () =>
    {
      this.SetParent();
    }, false);
  }

  private void SetParent ()
    {
        Transform parent = this.transform.parent;
        if (parent == null)
        {
          return;
        }

        // Splitting on 'e' turns "StagePanel" into a first part of "Stag".
        string[] nameParts = parent.name.Split ('e');

        if (nameParts [0] != "Stag")
    {
      Transform trans = this.stagePanel.transform.Find ("AllMap/ScrollViewMap00" + MediaTool.Instance.ID + "/Viewport/Content/Stage0" + 1);
      this.stagePanel.StageBtnClick (trans, MediaTool.Instance.ID + "-" + 1);
    }
  }
}
