/*
 * Drives one row of an achievement panel in a Unity UI. The row has three reward tiers, each shown
 * by a child Ac component, and one button that claims every tier whose goal is currently met.
 * Child widgets are found by name under the row and cached on first use. Awake reads the row's
 * index from its object name and wires the button. Each time the row is enabled, a coroutine waits
 * one frame and then shows the reward of the first unclaimed tier. A click checks the game's
 * shared achievement counters against each unclaimed tier's threshold, then pays the summed crowns
 * and saves the claimed flags.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class AcGrid : MonoBehaviour
{
	//私有变量----------------------------------------
	Image _MyImage;
	Ac _Ac0;
	Ac _Ac1;
	Ac _Ac2;
	Text _TitleText;
	Slider _MySlider;
	Text _AchieveNumText;
	Button _GetButton;
	Image _GetButtonImage;
	Text _StateText;
	Text _LeafText;
	/// <summary>
	/// Filled once from GetComponentsInChildren and never refreshed, so the order and number of Ac
	/// components are fixed at first access. Index i is treated as tier i, and the code reads
	/// indexes 0 to 2, so at least three are needed.
	/// </summary>
	Ac[] _ChildAcs;
	Image _HeadImage;
	GameObject _FinishImage;
	//公有变量----------------------------------------
	public Image MyImage
	{
		get
		{
			// Unity's overloaded == also treats a destroyed component as null, so a cached
			// reference to a destroyed object is looked up again.
			if (_MyImage == null)
			{
				_MyImage = GetComponent<Image>();
			}
			return _MyImage;
		}
	}
	public Ac Ac0
	{
		get
		{
			if (_Ac0 == null)
			{
				// transform.Find returns null when no direct child has that name, and calling
				// GetComponent on it then throws. The child names used by these properties must
				// match the prefab.
				_Ac0 = transform.Find("Ac0").GetComponent<Ac>();
			}
			return _Ac0;
		}
	}
	public Ac Ac1
	{
		get
		{
			if (_Ac1 == null)
			{
				_Ac1 = transform.Find("Ac1").GetComponent<Ac>();
			}
			return _Ac1;
		}
	}
	public Ac Ac2
	{
		get
		{
			if (_Ac2 == null)
			{
				_Ac2 = transform.Find("Ac2").GetComponent<Ac>();
			}
			return _Ac2;
		}
	}
	public Text TitleText
	{
		get
		{
			if (_TitleText == null)
			{
				_TitleText = transform.Find("TitleText").GetComponent<Text>();
			}
			return _TitleText;
		}
	}
	public Slider MySlider
	{
		get
		{
			if (_MySlider == null)
			{
				_MySlider = transform.Find("Slider").GetComponent<Slider>();
			}
			return _MySlider;
		}
	}
	public Text AchieveNumText
	{
		get
		{
			if (_AchieveNumText == null)
			{
				// Looks two levels down through the slider, so this needs "Handle Slide Area"
				// directly under the slider and "AchieveNumText" under that.
				_AchieveNumText = MySlider.transform.Find("Handle Slide Area").transform.Find("AchieveNumText").GetComponent<Text>();
			}
			return _AchieveNumText;
		}
	}
	public int AchieveNum
	{
		get
		{
			// The count lives only as the label's text. Convert.ToInt32 throws FormatException
			// unless the text is a valid integer.
			return System.Convert.ToInt32(AchieveNumText.text);
		}
		set
		{
			AchieveNumText.text = value.ToString();
		}
	}
	public Button GetButton
	{
		get
		{
			if (_GetButton == null)
			{
				_GetButton = transform.Find("GetButton").GetComponent<Button>();
			}
			return _GetButton;
		}
	}
	public Image GetButtonImage
	{
		get
		{
			if (_GetButtonImage == null)
			{
				// Reads the Image on the button's own object, not on a child.
				_GetButtonImage = GetButton.GetComponent<Image>();
			}
			return _GetButtonImage;
		}
	}
	public Text StateText
	{
		get
		{
			if (_StateText == null)
			{
				// StateText and LeafText are looked up under the button, not under the row.
				_StateText = GetButton.transform.Find("StateText").GetComponent<Text>();
			}
			return _StateText;
		}
	}
	public Text LeafText
	{
		get
		{
			if (_LeafText == null)
			{
				_LeafText = GetButton.transform.Find("LeafText").GetComponent<Text>();
			}
			return _LeafText;
		}
	}
	public int LeafNum
	{
		get
		{
			// Like AchieveNum, the value is kept only in the label text. The getter needs an
			// integer string there; ShowA2 writes a word into this same label.
			return System.Convert.ToInt32(LeafText.text);
		}
		set
		{
			LeafText.text = value.ToString();
		}
	}
	public Ac[] ChildAcs
	{
		get
		{
			if (_ChildAcs == null)
			{
				// The default overload skips inactive objects and includes this object itself, so
				// an Ac that is inactive when this first runs never enters the cached array.
				_ChildAcs = GetComponentsInChildren<Ac>();
			}
			return _ChildAcs;
		}
	}
	public Image HeadImage
	{
		get
		{
			if (_HeadImage == null)
			{
				_HeadImage = transform.Find("HeadImage").GetComponent<Image>();
			}
			return _HeadImage;
		}
	}
	public GameObject FinishImage
	{
		get
		{
			if (_FinishImage == null)
			{
				// Returns the GameObject rather than a component, so callers toggle it with
				// SetActive.
				_FinishImage = transform.Find("FinishImage").gameObject;
			}
			return _FinishImage;
		}
	}
	/// <summary>
	/// The row's index, taken from its object name in Awake, selects which counter and thresholds
	/// the click handler checks. Indexes 0 to 41 have cases; any other value matches none.
	/// </summary>
	public int gridNum;
	/// <summary>
	/// Set from outside this class before a click. The click handler only claims when it is true
	/// and clears it after paying.
	/// </summary>
	public bool canGetReward;
	//生命周期函数----------------------------------------
	void Awake()
	{
		// The name must be "AcGrid" followed by digits. For example, "AcGrid12" becomes 12 and
		// picks the apple case. Any other leftover text makes Convert.ToInt32 throw. The same full
		// name is later used as the key into achievementBoolsDic.
		gridNum = System.Convert.ToInt32(this.name.Replace("AcGrid", ""));

		// Added once in Awake rather than in OnEnable, so repeated enable and disable cycles do
		// not stack listeners.
		this.GetButton.onClick.AddListener(GetButtonOnClick);
	}
	void OnEnable()
	{
		// A new coroutine starts on every enable. Unity stops coroutines when the object is
		// deactivated, so one that is pending from an earlier enable does not carry over.
		this.StartCoroutine(IEDelay());
	}

	IEnumerator IEDelay()
	{
		// Waiting one frame means canGetReward and the children's getReward flags are read after
		// the other code that runs in the frame the row is enabled.
		yield return null;  //更换思路，显示所需叶子数就是还没完成的object显示的

        if (!canGetReward)  //如果点状态为未完成
		{
			StateText.text = "将获得";
			// Stops at the first unclaimed tier. If tiers 0 and 1 are claimed, i reaches 2 and the
			// label shows 30. If every tier is claimed, LeafNum keeps its value, which is 0 after
			// OnDisable.
			for (int i = 0; i < 3; i++)
			{
                if (!ChildAcs[i].getReward)
                {
                    if (i==0) //如果第一个未领取的子物体为0，那么显示10
                    {
						LeafNum = 10;
						break;
					}
					if (i == 1)
					{
						LeafNum = 20;
						break;
					}
					// Reached only when i is 2, because the two checks above handle i of 0 and 1.
					LeafNum = 30;
					break;
				}
			}
		}

		// Tier 2 counts as the finished state whether or not canGetReward is set. The slider is
		// filled and the finished art is applied on every enable.
		if(ChildAcs[2].getReward)   //如果子物体全完成
		{
			MySlider.value = MySlider.maxValue;
			FinishAch();
		}

	}

	void OnDisable()
	{
		// Resetting here makes the next enable recompute the label from the tier flags instead of
		// showing a leftover value.
		LeafNum = 0;
	}
	//自定义函数----------------------------------------
	/// <summary>
	/// 显示【已达成】时所等需要修改的图片
	/// </summary>
	public void ShowGetImage()
	{
		// Swaps the row, button and head sprites to the panel's a, c and g.
		MyImage.sprite = AchievementPanel.instance.a;
		GetButtonImage.sprite = AchievementPanel.instance.c;
		HeadImage.sprite = AchievementPanel.instance.g;
	}
	/// <summary>
	/// 显示【已完成】时会等需要修改的图片
	/// </summary>
	public void FinishAch()
	{
		// Same three targets as ShowGetImage, but with the panel's b, e and f.
		MyImage.sprite = AchievementPanel.instance.b;
		GetButtonImage.sprite = AchievementPanel.instance.e;
		HeadImage.sprite = AchievementPanel.instance.f;

		// Hides both button labels and shows the finish marker in their place. This is the state
		// ShowA2 leaves the row in.
		StateText.gameObject.SetActive(false);
		LeafText.gameObject.SetActive(false);
		FinishImage.SetActive(true);
	}
	//事件调用函数
	void GetButtonOnClick()
	{
		// Called on every click, before canGetReward is checked, so it runs even when the click
		// then reports that nothing is achieved.
		TianTiController.instance.AchiGetReward();

		AudioController.Play(Resources.Load<AudioClip>("AudioRes/Tool/button"), transform.position, false, DontDisScript.instance.otherVolume);

		// Without this flag nothing is checked or granted, and only the failure hint shows.
		if(canGetReward)   
		{
			// The payout is summed in the loop from the reward of every tier this click unlocks:
			// 10, 20 or 30 for tier 0, 1 or 2. With tier 0 showing 10, a click that meets the goals
			// of tiers 0 and 1 pays 30 and leaves 30 on the button.
			int getLeafNum = 0;
			// The loop does not stop at the first tier whose goal is unmet. Each unclaimed tier is
			// tested on its own, and tiers already claimed are skipped by the else branch below.
			for (int i = 0; i < 3; i++)
			{
                if (!ChildAcs[i].getReward) //求出没有完成的成就
                {
					
					// Every case has the same shape. It reads one counter from GameController's
					// achievementInfo, compares it with the threshold for tier i, and calls
					// ShowA0, ShowA1 or ShowA2 when the counter is at least that high. The call
					// marks the tier claimed, so the check after the switch adds its crowns.
					switch (gridNum)
					{
						case 0:    //收获小麦数量

							#region

							if (i==0)  //成就组1
							{
								// Cases 0 to 10 and 20 to 25 take their three thresholds from the
								// static values Ac.oneAllNum, Ac.twoAllNum and Ac.threeAllNum. A
								// change there moves all of those rows together.
								if (GameController.instance.achievementInfo.getXiaoMaiNum >= Ac.oneAllNum)
								{
									ShowA0();//将子物体显示出来
								}
							}
							else if(i==1)    //成就组2
							{
								if (GameController.instance.achievementInfo.getXiaoMaiNum >= Ac.twoAllNum)
								{   
									ShowA1();//将子物体显示出来
								}
							}
							else
							{
								if (GameController.instance.achievementInfo.getXiaoMaiNum >= Ac.threeAllNum)  //成就组3
								{
									ShowA2();//将子物体显示出来
								}
							}
							break;

							#endregion

                        case 1://收获抱心菜数量

							#region

							if (i == 0)  //成就组1
							{
								if (GameController.instance.achievementInfo.getBaoXinCaiNum >= Ac.oneAllNum)
								{
									ShowA0();//将子物体显示出来
								}
							}
							else if (i == 1)    //成就组2
							{
								if (GameController.instance.achievementInfo.getBaoXinCaiNum >= Ac.twoAllNum)
								{
									ShowA1();//将子物体显示出来
								}
							}
							else
							{
								if (GameController.instance.achievementInfo.getBaoXinCaiNum >= Ac.threeAllNum)  //成就组3
								{
									ShowA2();//将子物体显示出来
								}
							}
							break;

							#endregion

                        case 2://收获油菜花数量

							#region

							if (i == 0)  //成就组1
							{
								if (GameController.instance.achievementInfo.getYouCaiHuaNum >= Ac.oneAllNum)
								{
									ShowA0();//将子物体显示出来
								}
							}
							else if (i == 1)    //成就组2
							{
								if (GameController.instance.achievementInfo.getYouCaiHuaNum >= Ac.twoAllNum)
								{
									ShowA1();//将子物体显示出来
								}
							}
							else
							{
								if (GameController.instance.achievementInfo.getYouCaiHuaNum >= Ac.threeAllNum)  //成就组3
								{
									ShowA2();//将子物体显示出来
								}
							}
							break;

							#endregion

                        case 3://收获番茄的数量

							#region

							if (i == 0)  //成就组1
							{
								if (GameController.instance.achievementInfo.getFanQieNum >= Ac.oneAllNum)
								{
									ShowA0();//将子物体显示出来
								}
							}
							else if (i == 1)    //成就组2
							{
								if (GameController.instance.achievementInfo.getFanQieNum >= Ac.twoAllNum)
								{
									ShowA1();//将子物体显示出来
								}
							}
							else
							{
								if (GameController.instance.achievementInfo.getFanQieNum >= Ac.threeAllNum) //成就组3
								{
									ShowA2();//将子物体显示出来
								}
							}
							break;

							#endregion

                        case 4://收获棉花数量

							#region

							if (i == 0)  //成就组1
							{
								if (GameController.instance.achievementInfo.getMianHuaNum >= Ac.oneAllNum)
								{
									ShowA0();//将子物体显示出来
								}
							}
							else if (i == 1)    //成就组2
							{
								if (GameController.instance.achievementInfo.getMianHuaNum >= Ac.twoAllNum)
								{
									ShowA1();//将子物体显示出来
								}
							}
							else
							{
								if (GameController.instance.achievementInfo.getMianHuaNum >= Ac.threeAllNum)  //成就组3
								{
									ShowA2();//将子物体显示出来
								}
							}
							break;

							#endregion

                        case 5://收获青椒的数量

							#region

							if (i == 0)  //成就组1
							{
								if (GameController.instance.achievementInfo.getQingJiaoNum >= Ac.oneAllNum)
								{
									ShowA0();//将子物体显示出来
								}
							}
							else if (i == 1)    //成就组2
							{
								if (GameController.instance.achievementInfo.getQingJiaoNum >= Ac.twoAllNum)
								{
									ShowA1();//将子物体显示出来
								}
							}
							else
							{
								if (GameController.instance.achievementInfo.getQingJiaoNum >= Ac.threeAllNum)
								{
									ShowA2();//将子物体显示出来
								}
							}
							break;

							#endregion

                        case 6://收获葡萄数量

							#region

							if (i == 0)  //成就组1
							{
								if (GameController.instance.achievementInfo.getPuTaoNum >= Ac.oneAllNum)
								{
									ShowA0();//将子物体显示出来
								}
							}
							else if (i == 1)    //成就组2
							{
								if (GameController.instance.achievementInfo.getPuTaoNum >= Ac.twoAllNum)
								{
									ShowA1();//将子物体显示出来
								}
							}
							else
							{
								if (GameController.instance.achievementInfo.getPuTaoNum >= Ac.threeAllNum)  //成就组3
								{
									ShowA2();//将子物体显示出来
								}
							}
							break;

							#endregion

                        case 7://收获薰衣草数量

							#region

							if (i == 0)  //成就组1
							{
								if (GameController.instance.achievementInfo.getXunYiCaoNum >= Ac.oneAllNum)
								{
									ShowA0();//将子物体显示出来
								}
							}
							else if (i == 1)    //成就组2
							{
								if (GameController.instance.achievementInfo.getXunYiCaoNum >= Ac.twoAllNum)
								{
									ShowA1();//将子物体显示出来
								}
							}
							else
							{
								if (GameController.instance.achievementInfo.getXunYiCaoNum >= Ac.threeAllNum)  //成就组3
								{
									ShowA2();//将子物体显示出来
								}
							}
							break;

							#endregion

                        case 8://收获蓝莓数量

							#region

							if (i == 0)  //成就组1
							{
								if (GameController.instance.achievementInfo.getLanMeiNum >= Ac.oneAllNum)
								{
									ShowA0();//将子物体显示出来
								}
							}
							else if (i == 1)    //成就组2
							{
								if (GameController.instance.achievementInfo.getLanMeiNum >= Ac.twoAllNum)
								{
									ShowA1();//将子物体显示出来
								}
							}
							else
							{
								if (GameController.instance.achievementInfo.getLanMeiNum >= Ac.threeAllNum)
								{
									ShowA2();//将子物体显示出来
								}
							}
							break;

							#endregion

                        case 9://收获南瓜数量

							#region

							if (i == 0)  //成就组1
							{
								if (GameController.instance.achievementInfo.getNanGuaNum >= Ac.oneAllNum)
								{
									ShowA0();//将子物体显示出来
								}
							}
							else if (i == 1)    //成就组2
							{
								if (GameController.instance.achievementInfo.getNanGuaNum >= Ac.twoAllNum)
								{
									ShowA1();//将子物体显示出来
								}
							}
							else
							{
								if (GameController.instance.achievementInfo.getNanGuaNum >= Ac.threeAllNum)  //成就组3
								{
									ShowA2();//将子物体显示出来
								}
							}
							break;

							#endregion

                        case 10:  //收获向阳葵数量

							#region

							if (i == 0)  //成就组1
							{
								if (GameController.instance.achievementInfo.getXiangRiKuiNum >= Ac.oneAllNum)
								{
									ShowA0();//将子物体显示出来
								}
							}
							else if (i == 1)    //成就组2
							{
								if (GameController.instance.achievementInfo.getXiangRiKuiNum >= Ac.twoAllNum)
								{
									ShowA1();//将子物体显示出来
								}
							}
							else
							{
								if (GameController.instance.achievementInfo.getXiangRiKuiNum >= Ac.threeAllNum)
								{
									ShowA2();//将子物体显示出来
								}
							}
							break;

							#endregion

                        case 11:  // 所有作物的数量这个成就

							#region

							// Unlike cases 0 to 10, this row uses fixed thresholds of 100, 500 and
							// 2500. With 2000 counted, tiers 0 and 1 are granted, tier 2 stays
							// open, and the button then shows 30.
							if (i == 0)  //成就组1
							{
								if (GameController.instance.achievementInfo.getAllCropNum >= 100)
								{
									ShowA0();//将子物体显示出来
								}
							}
							else if (i == 1)    //成就组2
							{
								if (GameController.instance.achievementInfo.getAllCropNum >= 500)
								{
									ShowA1();//将子物体显示出来
								}
							}
							else
							{
								if (GameController.instance.achievementInfo.getAllCropNum >= 2500)
								{
									ShowA2();//将子物体显示出来
								}
							}
							break;

							#endregion

                        case 12:    // 收获苹果的数量

							#region

							if (i == 0)  //成就组1
							{
								// Cases 12 to 17 take their thresholds from the static fruit
								// values, Ac.oneFruitNum, twoFruitNum and threeFruitNum, not from
								// the AllNum set.
								if (GameController.instance.achievementInfo.getAppleNum >= Ac.oneFruitNum)
								{
									ShowA0();//将子物体显示出来
								}
							}
							else if (i == 1)    //成就组2
							{
								if (GameController.instance.achievementInfo.getAppleNum >= Ac.twoFruitNum)
								{
									ShowA1();//将子物体显示出来
								}
							}
							else
							{
								if (GameController.instance.achievementInfo.getAppleNum >= Ac.threeFruitNum)
								{
									ShowA2();//将子物体显示出来
								}
							}
							break;

							#endregion

                        case 13:    // 得到椰子的成就

							#region

							if (i == 0)  //成就组1
							{
								if (GameController.instance.achievementInfo.getCocoNum >= Ac.oneFruitNum)
								{
									ShowA0();//将子物体显示出来
								}
							}
							else if (i == 1)    //成就组2
							{
								if (GameController.instance.achievementInfo.getCocoNum >= Ac.twoFruitNum)
								{
									ShowA1();//将子物体显示出来
								}
							}
							else
							{
								if (GameController.instance.achievementInfo.getCocoNum >= Ac.threeFruitNum)
								{
									ShowA2();//将子物体显示出来
								}
							}
							break;

							#endregion

						case 14:    // 得到火龙果的成就

							#region

							if (i == 0)  //成就组1
							{
								if (GameController.instance.achievementInfo.getPitayaNum >= Ac.oneFruitNum)
								{
									ShowA0();//将子物体显示出来
								}
							}
							else if (i == 1)    //成就组2
							{
								if (GameController.instance.achievementInfo.getPitayaNum >= Ac.twoFruitNum)
								{
									ShowA1();//将子物体显示出来
								}
							}
							else
							{
								if (GameController.instance.achievementInfo.getPitayaNum >= Ac.threeFruitNum)
								{
									ShowA2();//将子物体显示出来
								}
							}
							break;

							#endregion

                        case 15:    // 得到芒果的成就成就

							#region

							if (i == 0)  //成就组1
							{
								if (GameController.instance.achievementInfo.getMangoNum >= Ac.oneFruitNum)
								{
									ShowA0();//将子物体显示出来
								}
							}
							else if (i == 1)    //成就组2
							{
								if (GameController.instance.achievementInfo.getMangoNum >= Ac.twoFruitNum)
								{
									ShowA1();//将子物体显示出来
								}
							}
							else
							{
								if (GameController.instance.achievementInfo.getMangoNum >= Ac.threeFruitNum)
								{
									ShowA2();//将子物体显示出来
								}
							}
							break;

							#endregion

                        case 16:    // 得到人参果的成就

							#region

							if (i == 0)  //成就组1
							{
								if (GameController.instance.achievementInfo.getGinsengNum >= Ac.oneFruitNum)
								{
									ShowA0();//将子物体显示出来
								}
							}
							else if (i == 1)    //成就组2
							{
								if (GameController.instance.achievementInfo.getGinsengNum >= Ac.twoFruitNum)
								{
									ShowA1();//将子物体显示出来
								}
							}
							else
							{
								if (GameController.instance.achievementInfo.getGinsengNum >= Ac.threeFruitNum)
								{
									ShowA2();//将子物体显示出来
								}
							}
							break;

							#endregion

                        case 17:    // 得到水蜜桃的成就

							#region

							if (i == 0)  //成就组1
							{
								if (GameController.instance.achievementInfo.getWoodNum >= Ac.oneFruitNum)
								{
									ShowA0();//将子物体显示出来
								}
							}
							else if (i == 1)    //成就组2
							{
								if (GameController.instance.achievementInfo.getWoodNum >= Ac.twoFruitNum)
								{
									ShowA1();//将子物体显示出来
								}
							}
							else
							{
								if (GameController.instance.achievementInfo.getWoodNum >= Ac.threeFruitNum)
								{
									ShowA2();//将子物体显示出来
								}
							}
							break;

							#endregion

                        case 18:    // 收获果树果实的成就

							#region

							if (i == 0)  //成就组1
							{
								// Fixed thresholds again, as in case 11, but tier 2 needs 1000
								// here, not 2500.
								if (GameController.instance.achievementInfo.getAllFruitsNum >= 100)
								{
									ShowA0();//将子物体显示出来
								}
							}
							else if (i == 1)    //成就组2
							{
								if (GameController.instance.achievementInfo.getAllFruitsNum >= 500)
								{
									ShowA1();//将子物体显示出来
								}
							}
							else
							{
								if (GameController.instance.achievementInfo.getAllFruitsNum >= 1000)
								{
									ShowA2();//将子物体显示出来
								}
							}
							break;

							#endregion

                        case 19:// 饲料的成就

							#region

							if (i == 0)  //成就组1
							{
								if (GameController.instance.achievementInfo.getAllSiLiaoNum >= 100)
								{
									ShowA0();//将子物体显示出来
								}
							}
							else if (i == 1)    //成就组2
							{
								if (GameController.instance.achievementInfo.getAllSiLiaoNum >= 500)
								{
									ShowA1();//将子物体显示出来
								}
							}
							else
							{
								if (GameController.instance.achievementInfo.getAllSiLiaoNum >= 2500)
								{
									ShowA2();//将子物体显示出来
								}
							}
							break;

							#endregion

                        case 20:// 生产土鸡蛋的成就

							#region

							if (i == 0)  //成就组1
							{
								if (GameController.instance.achievementInfo.getJiDanNum >= Ac.oneAllNum)
								{
									ShowA0();//将子物体显示出来
								}
							}
							else if (i == 1)    //成就组2
							{
								if (GameController.instance.achievementInfo.getJiDanNum >= Ac.twoAllNum)
								{
									ShowA1();//将子物体显示出来
								}
							}
							else
							{
								if (GameController.instance.achievementInfo.getJiDanNum >= Ac.threeAllNum)
								{
									ShowA2();//将子物体显示出来
								}
							}
							break;

							#endregion

                        case 21:// 生产优质牛奶的成就

							#region

							if (i == 0)  //成就组1
							{
								if (GameController.instance.achievementInfo.getNiuNaiNum >= Ac.oneAllNum)
								{
									ShowA0();//将子物体显示出来
								}
							}
							else if (i == 1)    //成就组2
							{
								if (GameController.instance.achievementInfo.getNiuNaiNum >= Ac.twoAllNum)
								{
									ShowA1();//将子物体显示出来
								}
							}
							else
							{
								if (GameController.instance.achievementInfo.getNiuNaiNum >= Ac.threeAllNum)
								{
									ShowA2();//将子物体显示出来
								}
							}
							break;

							#endregion

                        case 22:// 生产优质蜂蜜的成就

							#region

							if (i == 0)  //成就组1
							{
								if (GameController.instance.achievementInfo.getFengMiNum >= Ac.oneAllNum)
								{
									ShowA0();//将子物体显示出来
								}
							}
							else if (i == 1)    //成就组2
							{
								if (GameController.instance.achievementInfo.getFengMiNum >= Ac.twoAllNum)
								{
									ShowA1();//将子物体显示出来
								}
							}
							else
							{
								if (GameController.instance.achievementInfo.getFengMiNum >= Ac.threeAllNum)
								{
									ShowA2();//将子物体显示出来
								}
							}
							break;

							#endregion

                        case 23:// 生产优质佩根的成就

							#region

							if (i == 0)  //成就组1
							{
								if (GameController.instance.achievementInfo.getPeiGenNum >= Ac.oneAllNum)
								{
									ShowA0();//将子物体显示出来
								}
							}
							else if (i == 1)    //成就组2
							{
								if (GameController.instance.achievementInfo.getPeiGenNum >= Ac.twoAllNum)
								{
									ShowA1();//将子物体显示出来
								}
							}
							else
							{
								if (GameController.instance.achievementInfo.getPeiGenNum >= Ac.threeAllNum)
								{
									ShowA2();//将子物体显示出来
								}
							}
							break;

							#endregion

						case 24:
							#region

							if (i == 0)  //成就组1
							{
								if (GameController.instance.achievementInfo.getYangMaoNum >= Ac.oneAllNum)
								{
									ShowA0();//将子物体显示出来
								}
							}
							else if (i == 1)    //成就组2
							{
								if (GameController.instance.achievementInfo.getYangMaoNum >= Ac.twoAllNum)
								{
									ShowA1();//将子物体显示出来
								}
							}
							else
							{
								if (GameController.instance.achievementInfo.getYangMaoNum >= Ac.threeAllNum)
								{
									ShowA2();//将子物体显示出来
								}
							}
							break;

							#endregion

                        case 25://收获羊驼毛数量成就

							#region

							if (i == 0)  //成就组1
							{
								if (GameController.instance.achievementInfo.getYangTuoMaoNum >= Ac.oneAllNum)
								{
									ShowA0();//将子物体显示出来
								}
							}
							else if (i == 1)    //成就组2
							{
								if (GameController.instance.achievementInfo.getYangTuoMaoNum >= Ac.twoAllNum)
								{
									ShowA1();//将子物体显示出来
								}
							}
							else
							{
								if (GameController.instance.achievementInfo.getYangTuoMaoNum >= Ac.threeAllNum)
								{
									ShowA2();//将子物体显示出来
								}
							}
							break;

							#endregion

                        case 26:    // 所有种植卡科得到数量

							#region

							if (i == 0)  //成就组1
							{
								if (GameController.instance.achievementInfo.getAllCardNum >= 100)
								{
									ShowA0();//将子物体显示出来
								}
							}
							else if (i == 1)    //成就组2
							{
								if (GameController.instance.achievementInfo.getAllCardNum >= 500)
								{
									ShowA1();//将子物体显示出来
								}
							}
							else
							{
								if (GameController.instance.achievementInfo.getAllCardNum >= 2000)
								{
									ShowA2();//将子物体显示出来
								}
							}
							break;

							#endregion

                        case 27:    // 得到所有种植卡科的数量

							#region

							if (i == 0)  //成就组1
							{
								if (GameController.instance.achievementInfo.getCropCardNum >= 20)
								{
									ShowA0();//将子物体显示出来
								}
							}
							else if (i == 1)    //成就组2
							{
								if (GameController.instance.achievementInfo.getCropCardNum >= 50)
								{
									ShowA1();//将子物体显示出来
								}
							}
							else
							{
								if (GameController.instance.achievementInfo.getCropCardNum >= 120)
								{
									ShowA2();//将子物体显示出来
								}
							}
							break;

							#endregion

                        case 28:    // 使用加速卡共节约的时间

							#region

							if (i == 0)  //成就组1
							{
								// The thresholds rise steeply, from 1000 to 30000 to 100000, so a
								// first claim often grants only tier 0.
								if (GameController.instance.achievementInfo.getZongJiaSuTimeNum >= 1000)
								{
									ShowA0();//将子物体显示出来
								}
							}
							else if (i == 1)    //成就组2
							{
								if (GameController.instance.achievementInfo.getZongJiaSuTimeNum >= 30000)
								{
									ShowA1();//将子物体显示出来
								}
							}
							else
							{
								if (GameController.instance.achievementInfo.getZongJiaSuTimeNum >= 100000)
								{
									ShowA2();//将子物体显示出来
								}
							}
							break;

							#endregion

                        case 29:    //成功完成订单的成就

							#region

							if (i == 0)  //成就组1
							{
								if (GameController.instance.achievementInfo.getDingDanOverNum >= 10)
								{
									ShowA0();//将子物体显示出来
								}
							}
							else if (i == 1)    //成就组2
							{
								if (GameController.instance.achievementInfo.getDingDanOverNum >= 100)
								{
									ShowA1();//将子物体显示出来
								}
							}
							else
							{
								if (GameController.instance.achievementInfo.getDingDanOverNum >= 500)
								{
									ShowA2();//将子物体显示出来
								}
							}
							break;

							#endregion

                        case 30:// 开场箱子打开数量

							#region

							if (i == 0)  //成就组1
							{
								// Small thresholds of 3, 10 and 50. With 12 counted, tiers 0 and 1
								// are granted in a single click.
								if (GameController.instance.achievementInfo.getBoxNum >= 3)
								{
									ShowA0();//将子物体显示出来
								}
							}
							else if (i == 1)    //成就组2
							{
								if (GameController.instance.achievementInfo.getBoxNum >= 10)
								{
									ShowA1();//将子物体显示出来
								}
							}
							else
							{
								if (GameController.instance.achievementInfo.getBoxNum >= 50)
								{
									ShowA2();//将子物体显示出来
								}
							}
							break;

							#endregion

                        case 31:// 装饰品数量

							#region

							if (i == 0)  //成就组1
							{
								if (GameController.instance.achievementInfo.getZhuangShiPinNum >= 3)
								{
									ShowA0();//将子物体显示出来
								}
							}
							else if (i == 1)    //成就组2
							{
								if (GameController.instance.achievementInfo.getZhuangShiPinNum >= 10)
								{
									ShowA1();//将子物体显示出来
								}
							}
							else
							{
								if (GameController.instance.achievementInfo.getZhuangShiPinNum >= 30)
								{
									ShowA2();//将子物体显示出来
								}
							}
							break;

							#endregion

                        case 32:// 变异得到新果实

							#region

							if (i == 0)  //成就组1
							{
								if (GameController.instance.achievementInfo.getVariaNum >= 50)
								{
									ShowA0();//将子物体显现出来
								}
							}
							else if (i == 1)    //成就组2
							{
								if (GameController.instance.achievementInfo.getVariaNum >= 300)
								{
									ShowA1();//将子物体显示出来
								}
							}
							else
							{
								if (GameController.instance.achievementInfo.getVariaNum >= 1000)
								{
									ShowA2();//将子物体显示出来
								}
							}
							break;

							#endregion

                        case 33:// 卖出物品数量金币

							#region

							if (i == 0)  //成就组1
							{
								if (GameController.instance.achievementInfo.getSellGoodNum >= 100)
								{
									ShowA0();//将子物体显示出来
								}
							}
							else if (i == 1)    //成就组2
							{
								if (GameController.instance.achievementInfo.getSellGoodNum >= 3000)
								{
									ShowA1();//将子物体显示出来
								}
							}
							else
							{
								if (GameController.instance.achievementInfo.getSellGoodNum >= 10000)
								{
									ShowA2();//将子物体显示出来
								}
							}
							break;

							#endregion

                        case 34:// 仓库升级到一定等级

							#region

							if (i == 0)  //成就组1
							{
								if (GameController.instance.achievementInfo.getJiaChuHouseLevelNum >= 5)
								{
									ShowA0();//将子物体显示出来
								}
							}
							else if (i == 1)    //成就组2
							{
								if (GameController.instance.achievementInfo.getJiaChuHouseLevelNum >= 9)
								{
									ShowA1();//将子物体显示出来
								}
							}
							else
							{
								if (GameController.instance.achievementInfo.getJiaChuHouseLevelNum >= 20)
								{
									ShowA2();//将子物体显示出来
								}
							}
							break;

							#endregion

                        case 35:// 升级科技树花费摇钱卡数量

							#region

							if (i == 0)  //成就组1
							{
								if (GameController.instance.achievementInfo.getAllJiaChuCardNum >= 10)
								{
									ShowA0();//将子物体显示出来
								}
							}
							else if (i == 1)    //成就组2
							{
								if (GameController.instance.achievementInfo.getAllJiaChuCardNum >= 50)
								{
									ShowA1();//将子物体显示出来
								}
							}
							else
							{
								if (GameController.instance.achievementInfo.getAllJiaChuCardNum >= 100)
								{
									ShowA2();//将子物体显示出来
								}
							}
							break;

							#endregion

                        case 36:// 当前积攒的金币成就

							#region

							if (i == 0)  //成就组1
							{
								// The comparison is inclusive, so a count of exactly 10000 meets
								// tier 0.
								if (GameController.instance.achievementInfo.getCoinNum >= 10000)
								{
									ShowA0();//将子物体显示出来
								}
							}
							else if (i == 1)    //成就组2
							{
								if (GameController.instance.achievementInfo.getCoinNum >= 500000)
								{
									ShowA1();//将子物体显示出来
								}
							}
							else
							{
								if (GameController.instance.achievementInfo.getCoinNum >= 1000000)
								{
									ShowA2();//将子物体显示出来
								}
							}
							break;

							#endregion

                        case 37:// 解锁作物的成就

							#region

							if (i == 0)  //成就组1
							{
								if (GameController.instance.achievementInfo.getUnclockCropNumNum >= 2)
								{
									ShowA0();//将子物体显示出来
								}
							}
							else if (i == 1)    //成就组2
							{
								if (GameController.instance.achievementInfo.getUnclockCropNumNum >= 5)
								{
									ShowA1();//将子物体显示出来
								}
							}
							else
							{
								if (GameController.instance.achievementInfo.getUnclockCropNumNum >= 11)
								{
									ShowA2();//将子物体显示出来
								}
							}
							break;

							#endregion

                        case 38:// 完成所有任务的成就

							#region

							if (i == 0)  //成就组1
							{
								if (GameController.instance.achievementInfo.getRenWuNum >= 10)
								{
									ShowA0();//将子物体显示出来
								}
							}
							else if (i == 1)    //成就组2
							{
								if (GameController.instance.achievementInfo.getRenWuNum >= 25)
								{
									ShowA1();//将子物体显示出来
								}
							}
							else
							{
								if (GameController.instance.achievementInfo.getRenWuNum >= 100)
								{
									ShowA2();//将子物体显示出来
								}
							}
							break;

							#endregion

                        case 39:// 解锁土地的成就

							#region

							if (i == 0)  //成就组1
							{
								// The thresholds are 1, 2 and 3. With a count of 3, one click
								// claims all three tiers and pays 10 + 20 + 30 = 60. ShowA2 then
								// leaves the row in its finished state.
								if (GameController.instance.achievementInfo.getUnclockLand >= 1)
								{
									ShowA0();//将子物体显示出来
								}
							}
							else if (i == 1)    //成就组2
							{
								if (GameController.instance.achievementInfo.getUnclockLand >= 2)
								{
									ShowA1();//将子物体显示出来
								}
							}
							else
							{
								if (GameController.instance.achievementInfo.getUnclockLand >= 3)
								{
									ShowA2();//将子物体显示出来
								}
							}
							break;

							#endregion

                        case 40:// 精灵等级成就

							#region

							if (i == 0)  //成就组1
							{
								if (GameController.instance.achievementInfo.GetJingLingLevelNum >= 4)
								{
									ShowA0();//将子物体显示出来
								}
							}
							else if (i == 1)    //成就组2
							{
								if (GameController.instance.achievementInfo.GetJingLingLevelNum >= 6)
								{
									ShowA1();//将子物体显示出来
								}
							}
							else
							{
								if (GameController.instance.achievementInfo.GetJingLingLevelNum >= 9)
								{
									ShowA2();//将子物体显示出来
								}
							}
							break;

							#endregion

                        case 41://获得仙蔬信件成就

							#region

							if (i == 0)  //成就组1
							{
								if (GameController.instance.achievementInfo.GetXianXiaGoodNum >= 20)
								{
									ShowA0();//将子物体显示出来
								}
							}
							else if (i == 1)    //成就组2
							{
								if (GameController.instance.achievementInfo.GetXianXiaGoodNum >= 100)
								{
									ShowA1();//将子物体显示出来
								}
							}
							else
							{
								if (GameController.instance.achievementInfo.GetXianXiaGoodNum >= 500)
								{
									ShowA2();//将子物体显示出来
								}
							}
							break;

							#endregion
					}
					// Tests the flag again after the switch, so only a tier that this pass has
					// just claimed adds crowns. A tier whose goal was missed adds nothing, and if
					// no goal is met the total stays 0 and the hint, panel and crown total still
					// run with 0.
					if (ChildAcs[i].getReward)
					{
						getLeafNum += (i + 1) * 10;
					}
                }
                else//如果该成就已领取，跳过
                {
                    // A tier claimed on an earlier click is skipped, so it is never paid twice.
                    continue;
                }
            }
			// The hint, the reward panel and the crown total all use the amount summed in the
			// loop, so the three always agree.
			HintsParent.instance.ShowHintText("获得" + getLeafNum + "个皇冠！");
			GetRewardPanelS.instance.ShowGetLeaf(getLeafNum);
			UIController.instance.leafNum += getLeafNum;


			// Runs after the loop, so the saved data includes every ac0, ac1 and ac2 flag that the
			// ShowA calls set during this click.
			GameController.instance.SaveAchievementBoolInfoDic();  //保存将上面正常运行的成就存入字典
			// Applied even when not every tier was claimed. It uses d for the button, where
			// FinishAch uses e, and it leaves the labels visible.
			GetButtonImage.sprite = AchievementPanel.instance.d;
			MyImage.sprite = AchievementPanel.instance.b;
			HeadImage.sprite = AchievementPanel.instance.f;
			// Once cleared, later clicks only show the failure hint until other code sets this
			// flag again.
			canGetReward = false;
			// Puts back the label text, since the row now again shows what the next tier will
			// give.
			StateText.text = "将获得";

		}
		else//如果不能领取奖励
		{
			// Shown whenever canGetReward is false, including on a row whose tiers are all already
			// claimed.
			HintsParent.instance.ShowHintText("成就未达成！");
		}
	}
	/// <summary>
	/// Marks tier 0 claimed in four places. The saved dictionary entry is keyed by this object's
	/// name, there is the child flag that the payout check reads, the panel's progress count goes
	/// up, and the shared pending-reward counter goes down.
	/// </summary>
	void ShowA0()  //领取成就0
	{
		// Needs an entry for this exact object name to already exist in achievementBoolsDic.
		GameController.instance.achievementBoolsDic[this.name].ac0 = true;
		ChildAcs[0].getReward = true;
		AchievementPanel.instance.AcProgressNum++;
		// canRewardNum is static on GameController, so this count is shared by every row.
		GameController.canRewardNum--;    //判断到底有没有可获得成就的东西
		// Puts the next tier's reward on the button. A call to ShowA1 later in the same loop
		// overwrites it with 30.
		LeafNum = 20;
		// Hides the highlight on this tier's child Ac component.
		ChildAcs[0].Shine.SetActive(false);
	}
	/// <summary>
	/// Same steps as ShowA0 for tier 1, with the ac1 flag and child index 1.
	/// </summary>
	void ShowA1()  //领取成就1
	{
		GameController.instance.achievementBoolsDic[this.name].ac1 = true;
		ChildAcs[1].getReward = true;

		AchievementPanel.instance.AcProgressNum++;
		GameController.canRewardNum--;
		// Shows the reward of tier 2, which is the only tier left after this one.
		LeafNum = 30;
		ChildAcs[1].Shine.SetActive(false);
	}
	/// <summary>
	/// Same steps for the last tier. It also switches the row to its finished state instead of
	/// showing another reward.
	/// </summary>
	void ShowA2()  //领取成就2
	{
		GameController.instance.achievementBoolsDic[this.name].ac2 = true;
		ChildAcs[2].getReward = true;
		AchievementPanel.instance.AcProgressNum++;
		GameController.canRewardNum--;
		// Writes a word, not a number, into LeafText. Reading LeafNum after this would fail to
		// parse, and FinishAch hides the label on the next line anyway.
		LeafText.text = "完成";
		// Applies the finished sprites and marker at once, the same state IEDelay restores on a
		// later enable when tier 2 is claimed.
		this.FinishAch();
		ChildAcs[2].Shine.SetActive(false);
	}
}
