/*
 * Confirmation dialog for buying the gun currently selected in EquipPanel. Its prompt is built
 * from EquipPanel's price and gun-name texts on each enter or resume. Confirming pops this dialog
 * first, then lets EquipPanel run ForSelectClick.
 */
using UnityEngine;
using UnityEngine.UI;
public class BuyPanel : BasePanel
{
    public Button okBtn;
    public Button noBtn;
    public Text showText;

    /// <summary>
    /// Looked up through uiMng on every access instead of cached, so it depends on EquipPanel being
    /// registered.
    /// </summary>
    EquipPanel equipPanel
    {
        get { return uiMng.GetPanel<EquipPanel>(PanelType.EquipPanel); }
    }
    void Init()
    {
        okBtn.onClick.AddListener(() =>
        {
            // Pops first, so EquipPanel is on top again when ForSelectClick runs.
            uiMng.PopPanel();
            equipPanel.ForSelectClick();
        });
        noBtn.onClick.AddListener(() =>
        {
            uiMng.PopPanel();
        });
    }

    void Refresh()
    {
        showText.text = "确认花费" + equipPanel.priceTxt.text + "金币购买" + equipPanel.gunNameTxt.text + "?";
    }

    protected override void Awake()
    {
        base.Awake();
        Init();
    }

    public override void OnEnter()
    {
        base.OnEnter();
        Refresh();
    }

    public override void OnPause()
    {
        base.OnPause();
    }

    public override void OnResume()
    {
        base.OnResume();
        Refresh();
    }

    public override void OnExit()
    {
        base.OnExit();
    }
}
