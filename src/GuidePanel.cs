/*
 * Shows a tutorial overlay one step at a time. SetGuidePageMsg asks guideSystem for the model of a
 * guide type and pops the top panel when none is left; otherwise ShowGuideMsg draws that step.
 * Each step hides all three speech backs and strips the lift from the previous step's targets. It
 * then raises each '|'-separated target path found under the scene Canvas with a UIDepth, moves
 * the hand onto it and disables its buttons. depthList and btnlist carry that state between steps
 * so OnExit can undo both. The next button asks for the same guide type again, so guideSystem
 * decides which step follows.
 */
using DG.Tweening;
using DG.Tweening.Core;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GuidePanel : BasePanel
{
    //角色按钮
    public Button roleBtn;
    //选中按钮
    private Button selectBtn;
    //引导手指
    public Transform handObj;
    //下一步按钮
    public Button nextBtn;
    //记录当前引导阶段
    private GuideType curGuideType;
    //是否是第一阶段
    public bool isFrist = false;
    //引导总共包括三种状态 
    private const int TYPECOUNT = 3;
    //索引,避免值传递
    private int guideIndex = 0;
    //是否是第15个引导
    private bool isGuide15 = false;
    //临时引导idx
    private int nextIndex;
    //记录显示过滤器的按钮 用于消除过滤器
    private List<Transform> depthList = new List<Transform>();
    //设置过的按钮
    private List<Button> btnlist = new List<Button>();

    /// <summary>
    /// Delay in seconds between typed characters in ShowSpeak: character i is scheduled at timer *
    /// i, so a 10-character line finishes at 9 * 0.06 = 0.54 seconds.
    /// </summary>
    private float timer = 0.06f;
    protected override void Awake()
    {
        base.Awake();
        Init();
    }
    private void Init()
    {
        nextBtn.onClick.AddListener(NextBtnClick);
    }

    private void Refresh()
    {

    }

    public void SetGuidePageMsg(GuideType guideType)
    {
        // Kept so NextBtnClick can ask for the following step of the same guide type.
        curGuideType = guideType;
        GuideModel guideModel = guideSystem.GetGuideModel(guideType);

        //如果为null则说明已经没有引导了
        if (guideModel == null)
        {
            // A null model ends the guide, so the panel stack is popped and nothing is drawn.
            uiMng.PopPanel();
            return;
        }
        ShowGuideMsg(guideModel);
    }

    /// <summary>
    /// Switches UIDepth, GraphicRaycaster and Canvas on or off where present and skips any that are
    /// absent; boo defaults to false, so a bare call turns them off.
    /// </summary>
    private void EnableComponent(GameObject go, bool boo = false)
    {
        UIDepth uiDepth = go.GetComponent<UIDepth>();
        if (uiDepth != null)
        {
            uiDepth.enabled = boo;
        }
        GraphicRaycaster GR = go.GetComponent<GraphicRaycaster>();
        if (GR != null)
        {
            GR.enabled = boo;
        }
        Canvas c = go.GetComponent<Canvas>();
        if (c != null) { c.enabled = boo; }
    }

    /// <summary>
    /// Removes a target's lift in the order UIDepth, GraphicRaycaster, then Canvas; the raycaster
    /// must go before the Canvas because Unity's GraphicRaycaster requires a Canvas on its object.
    /// DestroyImmediate removes them at once, so GetComponent in the same ShowGuideMsg call no
    /// longer finds the old UIDepth and adds a fresh one.
    /// </summary>
    private void DestroyComponent(GameObject go)
    {
        UIDepth uiDepth = go.GetComponent<UIDepth>();
        if (uiDepth != null)
        {
            DestroyImmediate(uiDepth);
        }
        GraphicRaycaster GR = go.GetComponent<GraphicRaycaster>();
        if (GR != null)
        {
            DestroyImmediate(GR);
        }
        Canvas c = go.GetComponent<Canvas>();
        if (c != null) { DestroyImmediate(c); }
    }

    private void ShowGuideMsg(GuideModel guideModel)
    {
        // Both flags are reset on every step. Step ID 15 sets both: isGuide15 drives the typed
        // text below, and MainPanel's stage buttons read isFrist to pop this panel before opening
        // a stage.
        isFrist = false;
        isGuide15 = false;
        if (guideModel.ID == 15)
        {
            isGuide15 = true;
            isFrist = true;
        }
        // Casts 1..TYPECOUNT to DirType to find each "Root/<name>Back" child and hide it, so only
        // the back chosen at the end of this method is visible.
        for (int i = 1; i <= TYPECOUNT; i++)
        {
            DirType dirType = (DirType)i;
            transform.Find("Root/" + dirType + "Back").gameObject.SetActive(false);
        }

        // Clears the previous step's lift before new targets are raised; their buttons stay
        // disabled until ShowSpeak or OnExit turns them back on.
        for (int i = 0, length = depthList.Count; i < length; i++)
        {
            DestroyComponent(depthList[i].gameObject);
        }
        depthList.Clear();



        // A null or empty BtnPath means a speech-only step with the hand hidden.
        if (guideModel.BtnPath != null && guideModel.BtnPath != string.Empty)
        {
            // For example "A|B" gives two targets. The hand is moved in each iteration, so it ends
            // on the last one.
            string[] paths = guideModel.BtnPath.Split('|');
            foreach (var path in paths)
            {
                Transform btnTran = GameObject.Find("Canvas/").transform.Find(path);
                UIDepth uiDepth = btnTran.GetComponent<UIDepth>();
                if (uiDepth == null)
                {
                    uiDepth = btnTran.gameObject.AddComponent<UIDepth>();
                }
                uiDepth.order = 50;
                // A path listed twice is still recorded once, so cleanup visits it once.
                if (!depthList.Contains(btnTran))
                {
                    depthList.Add(btnTran);
                }


                // An optional "HandPos" child places the hand exactly. Without it, the target's
                // localPosition is copied, which is read relative to handObj's own parent.
                Transform handPos = btnTran.Find("HandPos");
                if (handPos == null)
                {
                    handObj.localPosition = btnTran.localPosition;
                }
                else
                {
                    handObj.position = handPos.position;
                }
                // GetComponentsInChildren includes the target itself; every button found is
                // disabled and recorded in btnlist.
                Button[] btns = btnTran.GetComponentsInChildren<Button>();
                if (btns != null)
                {
                    SetGuideBtn(false, btns);
                }

                handObj.gameObject.SetActive(true);
            }

        }
        else
        {
            handObj.gameObject.SetActive(false);
        }

        // guideModel.DirType picks the back shown for this step. The icon sprite is loaded from
        // Resources by guideModel.Icon, and its position comes from parsing IconPos.
        Transform dirTran = transform.Find("Root/" + guideModel.DirType + "Back");
        dirTran.Find("RoleIcon").GetComponent<Image>().sprite = Resources.Load<Sprite>("Icon/RoleIcon/" + guideModel.Icon);
        dirTran.Find("RoleIcon").localPosition = VectorTool.ParseVector(guideModel.IconPos);
        Text speakTxt = dirTran.Find("SpeakTxt").GetComponent<Text>();
        speakTxt.text = guideModel.SpeakDec;
        // Step 15 types its line with ShowSpeak, which turns the guide's buttons back on; the other
        // steps show it whole, since the battle guide comes while the game is paused.
        if (isGuide15)
        {
            ShowSpeak(speakTxt, guideModel.SpeakDec);
        }


        dirTran.gameObject.SetActive(true);
    }

    /// <summary>
    /// Types msg one character per scheduled callback and hides the next button until the last
    /// character is shown. temp copies i because a for-loop variable is shared by all closures,
    /// which would otherwise read its final value. An empty msg schedules nothing, so the next
    /// button stays hidden.
    /// </summary>
    private void ShowSpeak(Text speakTxt, string msg)
    {
        nextBtn.gameObject.SetActive(false);
        speakTxt.text = string.Empty;
        for (int i = 0; i < msg.Length; i++)
        {
            int temp = i;
            TimerTool.Instance.Invoke(timer * temp, delegate ()
            {
                speakTxt.text += msg[temp];
                if (temp == msg.Length - 1)
                {
                    nextBtn.gameObject.SetActive(true);
                }

                // Runs in the first callback only, because the flag is cleared. It re-enables
                // every recorded button and hides the next button 0.1 s later. A message of one or
                // two characters has shown its last character by then, so it ends with the next
                // button hidden.
                if (isGuide15)
                {
                    foreach (var btn in btnlist)
                    {
                        SetGuideBtn(true, btn);
                    }
                    TimerTool.Instance.Invoke(0.1f, delegate ()
                    {
                        nextBtn.gameObject.SetActive(false);
                    }, false);
                    isGuide15 = false;
                }
            }, false);
        }
    }

    /// <summary>
    /// params lets callers pass an array or one button. Each button is recorded once, and only its
    /// component is toggled, so it stays visible while ignoring clicks.
    /// </summary>
    private void SetGuideBtn(bool isEnabled, params Button[] btns)
    {
        foreach (var p in btns)
        {
            if (!btnlist.Contains(p))
            {
                btnlist.Add(p);
            }
            p.enabled = isEnabled;
        }
    }

    /// <summary>
    /// Empty override, so BasePanel's EnterAnim does not run for this panel.
    /// </summary>
    public override void EnterAnim()
    {

    }
    public override void OnEnter()
    {
        base.OnEnter();

    }
    public override void OnPause()
    {
        base.OnPause();
    }
    public override void OnResume()
    {
        base.OnResume();
    }
    /// <summary>
    /// Turns back on every button the guide disabled and drops the last step's lift, so nothing
    /// stays locked or above later panels after the overlay closes.
    /// </summary>
    public override void OnExit()
    {
        base.OnExit();
        // Each button is already in btnlist, so SetGuideBtn adds nothing while the list is being
        // iterated.
        foreach (var btn in btnlist)
        {
            SetGuideBtn(true, btn);
        }
        btnlist.Clear();
        for (int i = 0, length = depthList.Count; i < length; i++)
        {
            DestroyComponent(depthList[i].gameObject);
        }
        depthList.Clear();
    }

    private void NextBtnClick()
    {
        // Re-requests the stored type, so the choice of the next step is left to
        // guideSystem.GetGuideModel.
        SetGuidePageMsg(curGuideType);
    }

    private void SelectBtnClick()
    {

    }
}
