/*
 * Runs a seven-slot collection event. Each slot's goal (an item id, three quantity tiers and a
 * score per tier) is built into carnivalDic, saved as JSON, loaded back into the CarnItem slots,
 * and raised by handing in stock or by watching ads. The tier scores of all slots are summed into
 * a progress score, and that score picks which start level opens at 100, 130 or 150. Either
 * CreateCarn or ReadCarnDic must run before the panels are used, because the handlers index
 * carnivalDic by keys 0 to 6, and both end by setting ReadDicLoading.instance.isReadOver. Starting
 * the event fills nine decoration grids, which are bought through NowClickCGrid and the buy
 * buttons.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class CarnivalPanelS : MonoBehaviour {
	/// <summary>
	/// Singleton handle assigned in Awake. It is null until this component has awoken, and when
	/// several instances exist the one that awoke last is the one kept here.
	/// </summary>
	public static CarnivalPanelS instance;
	private void Awake (){
		instance=this;
	}
	#region//开启面板
	private Transform _StartPanel;
	/// <summary>
	/// Every property in these regions looks up its child once by path, relative to this transform
	/// or to another cached part, and then caches it. Unity's overloaded null check makes a
	/// destroyed child be looked up again. If a child is renamed or moved in the hierarchy, Find
	/// returns null and the chained Find, GetComponent or .gameObject call throws.
	/// </summary>
	public  Transform StartPanel {
		get{
			if (_StartPanel==null) {
				_StartPanel=transform.Find("StartPanel");
			}
			return _StartPanel;
		}
	}
	private Button _StartButton;
	public  Button StartButton {
		get{
			if (_StartButton==null) {
				_StartButton=StartPanel.Find("StartButton").GetComponent<Button>();
			}
			return _StartButton;
		}
	}
	private GameObject _HappyOver;
	public  GameObject HappyOver {
		get{
			if (_HappyOver==null) {
				_HappyOver=StartPanel.Find("HappyOver").gameObject;
			}
			return _HappyOver;
		}
	}
	private Transform _ElderTarPos;
	public  Transform ElderTarPos {
		get{
			if (_ElderTarPos==null) {
				_ElderTarPos=StartPanel.Find("ElderTarPos");
			}
			return _ElderTarPos;
		}
	}
	/// <summary>
	/// Made fully transparent by ReturnButtonOnClick when the event panel is closed.
	/// </summary>
	private Image _StartBG;
	public  Image StartBG {
		get{
			if (_StartBG==null) {
				_StartBG=StartPanel.Find("StartBG").GetComponent<Image>();
			}
			return _StartBG;
		}
	}
	#endregion
	#region//狂欢节面板
	private Transform _MovePanel;
	public  Transform MovePanel {
		get{
			if (_MovePanel==null) {
				_MovePanel=transform.Find("MovePanel");
			}
			return _MovePanel;
		}
	}
	private Button _ReturnButton;
	public  Button ReturnButton {
		get{
			if (_ReturnButton==null) {
				_ReturnButton=MovePanel.Find("ReturnButton").GetComponent<Button>();
			}
			return _ReturnButton;
		}
	}
	private Button _InfoButton;
	public  Button InfoButton {
		get{
			if (_InfoButton==null) {
				_InfoButton=MovePanel.Find("InfoButton").GetComponent<Button>();
			}
			return _InfoButton;
		}
	}
	private Button _StartCarnButton;
	public  Button StartCarnButton{
		get {
			if (_StartCarnButton==null) {
				// Nested two levels down under CarbutBG. The Image on this button is turned white
				// once the score passes 99, in IERCD, ReferGoodButtonOnClick and CarnAdsReward.
				_StartCarnButton=MovePanel.Find("CarbutBG").Find("StartCarnButton").GetComponent<Button>();
			}
			return _StartCarnButton;
		}
	}
	private Text _HaveScore;
	public  Text  HaveScore {
		get{
			if (_HaveScore==null) {
				_HaveScore=MovePanel.Find("HaveScore").GetComponent<Text>();
			}
			return _HaveScore;
		}
	}
	/// <summary>
	/// The score lives only in the Text. Each read parses it with Convert.ToInt32 and each write
	/// formats it back, so the text must always hold an integer. A "+=" therefore parses, adds and
	/// rewrites the text. IERCD resets it to 0 before summing.
	/// </summary>
	public int HaveScoreNum {
		get{ 
			return Convert.ToInt32(HaveScore.text);
		}
		set{ 
			HaveScore.text=value.ToString();
		}
	}
	//子物体
	private Transform _CarnContent;
	public  Transform CarnContent {
		get{
			if (_CarnContent==null) {
				// Resolved through three nested children (CarnivalBB, ViewPort, Content), so all
				// three names must match the hierarchy.
				_CarnContent=MovePanel.Find("CarnivalBB").Find("ViewPort").Find("Content");
			}
			return _CarnContent;
		}
	}
	private Text _AddScore;
	public  Text AddScore {
		get{
			if (_AddScore==null) {
				// Child of the HaveScore text. It shows the "+n" gain that IEAS fades out.
				_AddScore=HaveScore.transform.Find("AddScore").GetComponent<Text>();
			}
			return _AddScore;
		}
	}
	private Slider _ScoreSlider;
	public  Slider ScoreSlider {
		get{
			if (_ScoreSlider==null) {
				// Its value receives the capped score (at most 150) wherever the score is
				// recomputed.
				_ScoreSlider=MovePanel.Find("ScoreSlider").GetComponent<Slider>();
			}
			return _ScoreSlider;
		}
	}
	private Transform _CarnivalBB;
	public  Transform CarnivalBB {
		get{
			if (_CarnivalBB==null) {
				_CarnivalBB=MovePanel.Find("CarnivalBB");
			}
			return _CarnivalBB;
		}
	}
	private Transform _ReferGoodBG;
	public Transform ReferGoodBG {
		get{ 
			if (_ReferGoodBG==null) {
				_ReferGoodBG=MovePanel.Find("ReferGoodBG");
			}
			return _ReferGoodBG;
		}
	}
	/// <summary>
	/// Detail-view copy of the selected slot. Hand-ins and ad rewards change its NowNum first,
	/// clamp it to NowClickCarnItem.NeedNum3, and then copy it to the slot and to carnivalDic.
	/// </summary>
	private TargetCarnItemS _TargetCarnItem;
	public  TargetCarnItemS TargetCarnItem {
		get{ 
			if (_TargetCarnItem==null) {
				_TargetCarnItem=ReferGoodBG.Find("TargetCarnItem").GetComponent<TargetCarnItemS>();
			}
			return _TargetCarnItem;
		}
	}
	private Transform _GoodRefer;
	public Transform GoodRefer {
		get{ 
			if (_GoodRefer==null) {
				_GoodRefer=ReferGoodBG.Find("GoodRefer");
			}
			return _GoodRefer;
		}
	}
	private Slider _ReferSlider;
	public  Slider ReferSlider {
		get{
			if (_ReferSlider==null) {
				_ReferSlider=GoodRefer.Find("ReferSlider").GetComponent<Slider>();
			}
			return _ReferSlider;
		}
	}
	private Text _ReferNumText;
	public  Text ReferNumText {
		get{
			if (_ReferNumText==null) {
				_ReferNumText=GoodRefer.Find("ReferNum").GetComponent<Text>();
			}
			return _ReferNumText;
		}
	}
	/// <summary>
	/// Number of items queued for hand-in, kept as text. SellSliderOnChange writes it from the
	/// slider, and the Min and Add buttons step it.
	/// </summary>
	public  int ReferNum {
		get{ 
			return Convert.ToInt32(ReferNumText.text);
		}
		set{ 
			ReferNumText.text=value.ToString();
		}
	}
	private Text _HaveGoodNumText;
	public Text HaveGoodNumText {
		get{ 
			if (_HaveGoodNumText==null) {
				_HaveGoodNumText=GoodRefer.Find("HaveGoodNum").GetComponent<Text>();
			}
			return _HaveGoodNumText;
		}
	}
	/// <summary>
	/// Stock of the selected good shown in the detail view. AddButtonOnClick uses it as the upper
	/// bound for ReferNum, and ReferGoodButtonOnClick lowers it after a hand-in.
	/// </summary>
	public  int HaveGoodNum {
		get{ 
			return Convert.ToInt32(HaveGoodNumText.text);
		}
		set{ 
			HaveGoodNumText.text=value.ToString();
		}
	}
	private Button _MinButton;
	public  Button MinButton {
		get{
			if (_MinButton==null) {
				_MinButton=GoodRefer.Find("MinButton").GetComponent<Button>();
			}
			return _MinButton;
		}
	}
	private Button _AddButton;
	public  Button AddButton {
		get{
			if (_AddButton==null) {
				_AddButton=GoodRefer.Find("AddButton").GetComponent<Button>();
			}
			return _AddButton;
		}
	}
	private Button _ReferGoodButton;
	public  Button ReferGoodButton {
		get{
			if (_ReferGoodButton==null) {
				_ReferGoodButton=GoodRefer.Find("ReferGoodButton").GetComponent<Button>();
			}
			return _ReferGoodButton;
		}
	}
	private Transform _AdsLook;
	public Transform AdsLook {
		get{ 
			if (_AdsLook==null) {
				_AdsLook=ReferGoodBG.Find("AdsLook");
			}
			return _AdsLook;
		}
	}
	private Image _RewardImage;
	public  Image RewardImage {
		get{
			if (_RewardImage==null) {
				_RewardImage=AdsLook.Find("RewardImage").GetComponent<Image>();
			}
			return _RewardImage;
		}
	}
	private Text _RewardNumText;
	public  Text RewardNumText {
		get{
			if (_RewardNumText==null) {
				_RewardNumText=AdsLook.Find("RewardNum").GetComponent<Text>();
			}
			return _RewardNumText;
		}
	}
	/// <summary>
	/// Amount of the next ad reward, kept as text. CarnAdsReward pays this value and then sets it
	/// for the next step.
	/// </summary>
	public  int RewardNum {
		get{ 
			return Convert.ToInt32(RewardNumText.text);
		}
		set{ 
			RewardNumText.text=value.ToString();
		}
	}
	private Transform _ShowRota;
	public Transform ShowRota {
		get{
			if (_ShowRota==null) {
				_ShowRota=AdsLook.Find("ShowRota");
			}
			return _ShowRota;
		}
	}
	/// <summary>
	/// Shows the decoration offered as the next ad reward at steps 4, 7 and 9. When that reward is
	/// paid, its sprite is copied to the reward panel.
	/// </summary>
	private Image _FadoImage;
	public  Image FadoImage {
		get{
			if (_FadoImage==null) {
				_FadoImage=AdsLook.Find("FadoImage").GetComponent<Image>();
			}
			return _FadoImage;
		}
	}
	private Button _OkButton;
	public  Button OkButton {
		get{
			if (_OkButton==null) {
				_OkButton=AdsLook.Find("OkButton").GetComponent<Button>();
			}
			return _OkButton;
		}
	}
	private Transform _InfoBG;
	public  Transform InfoBG {
		get{
			if (_InfoBG==null) {
				_InfoBG=MovePanel.Find("InfoBG");
			}
			return _InfoBG;
		}
	}
	#endregion
	#region//购买弹窗
	private Transform _NinePanel;
	public  Transform NinePanel {
		get{
			if (_NinePanel==null) {
				_NinePanel=transform.Find("NinePanel");
			}
			return _NinePanel;
		}
	}
	private Button _BuyOkBut;
	public Button BuyOkBut {
		get{ 
			if (_BuyOkBut==null) {
				_BuyOkBut=NinePanel.Find("BuyOkBut").GetComponent<Button>();
			}
			return _BuyOkBut;
		}
	}
	private Button _BuyReturnBut;
	public  Button BuyReturnBut {
		get{
			if (_BuyReturnBut==null) {
				_BuyReturnBut=NinePanel.Find("BuyReturnBut").GetComponent<Button>();
			}
			return _BuyReturnBut;
		}
	}
	private GameObject _DecorationBB;
	public GameObject DecorationBB {
		get{ 
			if (_DecorationBB==null) {
				_DecorationBB=NinePanel.Find("DecorationBB").gameObject;
			}
			return _DecorationBB;
		}
	}
	private GameObject _GetDecoBB;
	public  GameObject GetDecoBB {
		get{
			if (_GetDecoBB==null) {
				_GetDecoBB=NinePanel.Find("GetDecoBB").gameObject;
			}
			return _GetDecoBB;
		}
	}
	private Image _TarBG;
	public  Image TarBG {
		get{
			if (_TarBG==null) {
				_TarBG=GetDecoBB.transform.Find("TarBG").GetComponent<Image>();
			}
			return _TarBG;
		}
	}
	private Image _TarDeco;
	public Image TarDeco {
		get{ 
			if (_TarDeco==null) {
				_TarDeco=TarBG.transform.Find("TarDeco").GetComponent<Image>();
			}
			return _TarDeco;
		}
	}
	//传入格子进行判断
	private CGrid _NowClickCGrid;
	/// <summary>
	/// Assigning a different grid moves the buy button to that grid's ButPos. Assigning the grid
	/// that is already current leaves the button where it is. The getter returns null until a grid
	/// is assigned, and BuyOkButOnClick reads its fields without a null check.
	/// </summary>
	public CGrid NowClickCGrid {
		get{ 
			return _NowClickCGrid;
		}
		set{ 
			if (_NowClickCGrid!=value) {
				BuyOkBut.transform.position=value.ButPos.position;
			}
			_NowClickCGrid=value;
		}
	}

	#endregion
	/// <summary>
	/// Listeners are added once here. Touching each property at Start forces every looked-up child
	/// to exist at that moment. Setting ReferSlider.value from code also fires SellSliderOnChange
	/// through the listener added here.
	/// </summary>
	public void Start (){
		StartButton.onClick.AddListener(StartButtonOnClick);
		ReturnButton.onClick.AddListener(ReturnButtonOnClick);
		StartCarnButton.onClick.AddListener(StartCarnOnClick);
		InfoButton.onClick.AddListener(InfoButtonOnClick);
		ReferSlider.onValueChanged.AddListener(SellSliderOnChange);
		MinButton.onClick.AddListener(MinButtonOnClick);
		AddButton.onClick.AddListener(AddButtonOnClick);
		ReferGoodButton.onClick.AddListener(ReferGoodButtonOnClick);
		OkButton.onClick.AddListener(OkButtonOnClick);
		BuyOkBut.onClick.AddListener(BuyOkButOnClick);
		BuyReturnBut.onClick.AddListener(BuyReturnButOnClick);
	}
	#region//存储和读取基本信息
	/// <summary>
	/// Keys are slot indices 0 to 6, matching carnItems and each slot's taskNum. It is wrapped in
	/// Serialization because JsonUtility cannot serialize a Dictionary directly.
	/// </summary>
	public  Dictionary<int,CarnItemInfo> carnivalDic=new Dictionary<int, CarnItemInfo>();
	//存储基本信息
	public  void SaveCarnDic(){
		// Rewrites the whole file on every call. ReferGoodButtonOnClick, CarnAdsReward and IECC
		// call it after each change.
		string jsonStr=JsonUtility.ToJson(new Serialization<int,CarnItemInfo>(carnivalDic));
		File.WriteAllText(DontDisScript.path+"/CarnDic"+DontDisScript.dicType,jsonStr);
	}
	//读取基本信息
	public  void ReadCarnDic(){
		print("读取狂欢节信息");
		// File.ReadAllText throws if the file is missing. An empty file means no event has been
		// generated, so the loading flag is set right away and the slots keep whatever they held.
		string jsonStr=File.ReadAllText(DontDisScript.path+"/CarnDic"+DontDisScript.dicType);
		if (jsonStr=="") {
			ReadDicLoading.instance.isReadOver=true;
			return;
		}
		carnivalDic=JsonUtility.FromJson<Serialization<int,CarnItemInfo>>(jsonStr).ToDictionary();
		StartCoroutine(IERCD());
	}
    /// <summary>
    /// Seven slot views, indexed like carnivalDic. StartButtonOnClick, IERCD and IECC touch indices
    /// 0 to 6 without a bounds check.
    /// </summary>
    public CarnItem[] carnItems;
    /// <summary>
    /// Slot currently opened in the detail view. It is assigned outside this class and read by the
    /// hand-in and ad-reward handlers.
    /// </summary>
    public CarnItem NowClickCarnItem;
    /// <summary>
    /// These three hold the slot index of the -1, -2 and obstacle (24 to 26) tasks. They are -1
    /// when the current layout has no such task. The -3 task is not tracked here.
    /// </summary>
    public int jingLingIndex;
    public int zaWuIndex;
    public int dingDanIndex;
    /// <summary>
    /// Rebuilds every slot from carnivalDic, one slot per frame over seven frames, and then marks
    /// loading done. All keys 0 to 6 must be present, or the dictionary indexer throws and
    /// isReadOver is never set.
    /// </summary>
    IEnumerator IERCD () {
		jingLingIndex=-1;
		dingDanIndex=-1;
		zaWuIndex=-1;
//		将分数与进度条值设置为0
		HaveScoreNum=0;
//		通过存储数量进行刷新图片进度条
		int i=0;
		while (i<7) {
			yield return null;
			// The card and background sprites come from prefabs named by the needId. Each prefab
			// needs a SpriteRenderer component.
			CarnItemInfo tarCarnItemInfo=carnivalDic[i];
//			图片设置
			carnItems[i].TargetImage.sprite=Resources.Load<GameObject>("SpritePre/CarnCard/"+tarCarnItemInfo.needId).GetComponent<SpriteRenderer>().sprite;
			carnItems[i].CarnMask.sprite=Resources.Load<GameObject>("SpritePre/CarnBg/"+tarCarnItemInfo.needId).GetComponent<SpriteRenderer>().sprite;
//			数量设置
			carnItems[i].NowNum=tarCarnItemInfo.nowNum;
			// The tier values are copied onto the slot so that hand-ins can clamp against NeedNum3
			// without another dictionary lookup.
			carnItems[i].NeedNum1=tarCarnItemInfo.needNum1;
			carnItems[i].NeedNum2=tarCarnItemInfo.needNum2;
			carnItems[i].NeedNum3=tarCarnItemInfo.needNum3;
			carnItems[i].Score1Num=tarCarnItemInfo.Score1;
			carnItems[i].Score2Num=tarCarnItemInfo.Score2;
			carnItems[i].Score3Num=tarCarnItemInfo.Score3;
			//重置mask进度条
			carnItems[i].CarnMask.fillAmount=0;
			//赋值taskId
			carnItems[i].taskId=tarCarnItemInfo.needId;
			// taskNum is the slot's own dictionary key, and the handlers use it to write progress
			// back. The bar fill is nowNum divided by needNum3; for example, 6 of 12 gives 0.5. A
			// needNum3 of 0 would make the float division give NaN or infinity.
			carnItems[i].taskNum=tarCarnItemInfo.taskNum;
//			获取当前的进度条比例
			carnItems[i].CarnMask.fillAmount=tarCarnItemInfo.nowNum*1.0f/tarCarnItemInfo.needNum3;
//			获取当前总积分
			if (tarCarnItemInfo.nowNum>=tarCarnItemInfo.needNum3) {
				// Only the highest tier reached counts for each slot. For example, with tiers 10,
				// 15 and 20 scoring 10, 15 and 20 points, a nowNum of 16 adds 15, and a nowNum of
				// 9 adds nothing.
				HaveScoreNum+=tarCarnItemInfo.Score3;
			}else if (tarCarnItemInfo.nowNum>=tarCarnItemInfo.needNum2) {
				HaveScoreNum+=tarCarnItemInfo.Score2;
			}else if (tarCarnItemInfo.nowNum>=tarCarnItemInfo.needNum1) {
				HaveScoreNum+=tarCarnItemInfo.Score1;
			}
//			判断精灵、订单、杂物的存在
			if (tarCarnItemInfo.needId>23) {
				zaWuIndex=i;
			}
			if (tarCarnItemInfo.needId==-2) {
				dingDanIndex=i;
			}
			if (tarCarnItemInfo.needId==-1) {
				jingLingIndex=i;
			}
//			继续读取第二个键值对
			i++;
		}
		// Unlike the hand-in and ad paths, the loaded score is not capped at 150 here.
		ScoreSlider.value=HaveScoreNum;
		// Above 99 the start button is tinted white. Nothing in this class turns it back when the
		// score is lower.
		if (HaveScoreNum>99) {
			StartCarnButton.GetComponent<Image>().color=Color.white;
		}
		// This flag is set only after all seven slots are done, so any code waiting on it sees
		// fully populated slots.
		ReadDicLoading.instance.isReadOver=true;
	}
	#endregion
	#region//启动狂欢节
    /// <summary>
    /// Opens the event panel and runs the drop-in animation. It then refreshes each slot's
    /// has-stock marker, records that the event was opened, and switches the views on
    /// JingLingHouse.
    /// </summary>
    private void StartButtonOnClick(){
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume, 0f, null);
        StartPanel.gameObject.SetActive(false);
        MovePanel.gameObject.SetActive(true);
        CarnPanelMove();
		// Only positive taskIds are goods held in the storehouse. The -1, -2 and -3 tasks keep
		// their marker unchanged.
		for (int i = 0; i < 7; i++) {
			if (carnItems[i].taskId>0) {
				if (StorehousePanel.instance.GetGoodNumById(carnItems[i].taskId)>0) {
					carnItems[i].CKIsHave.SetActive(true);
				}else{
					carnItems[i].CKIsHave.SetActive(false);
				}
			}
		}
		// The flag is saved at once through SavePriceForNumDic, so it persists even if nothing
		// else is saved afterwards.
		GameController.instance.priceForNum.isMakeCarn=true;
		GameController.instance.SavePriceForNumDic();
		// Both children are found by name on the JingLingHouse singleton and must exist.
		JingLingHouse.instance.transform.Find("KHUI").gameObject.SetActive(false);
		JingLingHouse.instance.transform.Find("Canvas").gameObject.SetActive(true);
		TianTiController.instance.KhjEnter();
	}
	/// <summary>
	/// Closes the event panel and resets the start background's alpha to 0.
	/// </summary>
	private void ReturnButtonOnClick (){
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume, 0f, null);
        // Clears the flag that marks a drag as being over the UI, so that scene input can resume
        // once the panel closes.
        UIController.isDragOnUI =false;
		StartBG.color=new Color(1,1,1,0);
		MovePanel.gameObject.SetActive(false);
		UIController.instance.CoinLeafBG.gameObject.SetActive(true);
		// The panel is hidden by moving its whole root far above the view rather than deactivating
		// it. It stays active, so its coroutines keep running. BuyReturnButOnClick uses the same
		// move.
		transform.position=Vector3.up*10000;
	}
	/// <summary>
	/// The float slider value is truncated to an int. The slider is also set from code, which
	/// re-enters this method and replays the click-scale effect on the target image.
	/// </summary>
	private void SellSliderOnChange (float valueNum){
		ReferNum=(int)valueNum;
		ScaleChangeController.instance.ClickStyle(TargetCarnItem.TargetImage.transform, 40f);
	}
	/// <summary>
	/// ReferNum never goes below 0. Writing the slider afterwards keeps it in step and fires
	/// SellSliderOnChange.
	/// </summary>
	private void MinButtonOnClick (){
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume, 0f, null);
        if (ReferNum>0) {
			ReferNum--;
		}
		ReferSlider.value=ReferNum;
	}
	private void AddButtonOnClick (){
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume, 0f, null);
        // Only goes up while ReferNum is below HaveGoodNum, the stock shown for this good.
        if (ReferNum<HaveGoodNum) {
			ReferNum++;
		}
		ReferSlider.value=ReferNum;
	}
	/// <summary>
	/// Hands ReferNum items of the selected good to its slot. It pays coins, removes the items from
	/// stock, raises and clamps the slot count, saves, recomputes the score and animates the gain.
	/// A ReferNum of 0 only shows a hint.
	/// </summary>
	private void ReferGoodButtonOnClick (){
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume, 0f, null);
        if (ReferNum>0) {
			// When the whole stock is handed in, the has-stock marker is cleared on every slot
			// whose positive needId matches this good, since the storehouse will hold none of it.
			if (HaveGoodNum==ReferNum) {
				//提交完，去找找哪个框里面还有需要这个商品，有就隐藏按钮
				for (int i = 0; i < 7; i++) {
					if (carnivalDic[i].needId>0&&carnivalDic[i].needId==NowClickCarnItem.taskId) {
						carnItems[i].CKIsHave.SetActive(false);
					}
				}
			}
			//提交
			//金币增加，移动生成
			int coinNum=StorehousePanel.goodsDic[NowClickCarnItem.taskId].priceCoinNum*ReferNum;
			GetRewardPanelS.instance.ShowGetCoin(coinNum);
			UIController.instance.coinNum+=coinNum;
			GetRewardPanelS.instance.coinTargetPos=transform.position;
			HintsParent.instance.ShowHintText("获得"+coinNum+"个金币!");
			//扣除背包物品
			StorehousePanel.instance.SaveItem(NowClickCarnItem.taskId,-ReferNum);
			//重置背包数量
			HaveGoodNum-=ReferNum;
			// Setting ReferNum only rewrites the text, so ReferSlider.value still holds the count
			// being handed in. The next lines read the slider for that reason, so moving the
			// slider reset above them would add 0.
			ReferNum=0;
			//增加狂欢框数量
			TargetCarnItem.NowNum+=(int)ReferSlider.value;
			// The count is clamped to the top tier. For example, with NeedNum3 = 20, a count of 18
			// plus 5 handed in is stored as 20, and the surplus items are still taken and paid
			// for.
			if (TargetCarnItem.NowNum>NowClickCarnItem.NeedNum3) {
				TargetCarnItem.NowNum=NowClickCarnItem.NeedNum3;
			}
			//保存
			NowClickCarnItem.NowNum=TargetCarnItem.NowNum;
			// taskNum is the slot's dictionary key, so this writes the progress back to the entry
			// that SaveCarnDic persists next.
			carnivalDic[NowClickCarnItem.taskNum].nowNum=TargetCarnItem.NowNum;
			SaveCarnDic();
			//重置滑动条数量
			ReferSlider.value=ReferNum;
			// The value is set first, to ReferNum (now 0), which fires SellSliderOnChange. The
			// maximum then shrinks to the remaining stock.
			ReferSlider.maxValue=HaveGoodNum;
			//增加进度条值
			NowClickCarnItem.CarnMask.fillAmount=NowClickCarnItem.NowNum*1.0f/carnivalDic[NowClickCarnItem.taskNum].needNum3;
			// The detail-view bar mirrors the slot bar, which is nowNum divided by needNum3 from
			// the dictionary.
			TargetCarnItem.CarnMask.fillAmount=NowClickCarnItem.CarnMask.fillAmount;
			//增加积分，增加积分动画，保存积分
			int oldScore=HaveScoreNum;
			// The score is rebuilt from every dictionary entry rather than added to, so it always
			// equals the sum of the best tier reached in each slot.
			HaveScoreNum=0;
			CarnItemInfo myCarnItemInfo;
			for (int i = 0; i < 7; i++) {
				myCarnItemInfo=carnivalDic[i];
				if (myCarnItemInfo.nowNum>=myCarnItemInfo.needNum3) {
					HaveScoreNum+=myCarnItemInfo.Score3;
				}else if (myCarnItemInfo.nowNum>=myCarnItemInfo.needNum2) {
					HaveScoreNum+=myCarnItemInfo.Score2;
				}else if (myCarnItemInfo.nowNum>=myCarnItemInfo.needNum1) {
					HaveScoreNum+=myCarnItemInfo.Score1;
				}
			}
			// Reaching 100 enables the start button tint. The score is capped at 150, the red
			// start level. The highest possible total is 20 + 30 + 30 + 30 + 20 + 30 + 80 = 240.
			if (HaveScoreNum>99) {
				if (HaveScoreNum>149) {
					HaveScoreNum=150;
				}
				StartCarnButton.GetComponent<Image>().color=Color.white;
			}
			ScoreSlider.value=HaveScoreNum;
			//增加的分数
			int addScore=HaveScoreNum-oldScore;
			// The gain is measured after the cap. A hand-in that reaches no new tier, or that
			// happens once the score is already at 150, shows no animation.
			if (addScore!=0) {
				AddScore.gameObject.SetActive(true);
				AddScore.text="+"+addScore.ToString();
				StartCoroutine(IEAS());
			}
			TianTiController.instance.KhjReferGood();
		}else{
			HintsParent.instance.ShowHintText("提交数量不能为0");
		}
	}
	/// <summary>
	/// Fades the gain label from fully opaque while moving it up by its current alpha each frame.
	/// It stops once alpha drops below 0.1, which takes about 0.9 seconds. It then restores the
	/// start position and hides the label, so a later run starts from the same place.
	/// </summary>
	IEnumerator IEAS (){
		float timeXtoZero=1;
		AddScore.color=Color.white;
		Vector3 initPos=AddScore.transform.position;
		do {
			yield return null;
			// Alpha falls by the frame time, so the fade takes the same real time at any frame
			// rate. The upward move is per frame, so the distance travelled does depend on the
			// frame rate.
			timeXtoZero-=Time.deltaTime;
			AddScore.color=new Color(1,1,1,timeXtoZero);
			AddScore.transform.position+=Vector3.up*timeXtoZero;
		} while (AddScore.color.a>=0.1f);
		AddScore.transform.position=initPos;
		AddScore.gameObject.SetActive(false);
	}
	//不用提交物品时刷新角色信息
	public  void NoReferFreshInfo(int indexNum){
		// Refreshes a slot whose count was changed in carnivalDic by code elsewhere rather than by
		// a hand-in. It re-reads nowNum, redraws the bar, and recomputes the score capped at 150.
		// It does not animate the gain or tint the start button.
		CarnItem myCarnItem=carnItems[indexNum];
		myCarnItem.NowNum=carnivalDic[indexNum].nowNum;
		myCarnItem.CarnMask.fillAmount=myCarnItem.NowNum*1.0f/carnivalDic[indexNum].needNum3;
		HaveScoreNum=0;
		CarnItemInfo myCarnItemInfo;
		for (int i = 0; i < 7; i++) {
			myCarnItemInfo=carnivalDic[i];
			if (myCarnItemInfo.nowNum>=myCarnItemInfo.needNum3) {
				HaveScoreNum+=myCarnItemInfo.Score3;
			}else if (myCarnItemInfo.nowNum>=myCarnItemInfo.needNum2) {
				HaveScoreNum+=myCarnItemInfo.Score2;
			}else if (myCarnItemInfo.nowNum>=myCarnItemInfo.needNum1) {
				HaveScoreNum+=myCarnItemInfo.Score1;
			}
		}
		if (HaveScoreNum>149) {
			HaveScoreNum=150;
		}
		ScoreSlider.value=HaveScoreNum;
	}
	/// <summary>
	/// Requests the ad-reward step for the selected slot. With ads removed, the reward is granted
	/// at once.
	/// </summary>
	private void OkButtonOnClick (){
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume, 0f, null);
        // This early return also skips the KhjLookAd call below.
        if (GameController.instance.priceForNum.isRemoveAd) {
			CarnAdsReward();
			return;
		}
		// The counter is set before the ad request. If ShowRewardAd returns false, the Unity
		// reward video is tried instead. Nothing in this method pays the reward on the ad path.
		AdsController.adsNum=3;
		if(!Example.instance.ShowRewardAd())
			AdsController.instance.UnityRewardVideo();
		TianTiController.instance.KhjLookAd();
	}
	/// <summary>
	/// Pays the reward tied to the slot's current step (NowNum before it increases), then advances
	/// the step by one. It saves, prepares the display and amount of the next reward, recomputes
	/// the score, and closes the ad view once step 10 is reached.
	/// </summary>
	public  void CarnAdsReward (){
		//发放本次奖励
		switch (NowClickCarnItem.NowNum){
		// Steps 0, 2 and 5 pay coins, and steps 1, 3, 6 and 8 pay crowns, each for RewardNum. Any
		// other step pays nothing here but still advances.
		case 0:
			GetRewardPanelS.instance.ShowGetCoin(RewardNum);
			UIController.instance.coinNum+=RewardNum;
			HintsParent.instance.ShowHintText("获得"+RewardNum+"个金币！");
			break;
		case 1:
			GetRewardPanelS.instance.ShowGetLeaf(RewardNum);
			UIController.instance.leafNum+=RewardNum;
			HintsParent.instance.ShowHintText("获得"+RewardNum+"个皇冠！");
			break;
		case 2:
			GetRewardPanelS.instance.ShowGetCoin(RewardNum);
			UIController.instance.coinNum+=RewardNum;
			HintsParent.instance.ShowHintText("获得"+RewardNum+"个金币！");
			break;
		case 3:
			GetRewardPanelS.instance.ShowGetLeaf(RewardNum);
			UIController.instance.leafNum+=RewardNum;
			HintsParent.instance.ShowHintText("获得"+RewardNum+"个皇冠！");
			break;
		// Steps 4, 7 and 9 grant the decorations chosen in IECC (carnFadoId1, 2 and 3). Each one
		// is added to carnBuyList, saved, and shown on the card panel with FadoImage's sprite.
		case 4:
			GameController.instance.allGoodIDsInfo.carnBuyList.Add(GameController.instance.priceForNum.carnFadoId1);
			GameController.instance.SaveAllGoodIDs();
			HintsParent.instance.ShowHintText("获得"+MasterHouseUIController.mGriditemDic[GameController.instance.priceForNum.carnFadoId1].name);
			GetRewardPanelS.instance.GetCardPanel.SetActive(true);
			GetRewardPanelS.instance.TargetImage.sprite=FadoImage.sprite;
			break;
		case 5:
			GetRewardPanelS.instance.ShowGetCoin(RewardNum);
			UIController.instance.coinNum+=RewardNum;
			HintsParent.instance.ShowHintText("获得"+RewardNum+"个金币！");
			break;
		case 6:
			GetRewardPanelS.instance.ShowGetLeaf(RewardNum);
			UIController.instance.leafNum+=RewardNum;
			HintsParent.instance.ShowHintText("获得"+RewardNum+"个皇冠！");
			break;
		case 7:
			GameController.instance.allGoodIDsInfo.carnBuyList.Add(GameController.instance.priceForNum.carnFadoId2);
			GameController.instance.SaveAllGoodIDs();
			HintsParent.instance.ShowHintText("获得"+MasterHouseUIController.mGriditemDic[GameController.instance.priceForNum.carnFadoId2].name);
			GetRewardPanelS.instance.GetCardPanel.SetActive(true);
			GetRewardPanelS.instance.TargetImage.sprite=FadoImage.sprite;
			break;
		case 8:
			GetRewardPanelS.instance.ShowGetLeaf(RewardNum);
			UIController.instance.leafNum+=RewardNum;
			HintsParent.instance.ShowHintText("获得"+RewardNum+"个皇冠！");
			break;
		case 9:
			GameController.instance.allGoodIDsInfo.carnBuyList.Add(GameController.instance.priceForNum.carnFadoId3);
			GameController.instance.SaveAllGoodIDs();
			HintsParent.instance.ShowHintText("获得"+MasterHouseUIController.mGriditemDic[GameController.instance.priceForNum.carnFadoId3].name);
			GetRewardPanelS.instance.GetCardPanel.SetActive(true);
			GetRewardPanelS.instance.TargetImage.sprite=FadoImage.sprite;
			break;
		default:
			break;
		}
		// The step count is clamped to NeedNum3 like a hand-in, so a slot whose top tier is below
		// 10 stops advancing there.
		TargetCarnItem.NowNum++;
		if (TargetCarnItem.NowNum>NowClickCarnItem.NeedNum3) {
			TargetCarnItem.NowNum=NowClickCarnItem.NeedNum3;
		}
		NowClickCarnItem.NowNum=TargetCarnItem.NowNum;
		carnivalDic[NowClickCarnItem.taskNum].nowNum=TargetCarnItem.NowNum;
		SaveCarnDic();
		NowClickCarnItem.CarnMask.fillAmount=NowClickCarnItem.NowNum*1.0f/carnivalDic[NowClickCarnItem.taskNum].needNum3;
		TargetCarnItem.CarnMask.fillAmount=NowClickCarnItem.CarnMask.fillAmount;
		//刷新下一次奖励
		int addAdsRewardNum=GameController.instance.onlyNumId.buyCropLandNum*4;
		// The display for the next reward is chosen from the new step: an amount and icon for the
		// currency steps, or the rotating decoration preview for steps 4, 7 and 9.
		switch (NowClickCarnItem.NowNum){
		case 0:case 1:case 2:case 3:case 5:case 6:case 8:
			RewardImage.gameObject.SetActive(true);
			RewardNumText.gameObject.SetActive(true);
			ShowRota.gameObject.SetActive(false);
			FadoImage.gameObject.SetActive(false);
			break;
		case 4:
			RewardImage.gameObject.SetActive(false);
			RewardNumText.gameObject.SetActive(false);
			ShowRota.gameObject.SetActive(true);
			FadoImage.gameObject.SetActive(true);
			FadoImage.sprite=Resources.Load<Sprite>(MasterHouseUIController.mGriditemDic[GameController.instance.priceForNum.carnFadoId1].imagePath);
			break;
		case 7:
			RewardImage.gameObject.SetActive(false);
			RewardNumText.gameObject.SetActive(false);
			ShowRota.gameObject.SetActive(true);
			FadoImage.gameObject.SetActive(true);
			FadoImage.sprite=Resources.Load<Sprite>(MasterHouseUIController.mGriditemDic[GameController.instance.priceForNum.carnFadoId2].imagePath);
			break;
		case 9:
			RewardImage.gameObject.SetActive(false);
			RewardNumText.gameObject.SetActive(false);
			ShowRota.gameObject.SetActive(true);
			FadoImage.gameObject.SetActive(true);
			FadoImage.sprite=Resources.Load<Sprite>(MasterHouseUIController.mGriditemDic[GameController.instance.priceForNum.carnFadoId3].imagePath);
			break;
		default:
			break;
		}
		// The next amount is buyCropLandNum × 4 times a multiplier that depends on the step. For
		// example, with buyCropLandNum = 3 the base is 12, so step 2 pays 12 × 25 = 300 coins and
		// step 3 pays 12 × 3 = 36 crowns. The decoration steps keep the previous RewardNum.
		switch (NowClickCarnItem.NowNum){
		case 0:RewardImage.sprite=ResManager.instance.coinSprite;
			RewardNum=addAdsRewardNum*20;
			break;
		case 1:RewardImage.sprite=ResManager.instance.leafSprite;
			RewardNum=addAdsRewardNum*2;
			break;
		case 2:RewardImage.sprite=ResManager.instance.coinSprite;
			RewardNum=addAdsRewardNum*25;
			break;
		case 3:RewardImage.sprite=ResManager.instance.leafSprite;
			RewardNum=addAdsRewardNum*3;
			break;
		case 5:RewardImage.sprite=ResManager.instance.coinSprite;
			RewardNum=addAdsRewardNum*30;
			break;
		case 6:RewardImage.sprite=ResManager.instance.leafSprite;
			RewardNum=addAdsRewardNum*4;
			break;
		case 8:RewardImage.sprite=ResManager.instance.leafSprite;
			RewardNum=addAdsRewardNum*5;
			break;
		default:
			break;
		}
		//增加积分，增加积分动画，保存积分
		int oldScore=HaveScoreNum;
		// The score is recomputed, capped and animated exactly as in ReferGoodButtonOnClick.
		HaveScoreNum=0;
		CarnItemInfo myCarnItemInfo;
		for (int i = 0; i < 7; i++) {
			myCarnItemInfo=carnivalDic[i];
			if (myCarnItemInfo.nowNum>=myCarnItemInfo.needNum3) {
				HaveScoreNum+=myCarnItemInfo.Score3;
			}else if (myCarnItemInfo.nowNum>=myCarnItemInfo.needNum2) {
				HaveScoreNum+=myCarnItemInfo.Score2;
			}else if (myCarnItemInfo.nowNum>=myCarnItemInfo.needNum1) {
				HaveScoreNum+=myCarnItemInfo.Score1;
			}
		}
		if (HaveScoreNum>99) {
			if (HaveScoreNum>149) {
				HaveScoreNum=150;
			}
			StartCarnButton.GetComponent<Image>().color=Color.white;
		}
		ScoreSlider.value=HaveScoreNum;
		//增加的分数
		int addScore=HaveScoreNum-oldScore;
		if (addScore!=0) {
			AddScore.gameObject.SetActive(true);
			AddScore.text="+"+addScore.ToString();
			StartCoroutine(IEAS());
		}
		// After the tenth step no further ad reward exists. The detail and ad views close and the
		// slot grid is shown again.
		if (NowClickCarnItem.NowNum==10) {
			HintsParent.instance.ShowHintText("没有视频可以看了！");
			CarnivalBB.gameObject.SetActive(true);
			AdsLook.gameObject.SetActive(false);
			ReferGoodBG.gameObject.SetActive(false);
		}
	}
	/// <summary>
	/// Starts the event at a level chosen by the score. Each level builds the nine decorations,
	/// saves the level and duration, opens the event UI and shows the confirmation panel.
	/// </summary>
	private void StartCarnOnClick (){
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume, 0f, null);
        //先判断时间是否大于零
		if (GameController.instance.needSaveTime.carnTime>0) {
			// A positive carnTime means an event is already running, so the start is refused
			// before any state changes.
			print("狂欢节已经开启了");
			return;
		}
		//判断积分小于150是否大于100
		if (HaveScoreNum<150) {
			// The levels are: 150 and above gives level 3 with carnTime 1800, 130 to 149 gives
			// level 2 with 1200, and 100 to 129 gives level 1 with 600. For example, a score of
			// 135 starts level 2.
			if (HaveScoreNum>=130) {
				CreateNineDeco();
				GameController.instance.needSaveTime.carnTime=1200;
				GameController.instance.onlyNumId.carnLevel=2;
				GameController.instance.SaveOnlyNumIdDic(GameController.instance.onlyNumId);
				//是时候打开狂欢节了
				OperatePanelS.instance.CarnPanel.gameObject.SetActive(true);
				print("黄色狂欢！！");
				MovePanel.gameObject.SetActive(false);
				transform.Find("StartOkPanel").gameObject.SetActive(true);
				TianTiController.instance.KhjYellowStart();
			}else if (HaveScoreNum>=100) {
				CreateNineDeco();
				GameController.instance.needSaveTime.carnTime=600;
				GameController.instance.onlyNumId.carnLevel=1;
				GameController.instance.SaveOnlyNumIdDic(GameController.instance.onlyNumId);
				OperatePanelS.instance.CarnPanel.gameObject.SetActive(true);
				print("蓝色狂欢！");
				MovePanel.gameObject.SetActive(false);
				transform.Find("StartOkPanel").gameObject.SetActive(true);
				TianTiController.instance.KhjBlueStart();
			}else{
				// Below 100 nothing is saved or opened.
				HintsParent.instance.ShowHintText("筹办进度值不足！");
			}
		}else{
			// The score is capped at 150 on the hand-in and ad paths, so this branch covers
			// exactly 150 there. A loaded score above 150 also lands here.
			CreateNineDeco();
			GameController.instance.needSaveTime.carnTime=1800;
			GameController.instance.onlyNumId.carnLevel=3;
			GameController.instance.SaveOnlyNumIdDic(GameController.instance.onlyNumId);
			//是时候打开狂欢节了
			OperatePanelS.instance.CarnPanel.gameObject.SetActive(true);
			print("红色狂欢！");
			MovePanel.gameObject.SetActive(false);
			transform.Find("StartOkPanel").gameObject.SetActive(true);
			TianTiController.instance.KhjRedStart();
		}
		// Every path past the running-event check reaches this call, including the
		// not-enough-score hint.
		TianTiController.instance.KhjAllStart();
	}
	private void InfoButtonOnClick (){
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume, 0f, null);
        InfoBG.gameObject.SetActive(true);
	}
	private void BuyReturnButOnClick (){
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume, 0f, null);
        UIController.isDragOnUI =false;
		NinePanel.gameObject.SetActive(false);
		// Hides the buy popup and parks the panel root off-screen, as ReturnButtonOnClick does.
		transform.position=Vector3.up*10000;
	}
	/// <summary>
	/// Buys the selected grid's decoration for half its listed price. With too few coins it only
	/// shows a hint.
	/// </summary>
	private void BuyOkButOnClick (){
        AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume, 0f, null);
        // HalfNeedNum is the price divided by 2 with integer division, set in CreateNineDeco. For
        // example, a listed price of 1501 needs 750 coins.
        if (UIController.instance.coinNum<NowClickCGrid.HalfNeedNum) {
			HintsParent.instance.ShowHintText("金币不够!");
			return;
		}
		HintsParent.instance.ShowHintText("购买成功!");
		GameController.instance.allGoodIDsInfo.carnBuyList.Add(NowClickCGrid.myId);
		// indexId is the grid's position 0 to 8, which matches its entry in nineIDsList. This
		// marks the saved copy as bought, alongside the grid's own canBuy further down.
		GameController.instance.allGoodIDsInfo.nineIDsList[NowClickCGrid.indexId].canBuy=false;
		UIController.instance.coinNum-=NowClickCGrid.HalfNeedNum;
		GameController.instance.SaveAllGoodIDs();
		// The buy button is parked far to the left. The NowClickCGrid setter moves it back only
		// when a different grid is selected.
		BuyOkBut.transform.position=Vector3.left*10000;
		NowClickCGrid.canBuy=false;
		NowClickCGrid.BuyOver.SetActive(true);
		GetDecoBB.SetActive(true);
		// The result view shows the bought grid's sprite. The return button is hidden, so this
		// view must be closed by other means.
		TarDeco.sprite=NowClickCGrid.TarImage.sprite;
		DecorationBB.SetActive(false);
		BuyReturnBut.gameObject.SetActive(false);
		// The achievement counter is only incremented here, not saved.
		GameController.instance.achievementInfo.getZhuangShiPinNum++;
	}
	#endregion
	#region//狂欢节基本信息生成和游戏装饰品
    // 创建狂欢节
    public CGrid[] cGrids;
    /// <summary>
    /// Clears the slot dictionary and generates a new event layout over several frames. IECC adds
    /// every key again and ends by setting isReadOver.
    /// </summary>
    public  void CreateCarn () {
        print("生成狂欢节信息");
        carnivalDic.Clear();
        StartCoroutine(IECC());
    }
    /// <summary>
    /// Fills all seven slots. One category among crops, processed goods and animals (chosen by
    /// easyNum) gets an easy slot, each of those categories gets a harder slot, and the remaining
    /// slots go to two different special tasks plus a -3 task. It then saves and picks three
    /// decoration rewards.
    /// </summary>
    IEnumerator IECC () {
		//重置所有商品价格
		GameController.instance.priceForNum.buyApple=60;
		GameController.instance.priceForNum.buyCoCo=60;
		GameController.instance.priceForNum.buyDragon=60;
		GameController.instance.priceForNum.buyMango=60;
		GameController.instance.priceForNum.buyPanax=60;
		GameController.instance.SavePriceForNumDic();
		//通过轮转筛选难易和九宫格的可能
		yield return null;
		// Random.Range with int bounds excludes the maximum, so easyNum is 1, 2 or 3. It chooses
		// which category receives the extra easy slot.
		int easyNum;
		easyNum=UnityEngine.Random.Range(1,4);
		// The pool of free slot indices. Each placement removes its index, so the seven placements
		// use seven different slots.
		List<int> nineList=new List<int>(){0,1,2,3,4,5,6};
		int indexNum;
		// While the guide panel is showing, the layout is fixed to an easy crop task with id 1 in
		// slot 0.
		if (UIController.instance.LeadPanel.gameObject.activeSelf) {
			indexNum=0;
			easyNum=1;
		}else{
			// Outside the guide, the easy slot is random. It is removed from the pool only in the
			// easyNum == 1 branch below, where it is actually used.
			indexNum=nineList[UnityEngine.Random.Range(0,nineList.Count)];
		}
		List<int> tempList=new List<int>();
		int listCount=GameController.instance.allGoodIDsInfo.allGoodIDsList.Count;
		CarnItemInfo tempCarnItemInfo;
		int randomNum;
		int id;
		// Crop goods are the owned ids below 12. The same list feeds both the easy and the hard
		// crop pick.
		for (id = 0; id < listCount; id++) {
			if (GameController.instance.allGoodIDsInfo.allGoodIDsList[id]<12) {
				tempList.Add(GameController.instance.allGoodIDsInfo.allGoodIDsList[id]);
			}
		}
		if (easyNum==1) {
			// The index is removed from the pool only when easyNum is 1, which is when the easy
			// crop slot is actually used.
			nineList.Remove(indexNum);
			//范围是0-11
			if (UIController.instance.LeadPanel.gameObject.activeSelf) {
				listCount=1;
			}else{
				// The picked id is used as the task id, as the name of its sprite prefabs, and as
				// the switch selector.
				listCount=tempList[UnityEngine.Random.Range(0,tempList.Count)];
			}
			switch (listCount) {
			// Easy crop tiers scale with getCropCardNum. For id 1 the factors are 8, 10 and 12, so
			// getCropCardNum = 5 gives 40, 50 and 60. Easy tiers score 10, 15 and 20.
			case 1:
				carnItems[indexNum].NeedNum1=GameController.instance.achievementInfo.getCropCardNum*8;
				carnItems[indexNum].NeedNum2=GameController.instance.achievementInfo.getCropCardNum*10;
				carnItems[indexNum].NeedNum3=GameController.instance.achievementInfo.getCropCardNum*12;
				carnItems[indexNum].Score1Num=10;
				carnItems[indexNum].Score2Num=15;
				carnItems[indexNum].Score3Num=20;
				// The third argument is false for the easy entries and true for the harder ones.
				// The second argument is the id that IERCD later reads back as needId.
				tempCarnItemInfo=new CarnItemInfo(indexNum,1,false,0,10,15,20,carnItems[indexNum].NeedNum1,carnItems[indexNum].NeedNum2,carnItems[indexNum].NeedNum3);
				carnivalDic.Add(indexNum,tempCarnItemInfo);
				break;
			case 2:
				carnItems[indexNum].NeedNum1=GameController.instance.achievementInfo.getCropCardNum*4;
				carnItems[indexNum].NeedNum2=GameController.instance.achievementInfo.getCropCardNum*5;
				carnItems[indexNum].NeedNum3=GameController.instance.achievementInfo.getCropCardNum*6;
				carnItems[indexNum].Score1Num=10;
				carnItems[indexNum].Score2Num=15;
				carnItems[indexNum].Score3Num=20;
				tempCarnItemInfo=new CarnItemInfo(indexNum,2,false,0,10,15,20,carnItems[indexNum].NeedNum1,carnItems[indexNum].NeedNum2,carnItems[indexNum].NeedNum3);
				carnivalDic.Add(indexNum,tempCarnItemInfo);
				break;
			case 3:
				carnItems[indexNum].NeedNum1=GameController.instance.achievementInfo.getCropCardNum;
				carnItems[indexNum].NeedNum2=GameController.instance.achievementInfo.getCropCardNum*2;
				carnItems[indexNum].NeedNum3=GameController.instance.achievementInfo.getCropCardNum*3;
				carnItems[indexNum].Score1Num=10;
				carnItems[indexNum].Score2Num=15;
				carnItems[indexNum].Score3Num=20;
				tempCarnItemInfo=new CarnItemInfo(indexNum,3,false,0,10,15,20,carnItems[indexNum].NeedNum1,carnItems[indexNum].NeedNum2,carnItems[indexNum].NeedNum3);
				carnivalDic.Add(indexNum,tempCarnItemInfo);
				break;
			// From id 4 onward, the tiers are scaled by a factor and rounded with Mathf.Round. For
			// id 4 with getCropCardNum = 5, round(5 × 0.8) = 4, round(10 × 0.8) = 8 and round(15 ×
			// 0.8) = 12.
			case 4:
				carnItems[indexNum].NeedNum1=(int)Mathf.Round(GameController.instance.achievementInfo.getCropCardNum*0.8f);
				carnItems[indexNum].NeedNum2=(int)Mathf.Round(GameController.instance.achievementInfo.getCropCardNum*2*0.8f);
				carnItems[indexNum].NeedNum3=(int)Mathf.Round(GameController.instance.achievementInfo.getCropCardNum*3*0.8f);
				carnItems[indexNum].Score1Num=10;
				carnItems[indexNum].Score2Num=15;
				carnItems[indexNum].Score3Num=20;
				tempCarnItemInfo=new CarnItemInfo(indexNum,4,false,0,10,15,20,carnItems[indexNum].NeedNum1,carnItems[indexNum].NeedNum2,carnItems[indexNum].NeedNum3);
				carnivalDic.Add(indexNum,tempCarnItemInfo);
				break;
			case 5:
				carnItems[indexNum].NeedNum1=(int)Mathf.Round(GameController.instance.achievementInfo.getCropCardNum*0.6f);
				carnItems[indexNum].NeedNum2=(int)Mathf.Round(GameController.instance.achievementInfo.getCropCardNum*2*0.6f);
				carnItems[indexNum].NeedNum3=(int)Mathf.Round(GameController.instance.achievementInfo.getCropCardNum*3*0.6f);
				carnItems[indexNum].Score1Num=10;
				carnItems[indexNum].Score2Num=15;
				carnItems[indexNum].Score3Num=20;
				tempCarnItemInfo=new CarnItemInfo(indexNum,5,false,0,10,15,20,carnItems[indexNum].NeedNum1,carnItems[indexNum].NeedNum2,carnItems[indexNum].NeedNum3);
				carnivalDic.Add(indexNum,tempCarnItemInfo);
				break;
			// For id 6, the middle and top factors are 3 and 4, where ids 4 and 5 use 2 and 3.
			// With getCropCardNum = 5 this gives 3, 9 and 12.
			case 6:
				carnItems[indexNum].NeedNum1=(int)Mathf.Round(GameController.instance.achievementInfo.getCropCardNum*0.6f);
				carnItems[indexNum].NeedNum2=(int)Mathf.Round(GameController.instance.achievementInfo.getCropCardNum*3*0.6f);
				carnItems[indexNum].NeedNum3=(int)Mathf.Round(GameController.instance.achievementInfo.getCropCardNum*4*0.6f);
				carnItems[indexNum].Score1Num=10;
				carnItems[indexNum].Score2Num=15;
				carnItems[indexNum].Score3Num=20;
				tempCarnItemInfo=new CarnItemInfo(indexNum,6,false,0,10,15,20,carnItems[indexNum].NeedNum1,carnItems[indexNum].NeedNum2,carnItems[indexNum].NeedNum3);
				carnivalDic.Add(indexNum,tempCarnItemInfo);
				break;
			case 7:
				carnItems[indexNum].NeedNum1=(int)Mathf.Round(GameController.instance.achievementInfo.getCropCardNum*0.5f);
				carnItems[indexNum].NeedNum2=(int)Mathf.Round(GameController.instance.achievementInfo.getCropCardNum*2*0.5f);
				carnItems[indexNum].NeedNum3=(int)Mathf.Round(GameController.instance.achievementInfo.getCropCardNum*3*0.5f);
				carnItems[indexNum].Score1Num=10;
				carnItems[indexNum].Score2Num=15;
				carnItems[indexNum].Score3Num=20;
				tempCarnItemInfo=new CarnItemInfo(indexNum,7,false,0,10,15,20,carnItems[indexNum].NeedNum1,carnItems[indexNum].NeedNum2,carnItems[indexNum].NeedNum3);
				carnivalDic.Add(indexNum,tempCarnItemInfo);
				break;
			case 8:
				carnItems[indexNum].NeedNum1=(int)Mathf.Round(GameController.instance.achievementInfo.getCropCardNum*0.5f);
				carnItems[indexNum].NeedNum2=(int)Mathf.Round(GameController.instance.achievementInfo.getCropCardNum*2*0.5f);
				carnItems[indexNum].NeedNum3=(int)Mathf.Round(GameController.instance.achievementInfo.getCropCardNum*3*0.5f);
				carnItems[indexNum].Score1Num=10;
				carnItems[indexNum].Score2Num=15;
				carnItems[indexNum].Score3Num=20;
				tempCarnItemInfo=new CarnItemInfo(indexNum,8,false,0,10,15,20,carnItems[indexNum].NeedNum1,carnItems[indexNum].NeedNum2,carnItems[indexNum].NeedNum3);
				carnivalDic.Add(indexNum,tempCarnItemInfo);
				break;
			case 9:
				carnItems[indexNum].NeedNum1=(int)Mathf.Round(GameController.instance.achievementInfo.getCropCardNum*0.3f);
				carnItems[indexNum].NeedNum2=(int)Mathf.Round(GameController.instance.achievementInfo.getCropCardNum*2*0.3f);
				carnItems[indexNum].NeedNum3=(int)Mathf.Round(GameController.instance.achievementInfo.getCropCardNum*3*0.3f);
				carnItems[indexNum].Score1Num=10;
				carnItems[indexNum].Score2Num=15;
				carnItems[indexNum].Score3Num=20;
				tempCarnItemInfo=new CarnItemInfo(indexNum,9,false,0,10,15,20,carnItems[indexNum].NeedNum1,carnItems[indexNum].NeedNum2,carnItems[indexNum].NeedNum3);
				carnivalDic.Add(indexNum,tempCarnItemInfo);
				break;
			case 10:
				carnItems[indexNum].NeedNum1=(int)Mathf.Round(GameController.instance.achievementInfo.getCropCardNum*0.3f);
				carnItems[indexNum].NeedNum2=(int)Mathf.Round(GameController.instance.achievementInfo.getCropCardNum*2*0.3f);
				carnItems[indexNum].NeedNum3=(int)Mathf.Round(GameController.instance.achievementInfo.getCropCardNum*3*0.3f);
				carnItems[indexNum].Score1Num=10;
				carnItems[indexNum].Score2Num=15;
				carnItems[indexNum].Score3Num=20;
				tempCarnItemInfo=new CarnItemInfo(indexNum,10,false,0,10,15,20,carnItems[indexNum].NeedNum1,carnItems[indexNum].NeedNum2,carnItems[indexNum].NeedNum3);
				carnivalDic.Add(indexNum,tempCarnItemInfo);
				break;
			case 11:
				carnItems[indexNum].NeedNum1=(int)Mathf.Round(GameController.instance.achievementInfo.getCropCardNum*0.3f);
				carnItems[indexNum].NeedNum2=(int)Mathf.Round(GameController.instance.achievementInfo.getCropCardNum*2*0.3f);
				carnItems[indexNum].NeedNum3=(int)Mathf.Round(GameController.instance.achievementInfo.getCropCardNum*3*0.3f);
				carnItems[indexNum].Score1Num=10;
				carnItems[indexNum].Score2Num=15;
				carnItems[indexNum].Score3Num=20;
				tempCarnItemInfo=new CarnItemInfo(indexNum,11,false,0,10,15,20,carnItems[indexNum].NeedNum1,carnItems[indexNum].NeedNum2,carnItems[indexNum].NeedNum3);
				carnivalDic.Add(indexNum,tempCarnItemInfo);
				break;
			default:
				break;
			}
			// Resets the slot's progress and binds it to its dictionary key through taskNum, the
			// same way as every other placement.
			carnItems[indexNum].NowNum=0;
			carnItems[indexNum].CarnMask.fillAmount=0;
			carnItems[indexNum].TargetImage.sprite=Resources.Load<GameObject>("SpritePre/CarnCard/"+listCount).GetComponent<SpriteRenderer>().sprite;
			carnItems[indexNum].CarnMask.sprite=Resources.Load<GameObject>("SpritePre/CarnBg/"+listCount).GetComponent<SpriteRenderer>().sprite;
			carnItems[indexNum].taskId=listCount;
			carnItems[indexNum].taskNum=indexNum;
		}
		// The hard crop slot is placed every time, whatever easyNum is.
		indexNum=nineList[UnityEngine.Random.Range(0,nineList.Count)];
		nineList.Remove(indexNum);
		listCount=tempList[UnityEngine.Random.Range(0,tempList.Count)];
		switch (listCount) {
		// Hard crop tiers use larger factors and score 20, 25 and 30. For id 1 with getCropCardNum
		// = 5 the tiers are 60, 70 and 80.
		case 1:
			carnItems[indexNum].NeedNum1=GameController.instance.achievementInfo.getCropCardNum*12;
			carnItems[indexNum].NeedNum2=GameController.instance.achievementInfo.getCropCardNum*14;
			carnItems[indexNum].NeedNum3=GameController.instance.achievementInfo.getCropCardNum*16;
			carnItems[indexNum].Score1Num=20;
			carnItems[indexNum].Score2Num=25;
			carnItems[indexNum].Score3Num=30;
			tempCarnItemInfo=new CarnItemInfo(indexNum,1,true,0,20,25,30,carnItems[indexNum].NeedNum1,carnItems[indexNum].NeedNum2,carnItems[indexNum].NeedNum3);
			carnivalDic.Add(indexNum,tempCarnItemInfo);
			break;
		case 2:
			carnItems[indexNum].NeedNum1=GameController.instance.achievementInfo.getCropCardNum*6;
			carnItems[indexNum].NeedNum2=GameController.instance.achievementInfo.getCropCardNum*7;
			carnItems[indexNum].NeedNum3=GameController.instance.achievementInfo.getCropCardNum*8;
			carnItems[indexNum].Score1Num=20;
			carnItems[indexNum].Score2Num=25;
			carnItems[indexNum].Score3Num=30;
			tempCarnItemInfo=new CarnItemInfo(indexNum,2,true,0,20,25,30,carnItems[indexNum].NeedNum1,carnItems[indexNum].NeedNum2,carnItems[indexNum].NeedNum3);
			carnivalDic.Add(indexNum,tempCarnItemInfo);
			break;
		case 3:
			carnItems[indexNum].NeedNum1=GameController.instance.achievementInfo.getCropCardNum*3;
			carnItems[indexNum].NeedNum2=GameController.instance.achievementInfo.getCropCardNum*4;
			carnItems[indexNum].NeedNum3=GameController.instance.achievementInfo.getCropCardNum*5;
			carnItems[indexNum].Score1Num=20;
			carnItems[indexNum].Score2Num=25;
			carnItems[indexNum].Score3Num=30;
			tempCarnItemInfo=new CarnItemInfo(indexNum,3,true,0,20,25,30,carnItems[indexNum].NeedNum1,carnItems[indexNum].NeedNum2,carnItems[indexNum].NeedNum3);
			carnivalDic.Add(indexNum,tempCarnItemInfo);
			break;
		case 4:
			carnItems[indexNum].NeedNum1=(int)Mathf.Round(GameController.instance.achievementInfo.getCropCardNum*3*0.8f);
			carnItems[indexNum].NeedNum2=(int)Mathf.Round(GameController.instance.achievementInfo.getCropCardNum*4*0.8f);
			carnItems[indexNum].NeedNum3=(int)Mathf.Round(GameController.instance.achievementInfo.getCropCardNum*5*0.8f);
			carnItems[indexNum].Score1Num=20;
			carnItems[indexNum].Score2Num=25;
			carnItems[indexNum].Score3Num=30;
			tempCarnItemInfo=new CarnItemInfo(indexNum,4,true,0,20,25,30,carnItems[indexNum].NeedNum1,carnItems[indexNum].NeedNum2,carnItems[indexNum].NeedNum3);
			carnivalDic.Add(indexNum,tempCarnItemInfo);
			break;
		case 5:
			carnItems[indexNum].NeedNum1=(int)Mathf.Round(GameController.instance.achievementInfo.getCropCardNum*3*0.6f);
			carnItems[indexNum].NeedNum2=(int)Mathf.Round(GameController.instance.achievementInfo.getCropCardNum*4*0.6f);
			carnItems[indexNum].NeedNum3=(int)Mathf.Round(GameController.instance.achievementInfo.getCropCardNum*5*0.6f);
			carnItems[indexNum].Score1Num=20;
			carnItems[indexNum].Score2Num=25;
			carnItems[indexNum].Score3Num=30;
			tempCarnItemInfo=new CarnItemInfo(indexNum,5,true,0,20,25,30,carnItems[indexNum].NeedNum1,carnItems[indexNum].NeedNum2,carnItems[indexNum].NeedNum3);
			carnivalDic.Add(indexNum,tempCarnItemInfo);
			break;
		case 6:
			carnItems[indexNum].NeedNum1=(int)Mathf.Round(GameController.instance.achievementInfo.getCropCardNum*3*0.6f);
			carnItems[indexNum].NeedNum2=(int)Mathf.Round(GameController.instance.achievementInfo.getCropCardNum*4*0.6f);
			carnItems[indexNum].NeedNum3=(int)Mathf.Round(GameController.instance.achievementInfo.getCropCardNum*5*0.6f);
			carnItems[indexNum].Score1Num=20;
			carnItems[indexNum].Score2Num=25;
			carnItems[indexNum].Score3Num=30;
			tempCarnItemInfo=new CarnItemInfo(indexNum,6,true,0,20,25,30,carnItems[indexNum].NeedNum1,carnItems[indexNum].NeedNum2,carnItems[indexNum].NeedNum3);
			carnivalDic.Add(indexNum,tempCarnItemInfo);
			break;
		case 7:
			carnItems[indexNum].NeedNum1=(int)Mathf.Round(GameController.instance.achievementInfo.getCropCardNum*3*0.5f);
			carnItems[indexNum].NeedNum2=(int)Mathf.Round(GameController.instance.achievementInfo.getCropCardNum*4*0.5f);
			carnItems[indexNum].NeedNum3=(int)Mathf.Round(GameController.instance.achievementInfo.getCropCardNum*5*0.5f);
			carnItems[indexNum].Score1Num=20;
			carnItems[indexNum].Score2Num=25;
			carnItems[indexNum].Score3Num=30;
			tempCarnItemInfo=new CarnItemInfo(indexNum,7,true,0,20,25,30,carnItems[indexNum].NeedNum1,carnItems[indexNum].NeedNum2,carnItems[indexNum].NeedNum3);
			carnivalDic.Add(indexNum,tempCarnItemInfo);
			break;
		case 8:
			carnItems[indexNum].NeedNum1=(int)Mathf.Round(GameController.instance.achievementInfo.getCropCardNum*3*0.5f);
			carnItems[indexNum].NeedNum2=(int)Mathf.Round(GameController.instance.achievementInfo.getCropCardNum*4*0.5f);
			carnItems[indexNum].NeedNum3=(int)Mathf.Round(GameController.instance.achievementInfo.getCropCardNum*5*0.5f);
			carnItems[indexNum].Score1Num=20;
			carnItems[indexNum].Score2Num=25;
			carnItems[indexNum].Score3Num=30;
			tempCarnItemInfo=new CarnItemInfo(indexNum,8,true,0,20,25,30,carnItems[indexNum].NeedNum1,carnItems[indexNum].NeedNum2,carnItems[indexNum].NeedNum3);
			carnivalDic.Add(indexNum,tempCarnItemInfo);
			break;
		case 9:
			carnItems[indexNum].NeedNum1=(int)Mathf.Round(GameController.instance.achievementInfo.getCropCardNum*3*0.3f);
			carnItems[indexNum].NeedNum2=(int)Mathf.Round(GameController.instance.achievementInfo.getCropCardNum*4*0.3f);
			carnItems[indexNum].NeedNum3=(int)Mathf.Round(GameController.instance.achievementInfo.getCropCardNum*5*0.3f);
			carnItems[indexNum].Score1Num=20;
			carnItems[indexNum].Score2Num=25;
			carnItems[indexNum].Score3Num=30;
			tempCarnItemInfo=new CarnItemInfo(indexNum,9,true,0,20,25,30,carnItems[indexNum].NeedNum1,carnItems[indexNum].NeedNum2,carnItems[indexNum].NeedNum3);
			carnivalDic.Add(indexNum,tempCarnItemInfo);
			break;
		case 10:
			carnItems[indexNum].NeedNum1=(int)Mathf.Round(GameController.instance.achievementInfo.getCropCardNum*3*0.3f);
			carnItems[indexNum].NeedNum2=(int)Mathf.Round(GameController.instance.achievementInfo.getCropCardNum*4*0.3f);
			carnItems[indexNum].NeedNum3=(int)Mathf.Round(GameController.instance.achievementInfo.getCropCardNum*5*0.3f);
			carnItems[indexNum].Score1Num=20;
			carnItems[indexNum].Score2Num=25;
			carnItems[indexNum].Score3Num=30;
			tempCarnItemInfo=new CarnItemInfo(indexNum,10,true,0,20,25,30,carnItems[indexNum].NeedNum1,carnItems[indexNum].NeedNum2,carnItems[indexNum].NeedNum3);
			carnivalDic.Add(indexNum,tempCarnItemInfo);
			break;
		case 11:
			carnItems[indexNum].NeedNum1=(int)Mathf.Round(GameController.instance.achievementInfo.getCropCardNum*3*0.3f);
			carnItems[indexNum].NeedNum2=(int)Mathf.Round(GameController.instance.achievementInfo.getCropCardNum*4*0.3f);
			carnItems[indexNum].NeedNum3=(int)Mathf.Round(GameController.instance.achievementInfo.getCropCardNum*5*0.3f);
			carnItems[indexNum].Score1Num=20;
			carnItems[indexNum].Score2Num=25;
			carnItems[indexNum].Score3Num=30;
			tempCarnItemInfo=new CarnItemInfo(indexNum,11,true,0,20,25,30,carnItems[indexNum].NeedNum1,carnItems[indexNum].NeedNum2,carnItems[indexNum].NeedNum3);
			carnivalDic.Add(indexNum,tempCarnItemInfo);
			break;
		default:
			break;
		}
		carnItems[indexNum].NowNum=0;
		carnItems[indexNum].CarnMask.fillAmount=0;
		carnItems[indexNum].TargetImage.sprite=Resources.Load<GameObject>("SpritePre/CarnCard/"+listCount).GetComponent<SpriteRenderer>().sprite;
		carnItems[indexNum].CarnMask.sprite=Resources.Load<GameObject>("SpritePre/CarnBg/"+listCount).GetComponent<SpriteRenderer>().sprite;
		carnItems[indexNum].taskId=listCount;
		carnItems[indexNum].taskNum=indexNum;
		// Waiting one frame between categories spreads the sprite loads over several frames.
		yield return null;
		#endregion
		#region//加工和动物
        // Processed goods are the owned ids 12 to 16.
        tempList.Clear();
        listCount=GameController.instance.allGoodIDsInfo.allGoodIDsList.Count;
        for (int i = 0; i < listCount; i++) {
            if (GameController.instance.allGoodIDsInfo.allGoodIDsList[i]>11&&GameController.instance.allGoodIDsInfo.allGoodIDsList[i]<17) {
                tempList.Add(GameController.instance.allGoodIDsInfo.allGoodIDsList[i]);
            }
        }
        if (easyNum==2) {
			indexNum=nineList[UnityEngine.Random.Range(0,nineList.Count)];
			nineList.Remove(indexNum);
			listCount=tempList[UnityEngine.Random.Range(0,tempList.Count)];
			switch (listCount) {
			// Processed goods have fixed tiers: 160, 200 and 240 for the easy slot, and 220, 260
			// and 300 for the hard slot.
			case 12:
				carnItems[indexNum].NeedNum1=160;
				carnItems[indexNum].NeedNum2=200;
				carnItems[indexNum].NeedNum3=240;
				carnItems[indexNum].Score1Num=10;
				carnItems[indexNum].Score2Num=15;
				carnItems[indexNum].Score3Num=20;
				tempCarnItemInfo=new CarnItemInfo(indexNum,12,false,0,10,15,20,carnItems[indexNum].NeedNum1,carnItems[indexNum].NeedNum2,carnItems[indexNum].NeedNum3);
				carnivalDic.Add(indexNum,tempCarnItemInfo);
				break;
			case 13:
				carnItems[indexNum].NeedNum1=160;
				carnItems[indexNum].NeedNum2=200;
				carnItems[indexNum].NeedNum3=240;
				carnItems[indexNum].Score1Num=10;
				carnItems[indexNum].Score2Num=15;
				carnItems[indexNum].Score3Num=20;
				tempCarnItemInfo=new CarnItemInfo(indexNum,13,false,0,10,15,20,carnItems[indexNum].NeedNum1,carnItems[indexNum].NeedNum2,carnItems[indexNum].NeedNum3);
				carnivalDic.Add(indexNum,tempCarnItemInfo);
				break;
			case 14:
				carnItems[indexNum].NeedNum1=160;
				carnItems[indexNum].NeedNum2=200;
				carnItems[indexNum].NeedNum3=240;
				carnItems[indexNum].Score1Num=10;
				carnItems[indexNum].Score2Num=15;
				carnItems[indexNum].Score3Num=20;
				tempCarnItemInfo=new CarnItemInfo(indexNum,14,false,0,10,15,20,carnItems[indexNum].NeedNum1,carnItems[indexNum].NeedNum2,carnItems[indexNum].NeedNum3);
				carnivalDic.Add(indexNum,tempCarnItemInfo);
				break;
			case 15:
				carnItems[indexNum].NeedNum1=160;
				carnItems[indexNum].NeedNum2=200;
				carnItems[indexNum].NeedNum3=240;
				carnItems[indexNum].Score1Num=10;
				carnItems[indexNum].Score2Num=15;
				carnItems[indexNum].Score3Num=20;
				tempCarnItemInfo=new CarnItemInfo(indexNum,15,false,0,10,15,20,carnItems[indexNum].NeedNum1,carnItems[indexNum].NeedNum2,carnItems[indexNum].NeedNum3);
				carnivalDic.Add(indexNum,tempCarnItemInfo);
				break;
			case 16:
				carnItems[indexNum].NeedNum1=160;
				carnItems[indexNum].NeedNum2=200;
				carnItems[indexNum].NeedNum3=240;
				carnItems[indexNum].Score1Num=10;
				carnItems[indexNum].Score2Num=15;
				carnItems[indexNum].Score3Num=20;
				tempCarnItemInfo=new CarnItemInfo(indexNum,16,false,0,10,15,20,carnItems[indexNum].NeedNum1,carnItems[indexNum].NeedNum2,carnItems[indexNum].NeedNum3);
				carnivalDic.Add(indexNum,tempCarnItemInfo);
				break;
			default:
				break;
			}
			carnItems[indexNum].NowNum=0;
			carnItems[indexNum].CarnMask.fillAmount=0;
			carnItems[indexNum].TargetImage.sprite=Resources.Load<GameObject>("SpritePre/CarnCard/"+listCount).GetComponent<SpriteRenderer>().sprite;
			carnItems[indexNum].CarnMask.sprite=Resources.Load<GameObject>("SpritePre/CarnBg/"+listCount).GetComponent<SpriteRenderer>().sprite;
			carnItems[indexNum].taskId=listCount;
			carnItems[indexNum].taskNum=indexNum;
		}
		// The hard processed slot is placed every time.
		indexNum=nineList[UnityEngine.Random.Range(0,nineList.Count)];
		nineList.Remove(indexNum);
		listCount=tempList[UnityEngine.Random.Range(0,tempList.Count)];
		switch (listCount) {
		case 12:
			carnItems[indexNum].NeedNum1=220;
			carnItems[indexNum].NeedNum2=260;
			carnItems[indexNum].NeedNum3=300;
			carnItems[indexNum].Score1Num=20;
			carnItems[indexNum].Score2Num=25;
			carnItems[indexNum].Score3Num=30;
			tempCarnItemInfo=new CarnItemInfo(indexNum,12,true,0,20,25,30,carnItems[indexNum].NeedNum1,carnItems[indexNum].NeedNum2,carnItems[indexNum].NeedNum3);
			carnivalDic.Add(indexNum,tempCarnItemInfo);
			break;
		case 13:
			carnItems[indexNum].NeedNum1=220;
			carnItems[indexNum].NeedNum2=260;
			carnItems[indexNum].NeedNum3=300;
			carnItems[indexNum].Score1Num=20;
			carnItems[indexNum].Score2Num=25;
			carnItems[indexNum].Score3Num=30;
			tempCarnItemInfo=new CarnItemInfo(indexNum,13,true,0,20,25,30,carnItems[indexNum].NeedNum1,carnItems[indexNum].NeedNum2,carnItems[indexNum].NeedNum3);
			carnivalDic.Add(indexNum,tempCarnItemInfo);
			break;
		case 14:
			carnItems[indexNum].NeedNum1=220;
			carnItems[indexNum].NeedNum2=260;
			carnItems[indexNum].NeedNum3=300;
			carnItems[indexNum].Score1Num=20;
			carnItems[indexNum].Score2Num=25;
			carnItems[indexNum].Score3Num=30;
			tempCarnItemInfo=new CarnItemInfo(indexNum,14,true,0,20,25,30,carnItems[indexNum].NeedNum1,carnItems[indexNum].NeedNum2,carnItems[indexNum].NeedNum3);
			carnivalDic.Add(indexNum,tempCarnItemInfo);
			break;
		case 15:
			carnItems[indexNum].NeedNum1=220;
			carnItems[indexNum].NeedNum2=260;
			carnItems[indexNum].NeedNum3=300;
			carnItems[indexNum].Score1Num=20;
			carnItems[indexNum].Score2Num=25;
			carnItems[indexNum].Score3Num=30;
			tempCarnItemInfo=new CarnItemInfo(indexNum,15,true,0,20,25,30,carnItems[indexNum].NeedNum1,carnItems[indexNum].NeedNum2,carnItems[indexNum].NeedNum3);
			carnivalDic.Add(indexNum,tempCarnItemInfo);
			break;
		case 16:
			carnItems[indexNum].NeedNum1=220;
			carnItems[indexNum].NeedNum2=260;
			carnItems[indexNum].NeedNum3=300;
			carnItems[indexNum].Score1Num=20;
			carnItems[indexNum].Score2Num=25;
			carnItems[indexNum].Score3Num=30;
			tempCarnItemInfo=new CarnItemInfo(indexNum,16,true,0,20,25,30,carnItems[indexNum].NeedNum1,carnItems[indexNum].NeedNum2,carnItems[indexNum].NeedNum3);
			carnivalDic.Add(indexNum,tempCarnItemInfo);
			break;
		default:
			break;
		}
		carnItems[indexNum].NowNum=0;
		carnItems[indexNum].CarnMask.fillAmount=0;
		carnItems[indexNum].TargetImage.sprite=Resources.Load<GameObject>("SpritePre/CarnCard/"+listCount).GetComponent<SpriteRenderer>().sprite;
		carnItems[indexNum].CarnMask.sprite=Resources.Load<GameObject>("SpritePre/CarnBg/"+listCount).GetComponent<SpriteRenderer>().sprite;
		carnItems[indexNum].taskId=listCount;
		carnItems[indexNum].taskNum=indexNum;
		yield return null;
		#endregion
		#region//动物
        // Animal goods are the owned ids 18 to 23. Id 17 is not in either range.
        tempList.Clear();
        listCount=GameController.instance.allGoodIDsInfo.allGoodIDsList.Count;
        for (int i = 0; i < listCount; i++) {
            if (GameController.instance.allGoodIDsInfo.allGoodIDsList[i]>17&&GameController.instance.allGoodIDsInfo.allGoodIDsList[i]<24) {
                tempList.Add(GameController.instance.allGoodIDsInfo.allGoodIDsList[i]);
            }
        }
        if (easyNum==3) {
			indexNum=nineList[UnityEngine.Random.Range(0,nineList.Count)];
			nineList.Remove(indexNum);
			// This value is replaced on the next line by the random pick from the animal list.
			listCount=GameController.instance.allGoodIDsInfo.allGoodIDsList.Count;
			//18-23是动物
			listCount=tempList[UnityEngine.Random.Range(0,tempList.Count)];
			switch (listCount) {
			case 18:
				// Animal tiers scale with how many of that animal were bought. For example, with 3
				// chickens the easy tiers are 18, 21 and 24. With none bought, the base
				// multipliers are used directly (6, 7 and 8).
				if (GameController.instance.onlyNumId.buyChickenNum>0) {
					carnItems[indexNum].NeedNum1=6*GameController.instance.onlyNumId.buyChickenNum;
					carnItems[indexNum].NeedNum2=7*GameController.instance.onlyNumId.buyChickenNum;
					carnItems[indexNum].NeedNum3=8*GameController.instance.onlyNumId.buyChickenNum;
				}else{
					carnItems[indexNum].NeedNum1=6;
					carnItems[indexNum].NeedNum2=7;
					carnItems[indexNum].NeedNum3=8;
				}
				carnItems[indexNum].Score1Num=10;
				carnItems[indexNum].Score2Num=15;
				carnItems[indexNum].Score3Num=20;
				tempCarnItemInfo=new CarnItemInfo(indexNum,18,false,0,10,15,20,carnItems[indexNum].NeedNum1,carnItems[indexNum].NeedNum2,carnItems[indexNum].NeedNum3);
				carnivalDic.Add(indexNum,tempCarnItemInfo);
				break;
			case 19:
				if (GameController.instance.onlyNumId.buyCowNum>0) {
					carnItems[indexNum].NeedNum1=2*GameController.instance.onlyNumId.buyCowNum;
					carnItems[indexNum].NeedNum2=3*GameController.instance.onlyNumId.buyCowNum;
					carnItems[indexNum].NeedNum3=4*GameController.instance.onlyNumId.buyCowNum;
				}else{
					carnItems[indexNum].NeedNum1=2;
					carnItems[indexNum].NeedNum2=3;
					carnItems[indexNum].NeedNum3=4;
				}
				carnItems[indexNum].Score1Num=10;
				carnItems[indexNum].Score2Num=15;
				carnItems[indexNum].Score3Num=20;
				tempCarnItemInfo=new CarnItemInfo(indexNum,19,false,0,10,15,20,carnItems[indexNum].NeedNum1,carnItems[indexNum].NeedNum2,carnItems[indexNum].NeedNum3);
				carnivalDic.Add(indexNum,tempCarnItemInfo);
				break;
			case 20:
				if (GameController.instance.onlyNumId.buyBeeHouseNum>0) {
					carnItems[indexNum].NeedNum1=GameController.instance.onlyNumId.buyBeeHouseNum;
					carnItems[indexNum].NeedNum2=2*GameController.instance.onlyNumId.buyBeeHouseNum;
					carnItems[indexNum].NeedNum3=3*GameController.instance.onlyNumId.buyBeeHouseNum;
				}else{
					carnItems[indexNum].NeedNum1=1;
					carnItems[indexNum].NeedNum2=2;
					carnItems[indexNum].NeedNum3=3;
				}
				carnItems[indexNum].Score1Num=10;
				carnItems[indexNum].Score2Num=15;
				carnItems[indexNum].Score3Num=20;
				tempCarnItemInfo=new CarnItemInfo(indexNum,20,false,0,10,15,20,carnItems[indexNum].NeedNum1,carnItems[indexNum].NeedNum2,carnItems[indexNum].NeedNum3);
				carnivalDic.Add(indexNum,tempCarnItemInfo);
				break;
			case 21:
				if (GameController.instance.onlyNumId.buyPigNum>0) {
					carnItems[indexNum].NeedNum1=2*GameController.instance.onlyNumId.buyPigNum;
					carnItems[indexNum].NeedNum2=3*GameController.instance.onlyNumId.buyPigNum;
					carnItems[indexNum].NeedNum3=4*GameController.instance.onlyNumId.buyPigNum;
				}else{
					carnItems[indexNum].NeedNum1=2;
					carnItems[indexNum].NeedNum2=3;
					carnItems[indexNum].NeedNum3=4;
				}
				carnItems[indexNum].Score1Num=10;
				carnItems[indexNum].Score2Num=15;
				carnItems[indexNum].Score3Num=20;
				tempCarnItemInfo=new CarnItemInfo(indexNum,21,false,0,10,15,20,carnItems[indexNum].NeedNum1,carnItems[indexNum].NeedNum2,carnItems[indexNum].NeedNum3);
				carnivalDic.Add(indexNum,tempCarnItemInfo);
				break;
			case 22:
				if (GameController.instance.onlyNumId.buySheepNum>0) {
					carnItems[indexNum].NeedNum1=GameController.instance.onlyNumId.buySheepNum;
					carnItems[indexNum].NeedNum2=2*GameController.instance.onlyNumId.buySheepNum;
					carnItems[indexNum].NeedNum3=3*GameController.instance.onlyNumId.buySheepNum;
				}else{
					carnItems[indexNum].NeedNum1=1;
					carnItems[indexNum].NeedNum2=2;
					carnItems[indexNum].NeedNum3=3;
				}
				carnItems[indexNum].Score1Num=10;
				carnItems[indexNum].Score2Num=15;
				carnItems[indexNum].Score3Num=20;
				tempCarnItemInfo=new CarnItemInfo(indexNum,22,false,0,10,15,20,carnItems[indexNum].NeedNum1,carnItems[indexNum].NeedNum2,carnItems[indexNum].NeedNum3);
				carnivalDic.Add(indexNum,tempCarnItemInfo);
				break;
			case 23:
				if (GameController.instance.onlyNumId.buyAlpacaNum>0) {
					carnItems[indexNum].NeedNum1=GameController.instance.onlyNumId.buyAlpacaNum;
					carnItems[indexNum].NeedNum2=2*GameController.instance.onlyNumId.buyAlpacaNum;
					carnItems[indexNum].NeedNum3=3*GameController.instance.onlyNumId.buyAlpacaNum;
				}else{
					carnItems[indexNum].NeedNum1=1;
					carnItems[indexNum].NeedNum2=2;
					carnItems[indexNum].NeedNum3=3;
				}
				carnItems[indexNum].Score1Num=10;
				carnItems[indexNum].Score2Num=15;
				carnItems[indexNum].Score3Num=20;
				tempCarnItemInfo=new CarnItemInfo(indexNum,23,false,0,10,15,20,carnItems[indexNum].NeedNum1,carnItems[indexNum].NeedNum2,carnItems[indexNum].NeedNum3);
				carnivalDic.Add(indexNum,tempCarnItemInfo);
				break;
			default:
				break;
			}
			carnItems[indexNum].NowNum=0;
			carnItems[indexNum].CarnMask.fillAmount=0;
			carnItems[indexNum].TargetImage.sprite=Resources.Load<GameObject>("SpritePre/CarnCard/"+listCount).GetComponent<SpriteRenderer>().sprite;
			carnItems[indexNum].CarnMask.sprite=Resources.Load<GameObject>("SpritePre/CarnBg/"+listCount).GetComponent<SpriteRenderer>().sprite;
			carnItems[indexNum].taskId=listCount;
			carnItems[indexNum].taskNum=indexNum;
		}
		// The hard animal slot is placed every time.
		indexNum=nineList[UnityEngine.Random.Range(0,nineList.Count)];
		nineList.Remove(indexNum);
		listCount=tempList[UnityEngine.Random.Range(0,tempList.Count)];
		switch (listCount) {
		// Hard animal tiers use larger multipliers. For example, with 2 cows the tiers are 8, 10
		// and 12.
		case 18:
			if (GameController.instance.onlyNumId.buyChickenNum>0) {
				carnItems[indexNum].NeedNum1=8*GameController.instance.onlyNumId.buyChickenNum;
				carnItems[indexNum].NeedNum2=9*GameController.instance.onlyNumId.buyChickenNum;
				carnItems[indexNum].NeedNum3=10*GameController.instance.onlyNumId.buyChickenNum;
			}else{
				carnItems[indexNum].NeedNum1=8;
				carnItems[indexNum].NeedNum2=9;
				carnItems[indexNum].NeedNum3=10;
			}
			carnItems[indexNum].Score1Num=20;
			carnItems[indexNum].Score2Num=25;
			carnItems[indexNum].Score3Num=30;
			tempCarnItemInfo=new CarnItemInfo(indexNum,18,true,0,20,25,30,carnItems[indexNum].NeedNum1,carnItems[indexNum].NeedNum2,carnItems[indexNum].NeedNum3);
			carnivalDic.Add(indexNum,tempCarnItemInfo);
			break;
		case 19:
			if (GameController.instance.onlyNumId.buyCowNum>0) {
				carnItems[indexNum].NeedNum1=4*GameController.instance.onlyNumId.buyCowNum;
				carnItems[indexNum].NeedNum2=5*GameController.instance.onlyNumId.buyCowNum;
				carnItems[indexNum].NeedNum3=6*GameController.instance.onlyNumId.buyCowNum;
			}else{
				carnItems[indexNum].NeedNum1=4;
				carnItems[indexNum].NeedNum2=5;
				carnItems[indexNum].NeedNum3=6;
			}
			carnItems[indexNum].Score1Num=20;
			carnItems[indexNum].Score2Num=25;
			carnItems[indexNum].Score3Num=30;
			tempCarnItemInfo=new CarnItemInfo(indexNum,19,true,0,20,25,30,carnItems[indexNum].NeedNum1,carnItems[indexNum].NeedNum2,carnItems[indexNum].NeedNum3);
			carnivalDic.Add(indexNum,tempCarnItemInfo);
			break;
		case 20:
			if (GameController.instance.onlyNumId.buyBeeHouseNum>0) {
				carnItems[indexNum].NeedNum1=3*GameController.instance.onlyNumId.buyBeeHouseNum;
				carnItems[indexNum].NeedNum2=4*GameController.instance.onlyNumId.buyBeeHouseNum;
				carnItems[indexNum].NeedNum3=5*GameController.instance.onlyNumId.buyBeeHouseNum;
			}else{
				carnItems[indexNum].NeedNum1=3;
				carnItems[indexNum].NeedNum2=4;
				carnItems[indexNum].NeedNum3=5;
			}
			carnItems[indexNum].Score1Num=20;
			carnItems[indexNum].Score2Num=25;
			carnItems[indexNum].Score3Num=30;
			tempCarnItemInfo=new CarnItemInfo(indexNum,20,true,0,20,25,30,carnItems[indexNum].NeedNum1,carnItems[indexNum].NeedNum2,carnItems[indexNum].NeedNum3);
			carnivalDic.Add(indexNum,tempCarnItemInfo);
			break;
		case 21:
			if (GameController.instance.onlyNumId.buyPigNum>0) {
				carnItems[indexNum].NeedNum1=4*GameController.instance.onlyNumId.buyPigNum;
				carnItems[indexNum].NeedNum2=5*GameController.instance.onlyNumId.buyPigNum;
				carnItems[indexNum].NeedNum3=6*GameController.instance.onlyNumId.buyPigNum;
			}else{
				carnItems[indexNum].NeedNum1=4;
				carnItems[indexNum].NeedNum2=5;
				carnItems[indexNum].NeedNum3=6;
			}
			carnItems[indexNum].Score1Num=20;
			carnItems[indexNum].Score2Num=25;
			carnItems[indexNum].Score3Num=30;
			tempCarnItemInfo=new CarnItemInfo(indexNum,21,true,0,20,25,30,carnItems[indexNum].NeedNum1,carnItems[indexNum].NeedNum2,carnItems[indexNum].NeedNum3);
			carnivalDic.Add(indexNum,tempCarnItemInfo);
			break;
		case 22:
			if (GameController.instance.onlyNumId.buySheepNum>0) {
				carnItems[indexNum].NeedNum1=3*GameController.instance.onlyNumId.buySheepNum;
				carnItems[indexNum].NeedNum2=4*GameController.instance.onlyNumId.buySheepNum;
				carnItems[indexNum].NeedNum3=5*GameController.instance.onlyNumId.buySheepNum;
			}else{
				carnItems[indexNum].NeedNum1=3;
				carnItems[indexNum].NeedNum2=4;
				carnItems[indexNum].NeedNum3=5;
			}
			carnItems[indexNum].Score1Num=20;
			carnItems[indexNum].Score2Num=25;
			carnItems[indexNum].Score3Num=30;
			tempCarnItemInfo=new CarnItemInfo(indexNum,22,true,0,20,25,30,carnItems[indexNum].NeedNum1,carnItems[indexNum].NeedNum2,carnItems[indexNum].NeedNum3);
			carnivalDic.Add(indexNum,tempCarnItemInfo);
			break;
		case 23:
			if (GameController.instance.onlyNumId.buyAlpacaNum>0) {
				carnItems[indexNum].NeedNum1=3*GameController.instance.onlyNumId.buyAlpacaNum;
				carnItems[indexNum].NeedNum2=4*GameController.instance.onlyNumId.buyAlpacaNum;
				carnItems[indexNum].NeedNum3=5*GameController.instance.onlyNumId.buyAlpacaNum;
			}else{
				carnItems[indexNum].NeedNum1=3;
				carnItems[indexNum].NeedNum2=4;
				carnItems[indexNum].NeedNum3=5;
			}
			carnItems[indexNum].Score1Num=20;
			carnItems[indexNum].Score2Num=25;
			carnItems[indexNum].Score3Num=30;
			tempCarnItemInfo=new CarnItemInfo(indexNum,23,true,0,20,25,30,carnItems[indexNum].NeedNum1,carnItems[indexNum].NeedNum2,carnItems[indexNum].NeedNum3);
			carnivalDic.Add(indexNum,tempCarnItemInfo);
			break;
		default:
			break;
		}
		carnItems[indexNum].NowNum=0;
		carnItems[indexNum].CarnMask.fillAmount=0;
		carnItems[indexNum].TargetImage.sprite=Resources.Load<GameObject>("SpritePre/CarnCard/"+listCount).GetComponent<SpriteRenderer>().sprite;
		carnItems[indexNum].CarnMask.sprite=Resources.Load<GameObject>("SpritePre/CarnBg/"+listCount).GetComponent<SpriteRenderer>().sprite;
		carnItems[indexNum].taskId=listCount;
		carnItems[indexNum].taskNum=indexNum;
		yield return null;
		#endregion
		#region//精灵和订单
		// At this point four slots are used and three remain, so the special tasks get the last
		// three indices.
		indexNum=nineList[UnityEngine.Random.Range(0,nineList.Count)];
		nineList.Remove(indexNum);
		// The special-task indices are cleared here and set again only for the kinds placed below.
		jingLingIndex=-1;
		dingDanIndex=-1;
		zaWuIndex=-1;
//		障碍物或者精灵点订单
		List<int> tempIntList=new List<int>(){1,2,3};
		randomNum=tempIntList[UnityEngine.Random.Range(0,tempIntList.Count)];
		// Removing the first pick makes the second special task a different kind from the first.
		tempIntList.Remove(randomNum);
		// Kind 1 is an obstacle task with id 24, 25 or 26, kind 2 is the -1 task, and kind 3 is
		// the -2 task. The first pick uses the lower tiers and scores 10, 15 and 20.
		if (randomNum==1) {
			//障碍物
			id=UnityEngine.Random.Range(24,27);
			// Random.Range(24, 27) yields 24, 25 or 26, and each id has its own tiers.
			switch (id) {
			case 24:
				carnItems[indexNum].NeedNum1=20;
				carnItems[indexNum].NeedNum2=25;
				carnItems[indexNum].NeedNum3=30;
				carnItems[indexNum].Score1Num=10;
				carnItems[indexNum].Score2Num=15;
				carnItems[indexNum].Score3Num=20;
				tempCarnItemInfo=new CarnItemInfo(indexNum,24,false,0,10,15,20,carnItems[indexNum].NeedNum1,carnItems[indexNum].NeedNum2,carnItems[indexNum].NeedNum3);
				carnivalDic.Add(indexNum,tempCarnItemInfo);
				break;
			case 25:
				carnItems[indexNum].NeedNum1=8;
				carnItems[indexNum].NeedNum2=12;
				carnItems[indexNum].NeedNum3=16;
				carnItems[indexNum].Score1Num=10;
				carnItems[indexNum].Score2Num=15;
				carnItems[indexNum].Score3Num=20;
				tempCarnItemInfo=new CarnItemInfo(indexNum,25,false,0,10,15,20,carnItems[indexNum].NeedNum1,carnItems[indexNum].NeedNum2,carnItems[indexNum].NeedNum3);
				carnivalDic.Add(indexNum,tempCarnItemInfo);
				break;
			case 26:
				carnItems[indexNum].NeedNum1=4;
				carnItems[indexNum].NeedNum2=8;
				carnItems[indexNum].NeedNum3=12;
				carnItems[indexNum].Score1Num=10;
				carnItems[indexNum].Score2Num=15;
				carnItems[indexNum].Score3Num=20;
				tempCarnItemInfo=new CarnItemInfo(indexNum,26,false,0,10,15,20,carnItems[indexNum].NeedNum1,carnItems[indexNum].NeedNum2,carnItems[indexNum].NeedNum3);
				carnivalDic.Add(indexNum,tempCarnItemInfo);
				break;
			}
//		重置数量
			carnItems[indexNum].NowNum=0;
			carnItems[indexNum].CarnMask.fillAmount=0;
			carnItems[indexNum].TargetImage.sprite=Resources.Load<GameObject>("SpritePre/CarnCard/"+id).GetComponent<SpriteRenderer>().sprite;
			carnItems[indexNum].CarnMask.sprite=Resources.Load<GameObject>("SpritePre/CarnBg/"+id).GetComponent<SpriteRenderer>().sprite;
			carnItems[indexNum].taskId=id;
			carnItems[indexNum].taskNum=indexNum;
			// The obstacle slot index is recorded, the same value IERCD recovers from a needId
			// above 23.
			zaWuIndex=indexNum;
		}else if (randomNum==2) {
			//精灵灯笼
			carnItems[indexNum].TargetImage.sprite=Resources.Load<Sprite>(StorehousePanel.goodsDic[17].imagePath);
			// The sprite set just above is replaced later in this branch by the -1 card prefab.
			carnItems[indexNum].NeedNum1=20;
			carnItems[indexNum].NeedNum2=25;
			carnItems[indexNum].NeedNum3=30;
			carnItems[indexNum].Score1Num=10;
			carnItems[indexNum].Score2Num=15;
			carnItems[indexNum].Score3Num=20;
			// Negative ids mark tasks that are not storehouse goods. StartButtonOnClick skips them
			// when it refreshes the has-stock markers.
			tempCarnItemInfo=new CarnItemInfo(indexNum,-1,false,0,10,15,20,carnItems[indexNum].NeedNum1,carnItems[indexNum].NeedNum2,carnItems[indexNum].NeedNum3);
			carnivalDic.Add(indexNum,tempCarnItemInfo);
//	        重置数量
			carnItems[indexNum].taskId=-1;
			carnItems[indexNum].taskNum=indexNum;
			carnItems[indexNum].NowNum=0;
			carnItems[indexNum].CarnMask.fillAmount=0;
			carnItems[indexNum].TargetImage.sprite=Resources.Load<GameObject>("SpritePre/CarnCard/-1").GetComponent<SpriteRenderer>().sprite;
			carnItems[indexNum].CarnMask.sprite=Resources.Load<GameObject>("SpritePre/CarnBg/-1").GetComponent<SpriteRenderer>().sprite;
			jingLingIndex=indexNum;
		}else{
			//订单
			carnItems[indexNum].TargetImage.sprite=Resources.Load<Sprite>(StorehousePanel.goodsDic[17].imagePath);
			carnItems[indexNum].NeedNum1=20;
			carnItems[indexNum].NeedNum2=25;
			carnItems[indexNum].NeedNum3=30;
			carnItems[indexNum].Score1Num=10;
			carnItems[indexNum].Score2Num=15;
			carnItems[indexNum].Score3Num=20;
			// The -2 task uses the same tiers and scores as the -1 task in this first pick.
			tempCarnItemInfo=new CarnItemInfo(indexNum,-2,false,0,10,15,20,carnItems[indexNum].NeedNum1,carnItems[indexNum].NeedNum2,carnItems[indexNum].NeedNum3);
			carnivalDic.Add(indexNum,tempCarnItemInfo);
//	        重置数量
			carnItems[indexNum].taskId=-2;
			carnItems[indexNum].taskNum=indexNum;
			carnItems[indexNum].NowNum=0;
			carnItems[indexNum].CarnMask.fillAmount=0;
			carnItems[indexNum].TargetImage.sprite=Resources.Load<GameObject>("SpritePre/CarnCard/-2").GetComponent<SpriteRenderer>().sprite;
			carnItems[indexNum].CarnMask.sprite=Resources.Load<GameObject>("SpritePre/CarnBg/-2").GetComponent<SpriteRenderer>().sprite;
			dingDanIndex=indexNum;
		}
		//再来一次
		indexNum=nineList[UnityEngine.Random.Range(0,nineList.Count)];
		// The second special slot is placed from the remaining pool, using the higher tiers and
		// scores 20, 25 and 30.
		nineList.Remove(indexNum);
		//障碍物或者精灵点订单
		randomNum=tempIntList[UnityEngine.Random.Range(0,tempIntList.Count)];
		// Only the two kinds left in tempIntList can be drawn here.
		if (randomNum==1) {
			//障碍物
			id=UnityEngine.Random.Range(24,27);
			switch (id) {
			case 24:
				// Obstacle tiers here are higher than in the first pick. For example, id 24 rises
				// from 20, 25 and 30 to 30, 35 and 40.
				carnItems[indexNum].NeedNum1=30;
				carnItems[indexNum].NeedNum2=35;
				carnItems[indexNum].NeedNum3=40;
				carnItems[indexNum].Score1Num=20;
				carnItems[indexNum].Score2Num=25;
				carnItems[indexNum].Score3Num=30;
				tempCarnItemInfo=new CarnItemInfo(indexNum,24,true,0,20,25,30,carnItems[indexNum].NeedNum1,carnItems[indexNum].NeedNum2,carnItems[indexNum].NeedNum3);
				carnivalDic.Add(indexNum,tempCarnItemInfo);
				break;
			case 25:
				carnItems[indexNum].NeedNum1=12;
				carnItems[indexNum].NeedNum2=16;
				carnItems[indexNum].NeedNum3=20;
				carnItems[indexNum].Score1Num=20;
				carnItems[indexNum].Score2Num=25;
				carnItems[indexNum].Score3Num=30;
				tempCarnItemInfo=new CarnItemInfo(indexNum,25,true,0,20,25,30,carnItems[indexNum].NeedNum1,carnItems[indexNum].NeedNum2,carnItems[indexNum].NeedNum3);
				carnivalDic.Add(indexNum,tempCarnItemInfo);
				break;
			case 26:
				carnItems[indexNum].NeedNum1=8;
				carnItems[indexNum].NeedNum2=12;
				carnItems[indexNum].NeedNum3=16;
				carnItems[indexNum].Score1Num=20;
				carnItems[indexNum].Score2Num=25;
				carnItems[indexNum].Score3Num=30;
				tempCarnItemInfo=new CarnItemInfo(indexNum,26,true,0,20,25,30,carnItems[indexNum].NeedNum1,carnItems[indexNum].NeedNum2,carnItems[indexNum].NeedNum3);
				carnivalDic.Add(indexNum,tempCarnItemInfo);
				break;
			}
//		重置数量
			carnItems[indexNum].NowNum=0;
			carnItems[indexNum].CarnMask.fillAmount=0;
			carnItems[indexNum].TargetImage.sprite=Resources.Load<GameObject>("SpritePre/CarnCard/"+id).GetComponent<SpriteRenderer>().sprite;
			carnItems[indexNum].CarnMask.sprite=Resources.Load<GameObject>("SpritePre/CarnBg/"+id).GetComponent<SpriteRenderer>().sprite;
			carnItems[indexNum].taskId=id;
			carnItems[indexNum].taskNum=indexNum;
			zaWuIndex=indexNum;
		}else if (randomNum==2) {
			//精灵灯笼
			carnItems[indexNum].TargetImage.sprite=Resources.Load<Sprite>(StorehousePanel.goodsDic[17].imagePath);
			carnItems[indexNum].NeedNum1=30;
			carnItems[indexNum].NeedNum2=35;
			carnItems[indexNum].NeedNum3=40;
			carnItems[indexNum].Score1Num=20;
			carnItems[indexNum].Score2Num=25;
			carnItems[indexNum].Score3Num=30;
			tempCarnItemInfo=new CarnItemInfo(indexNum,-1,true,0,20,25,30,carnItems[indexNum].NeedNum1,carnItems[indexNum].NeedNum2,carnItems[indexNum].NeedNum3);
			carnivalDic.Add(indexNum,tempCarnItemInfo);
//	        重置数量
			carnItems[indexNum].taskId=-1;
			carnItems[indexNum].taskNum=indexNum;
			carnItems[indexNum].NowNum=0;
			carnItems[indexNum].CarnMask.fillAmount=0;
			carnItems[indexNum].TargetImage.sprite=Resources.Load<GameObject>("SpritePre/CarnCard/-1").GetComponent<SpriteRenderer>().sprite;
			carnItems[indexNum].CarnMask.sprite=Resources.Load<GameObject>("SpritePre/CarnBg/-1").GetComponent<SpriteRenderer>().sprite;
			jingLingIndex=indexNum;
		}else{
			//订单
			carnItems[indexNum].TargetImage.sprite=Resources.Load<Sprite>(StorehousePanel.goodsDic[17].imagePath);
			carnItems[indexNum].NeedNum1=30;
			carnItems[indexNum].NeedNum2=35;
			carnItems[indexNum].NeedNum3=40;
			carnItems[indexNum].Score1Num=20;
			carnItems[indexNum].Score2Num=25;
			carnItems[indexNum].Score3Num=30;
			tempCarnItemInfo=new CarnItemInfo(indexNum,-2,true,0,20,25,30,carnItems[indexNum].NeedNum1,carnItems[indexNum].NeedNum2,carnItems[indexNum].NeedNum3);
			carnivalDic.Add(indexNum,tempCarnItemInfo);
//	        重置数量
			carnItems[indexNum].taskId=-2;
			carnItems[indexNum].taskNum=indexNum;
			carnItems[indexNum].NowNum=0;
			carnItems[indexNum].CarnMask.fillAmount=0;
			carnItems[indexNum].TargetImage.sprite=Resources.Load<GameObject>("SpritePre/CarnCard/-2").GetComponent<SpriteRenderer>().sprite;
			carnItems[indexNum].CarnMask.sprite=Resources.Load<GameObject>("SpritePre/CarnBg/-2").GetComponent<SpriteRenderer>().sprite;
			dingDanIndex=indexNum;
		}
		yield return null;
		// One index remains in the pool. It is taken without removal because no placement follows.
		indexNum=nineList[UnityEngine.Random.Range(0,nineList.Count)];
		carnItems[indexNum].TargetImage.sprite=Resources.Load<Sprite>(StorehousePanel.goodsDic[17].imagePath);
		carnItems[indexNum].NeedNum1=4;
		carnItems[indexNum].NeedNum2=7;
		carnItems[indexNum].NeedNum3=10;
		carnItems[indexNum].Score1Num=30;
		carnItems[indexNum].Score2Num=50;
		carnItems[indexNum].Score3Num=80;
		// The -3 task has the smallest tiers (4, 7 and 10) and the largest scores (30, 50 and 80).
		// It is the only slot whose top tier is worth more than 30.
		tempCarnItemInfo=new CarnItemInfo(indexNum,-3,false,0,30,50,80,carnItems[indexNum].NeedNum1,carnItems[indexNum].NeedNum2,carnItems[indexNum].NeedNum3);
		carnivalDic.Add(indexNum,tempCarnItemInfo);
		//重置数量
		carnItems[indexNum].taskId=-3;
		carnItems[indexNum].taskNum=indexNum;
		carnItems[indexNum].NowNum=0;
		carnItems[indexNum].CarnMask.fillAmount=0;
		carnItems[indexNum].TargetImage.sprite=Resources.Load<GameObject>("SpritePre/CarnCard/-3").GetComponent<SpriteRenderer>().sprite;
		carnItems[indexNum].CarnMask.sprite=Resources.Load<GameObject>("SpritePre/CarnBg/-3").GetComponent<SpriteRenderer>().sprite;
		//存储数量
		SaveCarnDic();
		#endregion
		#region//生成装饰品
		// The next step chooses three decoration rewards for ad steps 4, 7 and 9. The price band
		// depends on the farmland count, buyCropLandNum × 4.
		int times=0;
		int cropLandNum=GameController.instance.onlyNumId.buyCropLandNum*4;
		List<int> tempDicList =new List<int>();
		//遍历字典存储ID的集合，查找
		foreach (KeyValuePair<int, MGridItemInfo>keyValue in MasterHouseUIController.mGriditemDic) {
			// Only item ids below 9000 are eligible. The ids are later used directly as keys into
			// mGriditemDic.
			if (keyValue.Value.itemId<9000) {
				tempDicList.Add(keyValue.Value.itemId);
			}
		}
		yield return null;
		bool getTwoFado=false;
		// The bands are: below 21, the first two rewards cost at most 1000 and the third costs
		// 1001 to 5000. Below 41 the limits are 5000 and 5001 to 10000. Below 61 they are 10000
		// and 10001 to 15000. Below 101 they are 12000 and at least 12000. Above that, any item is
		// allowed for the first two and at least 10000 for the third.
		if (cropLandNum<21) {
            while (true) {
                yield return null;
                // One random draw per frame until a draw fits, so the wait can last many frames.
                // Nothing stops the same id from being chosen for more than one reward.
                id=tempDicList[UnityEngine.Random.Range(0,tempDicList.Count)];
                if (getTwoFado){
                    if (MasterHouseUIController.mGriditemDic[id].price>1000&&MasterHouseUIController.mGriditemDic[id].price<5001) {
                        GameController.instance.priceForNum.carnFadoId3=id;
                        break;
                    }
                }else{
                    if (MasterHouseUIController.mGriditemDic[id].price<1001) {
                        // times counts the accepted cheap draws. The first is stored as reward 1,
                        // and the second as reward 2, which switches the search to the dearer
                        // third reward.
                        if (++times>1) {
                            GameController.instance.priceForNum.carnFadoId2=id;
                            getTwoFado=true;
                        }else{
                            GameController.instance.priceForNum.carnFadoId1=id;
                        }
                    }
                }
            }
		}else if (cropLandNum<41) {
            while (true) {
                yield return null;
                id=tempDicList[UnityEngine.Random.Range(0,tempDicList.Count)];
                if (getTwoFado){
                    if (MasterHouseUIController.mGriditemDic[id].price>5000&&MasterHouseUIController.mGriditemDic[id].price<10001) {
                        GameController.instance.priceForNum.carnFadoId3=id;
                        break;
                    }
                }else{
                    if (MasterHouseUIController.mGriditemDic[id].price<5001) {
                        if (++times>1) {
                            GameController.instance.priceForNum.carnFadoId2=id;
                            getTwoFado=true;
                        }else{
                            GameController.instance.priceForNum.carnFadoId1=id;
                        }
                    }
                }
            }
		}else if (cropLandNum<61) {
            while (true) {
                yield return null;
                id=tempDicList[UnityEngine.Random.Range(0,tempDicList.Count)];
                if (getTwoFado){
                    if (MasterHouseUIController.mGriditemDic[id].price>10000&&MasterHouseUIController.mGriditemDic[id].price<15001) {
                        GameController.instance.priceForNum.carnFadoId3=id;
                        break;
                    }
                }else{
                    if (MasterHouseUIController.mGriditemDic[id].price<10001) {
                        if (++times>1) {
                            GameController.instance.priceForNum.carnFadoId2=id;
                            getTwoFado=true;
                        }else{
                            GameController.instance.priceForNum.carnFadoId1=id;
                        }
                    }
                }
            }
		}else if (cropLandNum<101) {
            while (true) {
                yield return null;
                id=tempDicList[UnityEngine.Random.Range(0,tempDicList.Count)];
                if (getTwoFado){
                    if (MasterHouseUIController.mGriditemDic[id].price>11999) {
                        GameController.instance.priceForNum.carnFadoId3=id;
                        break;
                    }
                }else{
                    if (MasterHouseUIController.mGriditemDic[id].price<12001) {
                        if (++times>1) {
                            GameController.instance.priceForNum.carnFadoId2=id;
                            getTwoFado=true;
                        }else{
                            GameController.instance.priceForNum.carnFadoId1=id;
                        }
                    }
                }
            }
		}else {
            while (true) {
                yield return null;
                id=tempDicList[UnityEngine.Random.Range(0,tempDicList.Count)];
                if (getTwoFado){
                    if (MasterHouseUIController.mGriditemDic[id].price>9999) {
                        GameController.instance.priceForNum.carnFadoId3=id;
                        break;
                    }
                }else{
                    // In the top band every draw is accepted for the first two rewards.
                    if (++times>1) {
                        GameController.instance.priceForNum.carnFadoId2=id;
                        getTwoFado=true;
                    }else{
                        GameController.instance.priceForNum.carnFadoId1=id;
                    }
                }
            }
		}
		// The three reward ids are saved before loading is marked done. This flag is what ends
		// generation, just as it ends loading in IERCD.
		GameController.instance.SavePriceForNumDic();
		ReadDicLoading.instance.isReadOver=true;
	}
	#endregion
	#region//生成需要的装饰品
	/// <summary>
	/// Rebuilds the nine buyable decoration grids from random keys of mGriditemDic (repeats are
	/// possible). Each grid's state is written both to the CGrid and to nineIDsList, then saved.
	/// cGrids must hold at least nine entries.
	/// </summary>
	private void CreateNineDeco (){
		GameController.instance.allGoodIDsInfo.nineIDsList.Clear();
		//需要生成九个格子，id在解锁的装饰品里面随机
		List<int>tarList=new List<int>();
		// Every key is a candidate, including ids of 9000 and above that the reward picker
		// excludes.
		foreach (int tarInt in MasterHouseUIController.mGriditemDic.Keys) {
			tarList.Add(tarInt);
		}
		int randomNum;
		MGridItemInfo tempMGridItemInfo;
		for (int i = 0; i < 9; i++) {
			randomNum=tarList[UnityEngine.Random.Range(0,tarList.Count)];
			tempMGridItemInfo=MasterHouseUIController.mGriditemDic[randomNum];
			cGrids[i].myId=tempMGridItemInfo.itemId;
			cGrids[i].indexId=i;
			cGrids[i].canBuy=true;
			cGrids[i].TarImage.sprite=Resources.Load<Sprite>(tempMGridItemInfo.imagePath);
			// The purchase cost is half the listed price, rounded down by integer division. The
			// label still shows the full price.
			cGrids[i].HalfNeedNum=MasterHouseUIController.mGriditemDic[randomNum].price/2;
			cGrids[i].AllNeed.text=MasterHouseUIController.mGriditemDic[randomNum].price.ToString();
			// The saved entry records the item key, the grid position and that it can be bought.
			// BuyOkButOnClick later marks it by that position.
			GameController.instance.allGoodIDsInfo.nineIDsList.Add(new NineIdInfo(randomNum,i,true));
		}
		GameController.instance.SaveAllGoodIDs();
	}
	#endregion
	#region//坐标API以及游戏执行
	// 进入动画
	public void CarnPanelMove () {
		// Each call starts another animation coroutine. Two running at once would both move
		// MovePanel.
		StartCoroutine(IES());
	}
	/// <summary>
	/// Drops the panel from 50 units above its rest position, overshoots below it, then rises back
	/// and snaps to exactly zero.
	/// </summary>
	IEnumerator IES () {
		// The start offset is local, relative to the panel's parent.
		MovePanel.localPosition=Vector3.up*50;
		float speedMove=5;
		do {
			yield return null;
			MovePanel.localPosition+=Vector3.down*speedMove;
			// The fall starts at 5 units per frame and slows by 0.1 each frame. The panel passes
			// -6 after about 13 frames (5 + 4.9 + … ≈ 57 units).
			if (speedMove>0) {
				speedMove-=0.1f;
			}
		} while (MovePanel.localPosition.y>=-6);
		// The rise starts at 1 unit per frame and slows to a floor of about 0.2, so the panel
		// always gets back above 0.
		speedMove=1;
		do {
			yield return null;
			MovePanel.localPosition+=Vector3.up*speedMove;
			if (speedMove>0.2f) {
				speedMove-=0.1f;
			}
		} while (MovePanel.localPosition.y<=0);
		// The final snap removes any overshoot above 0 left by the last step.
		MovePanel.localPosition=Vector3.zero;
	}

	#endregion
}
