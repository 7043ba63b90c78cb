/*
 * Drives a paged gun-equipment screen. Gun pages sit side by side under equipsTran and scroll by
 * button or horizontal drag. For the gun on the current page the panel shows price, ownership,
 * stage lock, stars, bullet model and the stats of the selected part. Refresh is the central path:
 * ParseGunID turns bigPageIndex into a gun ID stored in MediaTool.Instance.GunID, RefreshGun
 * builds models and sets isOwner and selectBtnLockNum, and RefreshPart reads both to fill the stat
 * bars and wire the upgrade button. Upgrading and equipping go to the equip system; buying and
 * adding stamina or gold open other panels through uiMng.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;
using DebugTool;
/// <summary>
/// Implements the drag interfaces so the event system sends drag callbacks to this panel; only
/// OnEndDrag does work, using the direction recorded in OnGUI.
/// </summary>
public class EquipPanel:BasePanel, IBeginDragHandler, IDragHandler, IEndDragHandler{
	/// <summary>
	/// 枪列表变换
	/// </summary>
	public Transform equipsTran;
	/// <summary>
	/// 退出按钮
	/// </summary>
	public Button exitBtn;
	/// <summary>
	/// 向右按钮
	/// </summary>
	public Button rightBtn;
	/// <summary>
	/// 向左按钮
	/// </summary>
	public Button leftBtn;
	/// <summary>
	/// 弹头按钮
	/// </summary>
	public Button bulletBtn;
	/// <summary>
	/// 弹夹按钮
	/// </summary>
	public Button clipBtn;
	/// <summary>
	/// 枪托按钮
	/// </summary>
	public Button stockBtn;
	/// <summary>
	/// 瞄具按钮
	/// </summary>
	public Button sightBtn;
	public Transform BulletObj;
	public Button selectBtn;
	/// <summary>
	/// 金币数量
	/// </summary>
	public Text goldTxt;
	/// <summary>
	/// 枪的攻击力
	/// </summary>
	public Text powerTxt;
	/// <summary>
	/// 枪的价格
	/// </summary>
	public Text priceTxt;
	/// <summary>
	/// 枪的名字
	/// </summary>
	public Text gunNameTxt;
	/// <summary>
	/// 下面按钮的icon
	/// </summary>
	public Image Stateimg;
	/// <summary>
	/// 星星们
	/// </summary>
	public Transform starTran;
	/// <summary>
	/// 体力值
	/// </summary>
	public Text snhTxt;
	/// <summary>
	/// 体力倒计时
	/// </summary>
	public Text timeTxt;
	/// <summary>
	///枪的速度条
	/// </summary>
	public Transform speedFill;
	/// <summary>
	///枪的稳条
	/// </summary>
	public Transform stabilityFill;
	/// <summary>
	/// 枪的瞄条
	/// </summary>
	public Transform sightFill;
	/// <summary>
	/// 枪的弹夹条
	/// </summary>
	public Transform clipFill;
	/// <summary>
	/// 枪的品质
	/// </summary>
	public Text qualityTxt;
	/// <summary>
	/// 底部的背景图，有下级枪的，弹出枪的下个品质 
	/// </summary>
	public Transform partBack;
	/// <summary>
	/// Default scale for the speed, stability and sight bars, replaced by the config value in Init;
	/// each fill is value divided by this, e.g. 50 / 200 = 0.25.
	/// </summary>
	private float MAXFILL = 200f;
	/// <summary>
	/// Scale for the clip bar only, also replaced from config in Init.
	/// </summary>
	private float CLIPMAXFILL = 60f;
	public Button upLevelBtn;//枪的升级按钮

	//各配件的选中时候的旋转量
	private Vector3 clipRote;
	/// <summary>
	/// Rotations read from user config 1001 in Init; the clip, stock and sight buttons tween the
	/// current gun's page to these angles.
	/// </summary>
	private Vector3 stockRote;
	private Vector3 sightRote;
	//枪的选中按钮状态
	private Sprite upLevelOK;
	private Sprite upLevelNO;
	private Sprite buyIcon;
	private Sprite dressNOIcon;
	private Sprite dressOKIcon;
	private Sprite dressNOBtnIcon;
	private Sprite dressOKBtnIcon;
	private Sprite ownerNOIcon;
	private Sprite ownerOKIcon;
	private Sprite lockIcon;
	/// <summary>
	/// 大枪的页数
	/// </summary>
	private int bigPageIndex=1;
	/// <summary>
	/// Counts ShowBulletIcon calls so that the first one, made from Init through BulletClick, skips
	/// the tween.
	/// </summary>
	private int bulletIndex = 0;
	/// <summary>
	/// First element of the parsed pass count, read once in Init; RefreshGun uses it to decide
	/// which guns are locked.
	/// </summary>
	private int parserBig;//枪的大页数
	/// <summary>
	/// Set by RefreshGun for the current gun and read by RefreshPart and SelectClick, so RefreshGun
	/// has to run before them.
	/// </summary>
	private bool isOwner = false;//是否拥有枪
	/// <summary>
	/// Copy of MediaTool.Instance.GunID taken at the start of RefreshGun.
	/// </summary>
	private int curGunID = 0;
	/// <summary>
	/// 新购买的枪的指向
	/// </summary>
	private GameObject gun;
	/// <summary>
	/// 选中按钮的锁数值 默认0 为没锁
	/// </summary>
	private int selectBtnLockNum = 0;
	/// <summary>
	/// Built on the first ChangeIcon call, mapping each part type to its button image.
	/// </summary>
	private Dictionary<PartType, Image> btnImgDic = new Dictionary<PartType, Image>();
	private Sprite bulletNO, clipNO, stockNO, sightNO;
	private Sprite bulletOK, clipOK, stockOK, sightOK;
	private Text curText;
	/// <summary>
	/// Pointer positions compared in OnGUI; touchFirst moves to each new drag position, so a single
	/// drag step must itself cover dragValue pixels to count.
	/// </summary>
	private Vector2 touchFirst = Vector2.zero;
	private Vector2 touchSecond = Vector2.zero;
	private float dragValue = 20f;



	public Button snhBtn,goldBtn;
	/// <summary>
	/// 滑动锁
	/// </summary>
	private bool isDragOk = false;
	/// <summary>
	/// Direction and the drag flag above are set by OnGUI when a drag step passes the threshold;
	/// OnEndDrag consumes them and clears the flag.
	/// </summary>
	private HorType horType;

    /// <summary>
    /// Looked up through the facade on every access rather than cached.
    /// </summary>
    private EquipSystem equipSystem { get { return GameFacade.Instance.sysMng.equipSystem; } }
	protected override void Awake()
	{
		base.Awake();
		// Init runs in Awake, before OnEnter calls Refresh, so listeners, sprites and config
		// limits are in place by the first refresh.
		Init();
	}
	public void GunClickBtn(int gunID)
	{

	}
	private  void SDKMask()
	{
		// When the SDK mask flag is on, the stamina and gold buttons stop reacting and the gold
		// button's Image and AddBtn children are hidden.
		if (MediaTool.Instance.IsSDKMask) {
			snhBtn.enabled = false;
			goldBtn.enabled = false;

			goldBtn.transform.Find("Image").gameObject.SetActive (false);
			goldBtn.transform.Find ("AddBtn").gameObject.SetActive (false);
		}


	}

	private void Init()
	{
		SDKMask ();


		// Closing pops this panel off the UI manager's stack.
		exitBtn.onClick.AddListener(() =>
			{
				uiMng.PopPanel();
			});

		rightBtn.onClick.AddListener(RightBtnClick);
		leftBtn.onClick.AddListener(LeftBtnClick);
		bulletBtn.onClick.AddListener(BulletClick);
		clipBtn.onClick.AddListener(ClipClick);
		stockBtn.onClick.AddListener(StockClick);
		sightBtn.onClick.AddListener(SightClick);
		upLevelBtn.onClick.AddListener(UpLevelClick);
		selectBtn.onClick.AddListener(SelectClick);

		snhBtn.onClick.AddListener (SnhBtnClick);
		goldBtn.onClick.AddListener (GoldBtnClick);
		//获取旋转量
		var userConfig = userData.GetUserConfig(1001);
		// The config strings become the rotations used by ClipClick, StockClick and SightClick.
		clipRote = VectorTool.ParseVector(userConfig.ClipRot);
		stockRote = VectorTool.ParseVector(userConfig.StockRot);
		sightRote = VectorTool.ParseVector(userConfig.SightRot);
		//获取图标

		bulletNO = Resources.Load<Sprite>("Icon/BtnIcon/BulletNO");
		clipNO = Resources.Load<Sprite>("Icon/BtnIcon/ClipNO");
		stockNO = Resources.Load<Sprite>("Icon/BtnIcon/StockNO");
		sightNO = Resources.Load<Sprite>("Icon/BtnIcon/SightNO");
		bulletOK = Resources.Load<Sprite>("Icon/BtnIcon/BulletOK");
		clipOK = Resources.Load<Sprite>("Icon/BtnIcon/ClipOK");
		stockOK = Resources.Load<Sprite>("Icon/BtnIcon/StockOK");
		sightOK = Resources.Load<Sprite>("Icon/BtnIcon/SightOK");
		upLevelOK = Resources.Load<Sprite>("Icon/BtnIcon/UpLevelOK");
		upLevelNO = Resources.Load<Sprite>("Icon/BtnIcon/UpLevelNO");


		buyIcon = Resources.Load<Sprite>("Icon/BtnIcon/Buy");
		dressNOIcon = Resources.Load<Sprite>("Icon/BtnIcon/DressNO");
		dressOKIcon = Resources.Load<Sprite>("Icon/BtnIcon/DressOK");
		dressNOBtnIcon = Resources.Load<Sprite>("Icon/BtnIcon/DressNOBtn");
		dressOKBtnIcon = Resources.Load<Sprite>("Icon/BtnIcon/DressOKBtn");
		ownerNOIcon = Resources.Load<Sprite>("Icon/BtnIcon/OwerNO");
		ownerOKIcon = Resources.Load<Sprite>("Icon/BtnIcon/OwerOK");
		lockIcon = Resources.Load<Sprite>("Icon/BtnIcon/LockBtn");

		//最大条值
		MAXFILL = userConfig.MAXFILL;
		// The bar limits come from the same config entry 1001 as the rotations.
		CLIPMAXFILL = userConfig.CLIPMAXFILL;

		//取得大关数
		int passStageCount = stageData.GetPassStageCount();
		// Only element 0 of the parsed result is kept; it becomes parserBig and drives the lock
		// switch in RefreshGun.
		int[] parserIDs = ParserTool.ParserStageID(passStageCount);
		//大关数
		parserBig = parserIDs[0];
		// Selecting the bullet at startup sets the part type, highlights its button and fills the
		// part stats; its ShowBulletIcon call is the first one and does not animate.
		BulletClick();
	}

	//----------------------------------------------------------------------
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
		// Refreshes again on resume so the panel reflects any changes made while it was paused
		// under another panel.
		Refresh();
	}

	public override void OnExit()
	{
		base.OnExit();
	}
	//----------------------------------------------------------------------
	/// <summary>
	/// 更新体力倒计时时间
	/// </summary>
	/// <param name="isActive">是否显示</param>
	/// <param name="snhText">倒计时文本</param>
	public void UpdateSNHTime(bool isActive,string snhText)
	{
		// SetActive is called only when the state differs; the text is updated on every call.
		if (timeTxt.gameObject.activeSelf!= isActive)
		{
			timeTxt.gameObject.SetActive(isActive);
		}
		timeTxt.text = snhText;
	}
	/// <summary>
	/// 当游戏结束的时候，刷新自己的状态
	/// </summary>
	public void RefreshSNH(string text,float fill)
	{
		// The stamina fill image is the Fill child found under snhTxt's parent, the same one
		// Refresh sets.
		snhTxt.text = text;
		snhTxt.transform.parent.Find("Fill").GetComponent<Image>().fillAmount = fill;
	}
	/// <summary>
	/// Order matters: ParseGunID stores the page's gun ID in MediaTool.Instance.GunID, RefreshGun
	/// reads it and sets isOwner and the lock number, and RefreshPart reads those. Passing true
	/// rebuilds every gun model so the models pick up current part levels.
	/// </summary>
	public void Refresh(bool isGunRefresh = false)
	{
		//体力刷新
		int snh = userData.GetUserSNH();
		// Stamina is shown as current over its cap of 20, as StagePanel shows it.
		string snhText = snh+"/"+SNHSystem.snhMax;
		snhTxt.text = snhText;
		// Cast to float first; integer division would give 0 below the cap, whereas e.g. 7 over 20
		// gives 0.35.
		float snhFill = (float)snh/ SNHSystem.snhMax;
		snhTxt.transform.parent.Find("Fill").GetComponent<Image>().fillAmount = snhFill;



		//取得当前需要购买展示的枪  ID
		MediaTool.Instance.GunID = ParseGunID();//默认情况下，传入1001
		//初始化枪
		RefreshGun(isGunRefresh);
		//刷新配件 
		RefreshPart();
	}

	/// <summary>
	/// 刷新枪
	/// </summary>
	//--------------------------------------------------------------
	public void RefreshGun(bool isGunRefresh = false)
	{
		// Only the current gun drives the texts, state icons, stars and bullet model below; the
		// loop builds models for all configured guns.
		curGunID = MediaTool.Instance.GunID;
		//获取枪的配件 等级
		int bulletLvl = partData.GetPartLevel(PartType.Bullet, curGunID);
		//获取枪的总数据
		var gunConfig = gunData.GetGunConfig();
		var curGunModel = gunData.GetGunConfig(curGunID);
		foreach (var item in gunConfig)
		{
			// Each configured gun needs a BackImg{ID}/GunPos child under equipsTran.
			var gunPosTran = equipsTran.transform.Find("BackImg" + item.Value.ID+"/GunPos");
			//如果是刷新相应的枪,那么移除 才创建出来的枪 
			if (isGunRefresh && gunPosTran.childCount != 0)
			{
				// Destroy takes effect at the end of the frame, so childCount is still nonzero
				// afterwards; the isGunRefresh term below is what triggers the rebuild.
				var oldGun = gunPosTran.GetChild(0);
				if (oldGun != null)
				{
					Destroy(oldGun.gameObject);
				}
			}
			// A gun model is built for every page, not only the current one, each with its own part
			// levels. It is rebuilt only when its GunPos is empty or a forced refresh was requested,
			// so normal paging reuses the existing models.
			if (gunPosTran.childCount == 0 || isGunRefresh)
			{
				//创建枪
				GunFactoryTool.CreateGun(item.Value.ID, gunPosTran,
					partData.GetPartLevel(PartType.Clip, item.Value.ID), partData.GetPartLevel(PartType.Stock, item.Value.ID), partData.GetPartLevel(PartType.Sight, item.Value.ID));
			}
		}
		//刷新枪

		goldTxt.text = userData.GetUserGold().ToString();
		priceTxt.text = "价格"+curGunModel.Price;
		gunNameTxt.text = curGunModel.Name;
		var gunIDs = userData.GetUserGunIDs();
		var dressGunID = userData.GetDressGunID();
		//思路：
		//通过所有的枪的id，判断当前枪选中是否在所有枪的ids中，在的话可以直接 切枪，并且显示状态 get [ok]，如果没在，那么需要解锁，并且状态显示为  buy [NO]
		//如果拥有枪了，那么判断当前是否选中，是的话，显示 Selected[OK]，否的话，显示 get[NO]
		if (gunIDs.Contains(curGunID))
		{
			// An owned gun shows the dressed sprites if it is the equipped one and the owned
			// sprites otherwise; an unowned gun shows the buy sprite.
			isOwner = true;
			if (dressGunID == curGunID)
			{
				Stateimg.sprite = dressOKIcon;
				selectBtn.GetComponent<Image>().sprite = dressOKBtnIcon;
			}
			else
			{
				Stateimg.sprite = ownerOKIcon;
				selectBtn.GetComponent<Image>().sprite =dressNOBtnIcon;
			}
		}
		else
		{
			isOwner = false;
			//处理锁
			Stateimg.sprite = ownerNOIcon;
			selectBtn.GetComponent<Image>().sprite = buyIcon;
		}

		//进行锁的添加
		switch (parserBig)
		{
			// Lower stage progress locks more guns: at 0 or 1 the guns 2002, 2003, 3002 and 3003
			// are locked, at 4 only 3003, and at 5 the list holds 0, which matches no gun, so
			// nothing is locked. Other values leave the lock number untouched.
			case 0:
			ChangeLockSelectBtn(curGunID, 2002, 2003, 3002, 3003);
			break;
			case 1:
			ChangeLockSelectBtn(curGunID, 2002, 2003, 3002, 3003);
			break;
			case 2:
			ChangeLockSelectBtn(curGunID, 2003, 3002, 3003);
			break;
			case 3:
			ChangeLockSelectBtn(curGunID, 3002, 3003);
			break;
			case 4:
			ChangeLockSelectBtn(curGunID, 3003);
			break;
			case 5:
			ChangeLockSelectBtn(curGunID, 0);
			break;
			default:
			break;
		}
		//-----------------------------------------------------------

		//刷新星星的显示
		int starCount = 5;
		// All five stars are hidden first, then the first StarCount are shown; starTran needs at
		// least five children and at least StarCount.
		int curStarCount = curGunModel.StarCount;
		for (int i = 0; i < starCount; i++)
		{
			starTran.GetChild(i).gameObject.SetActive(false);
		}
		for (int i = 0; i < curStarCount; i++)
		{
			starTran.GetChild(i).gameObject.SetActive(true);
		}
		//刷新弹头模型
		var BulletPos = BulletObj.Find("BulletPos");
		// Because Destroy is deferred, childCount stays constant inside this loop, so every old
		// child is removed before the new bullet is made for the current bullet level.
		if (BulletPos.childCount != 0)
		{
			for (int i = 0; i < BulletPos.childCount; i++)
			{
				Destroy(BulletPos.GetChild(i).gameObject);
			}
		}
		GunFactoryTool.CreatePart(curGunID, PartType.Bullet, bulletLvl, BulletPos);
	}
	/// <summary>
	/// 更改选择按钮的锁住状态，并且提示
	/// </summary>
	/// <param name="curGunID"></param>
	/// <param name="gunIDs"></param>
	private void ChangeLockSelectBtn(int curGunID, params int[] gunIDs)
	{
		// Maps a locked gun to the stage number shown in SelectClick's message, e.g. 3002 gives 4;
		// a gun not in the list resets the lock to 0.
		var lockNum = 0;
		List<int> gunIDList = gunIDs.ToList<int>();
		if (!gunIDList.Contains(curGunID))
		{
			selectBtnLockNum = 0;
		}
		else
		{
			//如果当前枪id是锁住的情况下
			//进行判断显示 几状态数值
			if (curGunID == 2002)
			{
				lockNum = 2;
			}
			else if (curGunID == 2003)
			{
				lockNum = 3;
			}
			else if (curGunID == 3002)
			{
				lockNum = 4;
			}
			else if (curGunID == 3003)
			{
				lockNum = 5;
			}
			else
			{
				Debuger.LogError("这里不可以走");
			}
			// A lock overrides the state and button sprites set earlier in RefreshGun.
			Stateimg.sprite = ownerNOIcon;
			selectBtn.GetComponent<Image>().sprite = lockIcon;
			selectBtnLockNum = lockNum;
		}
	}

	/// <summary>
	/// 获得总计当前枪的品质
	/// </summary>
	//-------------------------------------------------------------
	private int GetTotalCurQuality()
	{
		// Quality is the sum of the four part levels, e.g. levels 2, 1, 3 and 1 give 7.
		int totalQua = 0;
		int curGunId = MediaTool.Instance.GunID;
		for (int i = 0; i < 4; i++)
		{
			// Relies on the four part types being enum values 0 to 3.
			PartType partType = (PartType)i;
			int partLvl = partData.GetPartLevel(partType, curGunId);
			totalQua += partLvl;
		}
		return totalQua;
	}

	/// <summary>
	/// Level of one part on the gun currently held in MediaTool.Instance.GunID.
	/// </summary>
	private int GetOneCurQuality(PartType partType)
	{
		var curGunId = MediaTool.Instance.GunID;
		return partData.GetPartLevel(partType, curGunId);
	}

	/// <summary>
	/// 刷新配件
	/// </summary>
	//-------------------------------------------------------------
	private void RefreshPart()
	{
		//获得配件
		PartType partType = MediaTool.Instance.PartType;
		// Gun ID and part type both come from MediaTool.Instance, so this must follow ParseGunID
		// and a part selection.
		int gunID = MediaTool.Instance.GunID;
		GunModel gunModel = gunData.GetGunConfig(gunID);
		PartModel partModel = partData.GetPartConfig(partType, gunID);
		int curPartLvl = partData.GetPartLevel(partType, gunID);
		// The upgrade cost is LevelPrice times the current level, e.g. 150 at level 2 costs 300;
		// each next stat value adds the part's per-level bonus to the current one.
		int basePrice = partModel.LevelPrice;
		//这里是弹头 弹夹 枪托 瞄具 等级
		GetFourText(PartType.Bullet).text = partData.GetPartLevel(PartType.Bullet, gunID) + "级";
		GetFourText(PartType.Clip).text = partData.GetPartLevel(PartType.Clip, gunID) + "级";
		GetFourText(PartType.Stock).text = partData.GetPartLevel(PartType.Stock, gunID) + "级";
		GetFourText(PartType.Sight).text = partData.GetPartLevel(PartType.Sight, gunID) + "级";
		//计算配件升级的金币价格
		int priceMoney = basePrice * curPartLvl;
		//读取arrt
		//当前——枪身速度
		int curSpeed = gunData.GetGunAttrValue(gunID, AttrType.Speed, false);
		//下一个枪身速度
		int nextSpeed = curSpeed + partModel.SpeedAdd;
		//最大值——枪身速度
		int maxSpeed = gunData.GetGunAttrValue(gunID, AttrType.Speed, true);
		//当前——枪身稳定性
		int curStability = gunData.GetGunAttrValue(gunID, AttrType.Stability, false);
		//下一个枪身稳定性
		int nextStability = curStability + partModel.StabilityAdd;
		//最大值——枪身稳定性
		int maxStability = gunData.GetGunAttrValue(gunID, AttrType.Stability, true);
		//当前——枪身瞄准
		int curSight = gunData.GetGunAttrValue(gunID, AttrType.Sight, false);
		//下一个枪身瞄准
		int nextSight = curSight + partModel.SightAdd;
		//最大值——枪身瞄准
		int maxSight = gunData.GetGunAttrValue(gunID, AttrType.Sight, true);
		//当前——枪身弹夹数量
		int curClip = gunData.GetGunAttrValue(gunID, AttrType.Clip, false);
		//下一个枪身弹夹数量
		int nextClip = curClip + partModel.ClipAdd;
		//最大值——枪身弹夹数量
		int maxClip = gunData.GetGunAttrValue(gunID, AttrType.Clip, true);


		//赋值——枪身速度
		speedFill.Find("Fill").GetComponent<Image>().fillAmount = curSpeed / MAXFILL;
		//赋值——枪身稳定性
		stabilityFill.Find("Fill").GetComponent<Image>().fillAmount = curStability / MAXFILL;
		//赋值——枪身瞄准
		sightFill.Find("Fill").GetComponent<Image>().fillAmount = curSight / MAXFILL;
		//赋值——枪身弹夹数量
		clipFill.Find("Fill").GetComponent<Image>().fillAmount = curClip / CLIPMAXFILL;

		//赋值——枪身速度最大值
		speedFill.Find("FullUpgradeFill").GetComponent<Image>().fillAmount = maxSpeed / MAXFILL;
		//赋值——枪身稳定性最大值
		stabilityFill.Find("FullUpgradeFill").GetComponent<Image>().fillAmount = maxStability / MAXFILL;
		//赋值——枪身瞄准最大值
		sightFill.Find("FullUpgradeFill").GetComponent<Image>().fillAmount = maxSight / MAXFILL;
		//赋值——枪身弹夹数量最大值
		clipFill.Find("FullUpgradeFill").GetComponent<Image>().fillAmount = maxClip / CLIPMAXFILL;
		//这里面包含两部分初始化显示
		//1.初始化显示的顺序为  当前值+下一级值  （小于4级）
		//2.初始化显示的顺序为  当前值     （大于等于4级）
		if (curPartLvl < 4)
		{
			//赋值——枪身速度升级值
			speedFill.Find("UpgradeFill").GetComponent<Image>().fillAmount = nextSpeed / MAXFILL;
			//赋值——枪身速度文本  （数值颜色变红）
			speedFill.Find("ValueTxt").GetComponent<Text>().text = curSpeed + "<color=#FF6262FF> +" + partModel.SpeedAdd + "</color>";
			//赋值——枪身稳定性升级值
			stabilityFill.Find("UpgradeFill").GetComponent<Image>().fillAmount = nextStability / MAXFILL;
			//赋值——枪身稳定性文本  （数值颜色变红）
			stabilityFill.Find("ValueTxt").GetComponent<Text>().text = curStability + "<color=#FF6262FF> +" + partModel.StabilityAdd + "</color>";
			//赋值——枪身瞄准升级值
			sightFill.Find("UpgradeFill").GetComponent<Image>().fillAmount = nextSight / MAXFILL;
			//赋值——枪身瞄准文本  （数值颜色变红）
			sightFill.Find("ValueTxt").GetComponent<Text>().text = curSight + "<color=#FF6262FF> +" + partModel.SightAdd + "</color>";
			//赋值——枪身弹夹数量升级值
			clipFill.Find("UpgradeFill").GetComponent<Image>().fillAmount = nextClip / CLIPMAXFILL;
			//赋值——枪身弹夹数量文本  (数值颜色变红）
			clipFill.Find("ValueTxt").GetComponent<Text>().text = curClip + "<color=#FF6262FF> +" + partModel.ClipAdd + "</color>";
			//赋值——小于4级的情况下，表示可以升级，所以需要开启 背面-升级箭头-和文本箭头
			partBack.Find("NextTxt").gameObject.SetActive(true);
			//赋值——小于4级的情况下，按钮显示为升级，并且显示升级按钮的金币图片
			upLevelBtn.transform.Find("Txt").GetComponent<Text>().text = "升级";
			// The gold icon and cost are shown only while the part is below level 4; the button
			// sprite is chosen later from ownership.
			upLevelBtn.transform.Find("Icon").gameObject.SetActive(true);
			//赋值——小于4级的情况下，表示可以升级，按钮需要添加上对应升级需要的金币数值
			upLevelBtn.transform.Find("GoldTxt").GetComponent<Text>().text = priceMoney.ToString();
			//赋值——小于4级的情况下，最后的枪品质显示为 当前品质+1
			qualityTxt.text = GetTotalCurQuality() + "<color=black> +1</color>";
		}
		else
		{
			//赋值——枪身速度升级值
			speedFill.Find("UpgradeFill").GetComponent<Image>().fillAmount = curSpeed / MAXFILL;
			//赋值——枪身速度文本
			speedFill.Find("ValueTxt").GetComponent<Text>().text = curSpeed + "";
			//赋值——枪身稳定性升级值
			stabilityFill.Find("UpgradeFill").GetComponent<Image>().fillAmount = curStability / MAXFILL;
			//赋值——枪身稳定性文本
			stabilityFill.Find("ValueTxt").GetComponent<Text>().text = curStability + "";
			//赋值——枪身瞄准升级值
			sightFill.Find("UpgradeFill").GetComponent<Image>().fillAmount = curSight / MAXFILL;
			//赋值——枪身瞄准文本
			sightFill.Find("ValueTxt").GetComponent<Text>().text = curSight + "";
			//赋值——枪身弹夹数量升级值
			clipFill.Find("UpgradeFill").GetComponent<Image>().fillAmount = curClip / CLIPMAXFILL;
			//赋值——枪身弹夹数量文本
			clipFill.Find("ValueTxt").GetComponent<Text>().text = curClip + "";
			//赋值——满级的情况下，表示不可以升级，所以需要隐藏 背面-升级箭头-和文本箭头
			partBack.Find("NextTxt").gameObject.SetActive(false);
			//赋值——满级的情况下，按钮显示为已满级，并且隐藏升级按钮的金币图片
			upLevelBtn.GetComponent<Image>().sprite = upLevelNO;
			// Level 4 or above counts as maxed: the upgrade bars match the current ones and no
			// cost is shown.
			upLevelBtn.transform.Find("Txt").GetComponent<Text>().text = "已满级";
			upLevelBtn.transform.Find("Icon").gameObject.SetActive(false);
			//赋值——满级的情况下，不显示任何数值
			upLevelBtn.transform.Find("GoldTxt").GetComponent<Text>().text = string.Empty;
			//赋值——满级的情况下，最后的枪品质正常显示 
			qualityTxt.text = GetTotalCurQuality().ToString();
		}
		//这个if 如果拥有枪 else 如果没有枪
		if (isOwner)
		{
			// Listeners are cleared before adding so repeated refreshes never stack handlers.
			upLevelBtn.onClick.RemoveAllListeners();
			upLevelBtn.onClick.AddListener(UpLevelClick);
			// A part at its top level keeps the 'no' sprite set above.
			upLevelBtn.GetComponent<Image>().sprite = curPartLvl < 4 ? upLevelOK : upLevelNO;
		}
		else
		{
			upLevelBtn.onClick.RemoveAllListeners();
			// For an unowned gun the upgrade button acts like the select button, showing the lock
			// message or opening the buy panel.
			upLevelBtn.onClick.AddListener(()=>
			{
				SelectClick();
			});
			upLevelBtn.GetComponent<Image>().sprite = upLevelNO;
		}
	}
	/// <summary>
	/// 拿到四种配件的文本
	/// </summary>
	/// <param name="partType"></param>
	//----------------------------------------------------------------
	private Text GetFourText(PartType partType)
	{
		// Stores the found text in curText and returns it; an unknown part type returns whatever
		// curText held before.
		switch (partType)
		{
			case PartType.Bullet:
			curText = bulletBtn.transform.Find("Txt").GetComponent<Text>();
			break;
			case PartType.Clip:
			curText = clipBtn.transform.Find("Txt").GetComponent<Text>();
			break;
			case PartType.Stock:
			curText = stockBtn.transform.Find("Txt").GetComponent<Text>();
			break;
			case PartType.Sight:
			curText = sightBtn.transform.Find("Txt").GetComponent<Text>();
			break;
			default:
			break;
		}
		return curText;
	}

	/// <summary>
	/// 获得 配置图标
	/// </summary>
	//----------------------------------------------------------------
	private Sprite GetIcon(PartType partType, bool isOK)
	{
		switch (partType)
		{
			case PartType.Bullet:
			if (isOK)
				return bulletOK;
			else
				return bulletNO;
			case PartType.Clip:
			if (isOK)
				return clipOK;
			else
				return clipNO;
			case PartType.Stock:
			if (isOK)
				return stockOK;
			else
				return stockNO;
			case PartType.Sight:
			if (isOK)
				return sightOK;
			else
				return sightNO;
			// Unknown part types log an error and fall back to the sight icon.
			default:
			Debuger.LogError("不可以走这里！");
			return sightNO;
		}
	}
	/// <summary>
	/// 改变按钮 的图片显示
	/// </summary>
	//----------------------------------------------------------------
	private void ChangeIcon(PartType partType)
	{
		// Filled only once; later calls reuse the cached images.
		if (btnImgDic.Count <= 0)
		{
			btnImgDic.Add(PartType.Bullet, bulletBtn.GetComponent<Image>());
			btnImgDic.Add(PartType.Clip, clipBtn.GetComponent<Image>());
			btnImgDic.Add(PartType.Stock, stockBtn.GetComponent<Image>());
			btnImgDic.Add(PartType.Sight, sightBtn.GetComponent<Image>());
		}
		// The chosen part gets its OK sprite and the other three get their NO sprites.
		foreach (var item in btnImgDic)
		{
			if (item.Key == partType)
			{
				item.Value.sprite = GetIcon(partType, true);
			}
			else
			{
				item.Value.sprite = GetIcon(item.Key, false);
			}
		}
	}

	/// <summary>
	/// 向右按钮
	/// </summary>
	private void RightBtnClick()
	{
		// Resets the rotation of the page being left, found through ParseGunID before the index
		// changes.
		equipsTran.Find("BackImg" + ParseGunID()).transform.eulerAngles = Vector3.zero;
		ShowBulletIcon(false);
		// Pages run from 1 to 8; on the last page the index stays put, but the move and refresh
		// still run.
		if (bigPageIndex < 8)
		{
			bigPageIndex++;
		}
		// Each page is 600 units wide, e.g. page 3 moves equipsTran to x = -1200 over 0.32
		// seconds.
		var x = bigPageIndex - 1;
		equipsTran.DOLocalMoveX(x * -600f, 0.32f).OnComplete(() =>
			{

			});
		Refresh();
	}
	/// <summary>
	/// 向左点击事件
	/// </summary>
	private void LeftBtnClick()
	{
		equipsTran.Find("BackImg" + ParseGunID()).transform.eulerAngles = Vector3.zero;
		ShowBulletIcon(false);
		// Stops at page 1; the move and refresh still run.
		if (bigPageIndex > 1)
		{
			bigPageIndex--;
		}
		var x = bigPageIndex - 1;
		equipsTran.DOLocalMoveX(x * -600f, 0.32f).OnComplete(() =>
			{
			});				
		Refresh();
	}
	/// <summary>
	/// 弹头 按钮点击事件
	/// </summary>
	private void BulletClick()
	{
		// Each part button follows the same order: highlight, position the bullet model, store the
		// part type, then RefreshPart, which reads the stored type.
		ChangeIcon(PartType.Bullet);
		curText = GetFourText(PartType.Bullet);
		// Choosing the bullet does not rotate the gun page back; only paging resets the rotation.
		ShowBulletIcon(true);
		MediaTool.Instance.PartType = PartType.Bullet;
		RefreshPart();
	}
	/// <summary>
	/// 弹夹 按钮点击事件
	/// </summary>
	private void ClipClick()
	{
		// Clip, stock and sight selection also shrink the bullet model and tween the current gun's
		// page to its configured rotation over 0.5 seconds.
		ChangeIcon(PartType.Clip);
		curText = GetFourText(PartType.Clip);
		ShowBulletIcon(false);
		MediaTool.Instance.PartType = PartType.Clip;
		//这里需要旋转的值
		equipsTran.Find("BackImg" + ParseGunID()).transform.DOLocalRotate(clipRote, 0.5f);
		RefreshPart();
	}
	/// <summary>
	/// 枪托 按钮点击事件
	/// </summary>
	private void StockClick()
	{
		ChangeIcon(PartType.Stock);
		curText = GetFourText(PartType.Stock);
		ShowBulletIcon(false);
		MediaTool.Instance.PartType = PartType.Stock;
		equipsTran.Find("BackImg" + ParseGunID()).transform.DOLocalRotate(stockRote, 0.5f);
		RefreshPart();
	}
	/// <summary>
	/// 瞄具 按钮点击事件
	/// </summary>
	private void SightClick()
	{
		ChangeIcon(PartType.Sight);
		curText = GetFourText(PartType.Sight);
		ShowBulletIcon(false);
		MediaTool.Instance.PartType = PartType.Sight;
		equipsTran.Find("BackImg" + ParseGunID()).transform.DOLocalRotate(sightRote, 0.5f);
		RefreshPart();
	}
	private void ShowBulletIcon(bool IsShow)
	{
		// Counts every call, including the one from Init.
		bulletIndex++;
		//第一次调用（初始化时）不做动画
		if (bulletIndex == 1)
		{
			return;
		}
		if (IsShow)
		{
			// Shown state: moved to (-195, -95) and doubled in size over 0.3 seconds.
			Vector3 pos = new Vector3(-195, -95, 0);
			BulletObj.DOLocalMove(pos, 0.3f);
			BulletObj.DOScale((Vector3.one * 2f), 0.3f);
		}
		else
		{
			// Hidden state: back at (-250, -145) at normal scale.
			Vector3 pos = new Vector3(-250, -145, 0);
			BulletObj.DOLocalMove(pos, 0.3f);
			BulletObj.DOScale((Vector3.one * 1f), 0.3f);
		}
	}
	/// <summary>
	/// 升级 按钮点击
	/// </summary>
	private void UpLevelClick()
	{
		var gunID = MediaTool.Instance.GunID;
		// The upgrade itself is done by the equip system for the stored part type and gun.
		equipSystem.UpLevelClick(MediaTool.Instance.PartType, gunID);

	}
	/// <summary>
	/// 枪 的选择按钮
	/// </summary>
	private void SelectClick()
	{

		//这个判断判断枪是否锁住
		if (selectBtnLockNum != 0)
		{
			// A nonzero lock number is the stage that unlocks the gun, and it is put into the
			// message.
			MessageTool.ShowMessage("第"+selectBtnLockNum+"大关,解锁该武器",ColorType.White,0.2f,1);
		}
		else
		{
			if (isOwner)
			{
				equipSystem.SelectClick(MediaTool.Instance.GunID, isOwner);
			}
			else
			{
				// Guns that are neither owned nor locked open the buy panel instead of being
				// equipped.
				uiMng.PushPanel(PanelType.BuyPanel);
			}
		}

	}
	/// <summary>
	/// 体力状态已改
	/// </summary>
	public void ForSelectClick()
	{
		// This path skips the ownership check and passes isOwner through to the equip system. It
		// still refuses locked guns.
		if (selectBtnLockNum == 0)
		{
			equipSystem.SelectClick(MediaTool.Instance.GunID, isOwner);
		}
	}
		

	/// <summary>
	/// 添加体力点击事件
	/// </summary>

	//添加 体力 == 》SNH
	private void SnhBtnClick()
	{
		// Both buttons open the same AddPanel and differ only in the isSNHClick value set first.
		MediaTool.Instance.isSNHClick = true;
		uiMng.PushPanel (PanelType.AddPanel);
	}
	//添加 金币 == 》Gold
	private void GoldBtnClick()
	{
		MediaTool.Instance.isSNHClick = false;
        uiMng.PushPanel (PanelType.AddPanel);
	}
	/// <summary>
	/// 大页数，对应的枪id
	/// </summary>
	/// <returns></returns>
	private int ParseGunID()
	{
		// Page numbers map to gun IDs in order; an index outside 1 to 8 yields 0.
		int gunID = 0;
		//这里需要八种枪的id
		switch (bigPageIndex)
		{
			case 1:
			gunID = 1001;
			break;
			case 2:
			gunID = 1002;
			break;
			case 3:
			gunID = 2001;
			break;
			case 4:
			gunID = 2002;
			break;
			case 5:
			gunID = 2003;
			break;
			case 6:
			gunID = 3001;
			break;
			case 7:
			gunID = 3002;
			break;
			case 8:
			gunID = 3003;
			break;
		}
		// Also writes the ID into MediaTool.Instance.GunID, so even the paging and part handlers,
		// which only want the ID, change that shared value.
		MediaTool.Instance.GunID = gunID;
		return gunID;
	}

	/// <summary>
	/// 该方法用来监听拖拽
	/// </summary>
	private void OnGUI()
	{
		//按下的时候
		if (Event.current.type == EventType.MouseDown)
		{
			touchFirst = Event.current.mousePosition;
		}
		//拖动的时候
		if (Event.current.type == EventType.MouseDrag)
		{
			touchSecond = Event.current.mousePosition;
			// A leftward step of at least dragValue records Left and a rightward one records
			// Right; a later step can overwrite the direction before the drag ends.
			if (touchSecond.x < touchFirst.x && touchFirst.x - touchSecond.x >= dragValue)
			{
				horType = HorType.Left;
				isDragOk = true;
			}
			if (touchSecond.x > touchFirst.x && touchSecond.x - touchFirst.x >= dragValue)
			{
				horType = HorType.Right;
				isDragOk = true;
			}
			// The reference point moves on each event, so the threshold applies per step, not to
			// the total drag.
			touchFirst = touchSecond;
		}
	}


	/// <summary>
	/// 拖拽结束时根据滑动方向翻页
	/// </summary>
	/// <param name="eventData"></param>
	public void OnEndDrag(PointerEventData eventData)
	{
		if (!isDragOk)
		{
			return;
		}
		// A leftward swipe goes to the next page and a rightward one to the previous page.
		switch (horType)
		{
			case HorType.Left:
			RightBtnClick();
			break;
			case HorType.Right:
			LeftBtnClick();
			break;
		}
		// Cleared so that a later drag without a qualifying step does not turn the page.
		isDragOk = false;
	}

	public void OnBeginDrag(PointerEventData eventData)
	{

	}

	protected override void AlphaValue(bool isAct)
	{

	}

	public void OnDrag(PointerEventData eventData)
	{

	}
}
