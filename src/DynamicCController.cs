/*
 * Spawns and manages the farm's random scenery and time-boost effects. StartCreate loads sprites
 * and materials, then starts IEDC, a one-second loop that drops at most two reward boxes near
 * ZhuRenHouse and grows clusters of grass, stone or dead-wood tiles by random walks that
 * CheckIsOkPos keeps clear of colliders; IECMDF places fish and toggles water particles once.
 * Assigning TargetSr applies the current card's boost (selected by wateTypeTime, sized by
 * addTimeNum) to the object under it, outlines it and runs the IEDD bounce. The counts allNowNum
 * and allMaxNum and the cursor randonV3 are static, so they are shared across instances.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DynamicCController : MonoBehaviour {
	/// <summary>
	/// Set in Awake, so it refers to whichever instance woke last.
	/// </summary>
	public  static DynamicCController instance;
	private Scoop _ChildScoop;
	/// <summary>
	/// This and the next three properties look up a child by name on first use and cache it;
	/// Unity's null check also triggers a fresh lookup after the cached object is destroyed.
	/// </summary>
	public Scoop ChildScoop{
		get{
			if (_ChildScoop == null) {
				_ChildScoop = transform.Find ("Scoop").GetComponent<Scoop> ();
			}
			return _ChildScoop;
		}
	}
	private GameObject _BianJiePre;
	public GameObject BianJiePre{
		get{
			if (_BianJiePre == null) {
				_BianJiePre = transform.Find ("BianJiePre").gameObject;
			}
			return _BianJiePre;
		}
	}
	private SpriteRenderer _OneOnePlaySR;
	public SpriteRenderer OneOnePlaySR{
		get{
			if (_OneOnePlaySR == null) {
				_OneOnePlaySR = transform.Find ("OneOnePlay").GetComponent<SpriteRenderer> ();
			}
			return _OneOnePlaySR;
		}
	}
	private Transform _AllBianJiePa;
	public Transform AllBianJiePa{
		get{
			if (_AllBianJiePa == null) {
				_AllBianJiePa = transform.Find ("AllBianJiePa");
			}
			return _AllBianJiePa;
		}
	}

	public OODressMove targetOODressMove;
	public TTDressMove targetTTDressMove;

	private void Awake(){
		instance = this;
	}
	/// <summary>
	/// Tile cap and current tile count; IEDC grows tiles only while allNowNum &lt; allMaxNum, and
	/// CreateGrass adds one per tile.
	/// </summary>
	public static int allMaxNum;
	public static int allNowNum;
	/// <summary>
	/// IEDC runs synchronously up to its first yield, which is inside a two-second wait (IECMDF
	/// waits one second first). That is why the fields assigned after this call are already set by
	/// the time either coroutine reads them.
	/// </summary>
	public void StartCreate () {
		grassSprites = Resources.LoadAll<Sprite> ("Pictures/TerrainLands/VariaLand/Grass");
		stoneSprites = Resources.LoadAll<Sprite> ("Pictures/TerrainLands/VariaLand/Stone");
		deadWoodSprites = Resources.LoadAll<Sprite> ("Pictures/TerrainLands/VariaLand/DeadWood");

		StartCoroutine (IEDC ());
		// Starts above any value allMaxNum can take (20 to 40), so no tiles grow until this count
		// is brought below the cap.
		allNowNum = 100;
		showCropTarget = transform.Find ("ShowCropTarget");
		outLine = Resources.Load<Material> ("Materials/OutLine");
		spriteDefault = Resources.Load<Material> ("Materials/SpriteDefault");
		// Integer Range excludes the upper bound, so the countdown is 20 to 100 one-second ticks.
		waitForCreateGrass = Random.Range (20, 101);
	}
	Sprite[] grassSprites;
	Sprite[] stoneSprites;
	Sprite[] deadWoodSprites;
	public Transform showCropTarget;

	public Material outLine;
	public Material spriteDefault;
	/// <summary>
	/// Cursor of the current random walk; each accepted step moves it, and CreateGrass places the
	/// new tile here.
	/// </summary>
	public static Vector3 randonV3;
	bool hadGetpos;
	int nowNum;

	int continueNum;
	/// <summary>
	/// Runs for the life of the object, ticking once a second; every `continue` below just ends the
	/// current tick.
	/// </summary>
	IEnumerator IEDC(){
		StartCoroutine (IECMDF ());

		yield return new WaitForSeconds (2);
		continueNum = 0;
		// Fewer bought crop lands allow more tiles: 0 bought gives 40, 5 gives 35, 20 or more
		// gives 20.
		allMaxNum = 20 + (20 - Mathf.Clamp (GameController.instance.onlyNumId.buyCropLandNum, 0, 20));
		// Range(1,5) yields 1 to 4, so the first box appears after 30, 60, 90 or 120 seconds.
		showBoxTime = UnityEngine.Random.Range(1,5) * 30;
		while (true) {
			yield return new WaitForSeconds (1);
			gameTime++;
			// The threshold rises after each box, and boxNum stops spawning after two while it is
			// not reset.
			if (gameTime > showBoxTime && boxNum < 2) {
				// Early boxes wait 180 or 240 more seconds and later ones 120 or 180. For example,
				// a threshold of 60 fires at gameTime 61 and becomes 240 or 300.
				if (showBoxTime < 200) {
					showBoxTime += UnityEngine.Random.Range (3, 5) * 60;
					GameObject go = Instantiate (Resources.Load<GameObject> ("Prefabs/ToolPrefabs/BoxPre"));
					go.transform.position = new Vector3 (ZhuRenHouse.instance.transform.position.x + 1, ZhuRenHouse.instance.transform.position.y - 1.2f, ZhuRenHouse.instance.transform.position.z - 0.1f);
					StartCoroutine (IEBox ());
				}else{
					showBoxTime += UnityEngine.Random.Range (2, 4) * 60;
					GameObject go = Instantiate (Resources.Load<GameObject> ("Prefabs/ToolPrefabs/BoxPre"));
					go.transform.position = new Vector3 (ZhuRenHouse.instance.transform.position.x + 1, ZhuRenHouse.instance.transform.position.y - 1.2f, ZhuRenHouse.instance.transform.position.z - 0.1f);
					StartCoroutine (IEBox ());
				}
				boxNum++;
			}
			if (allNowNum < allMaxNum) {
				// While set, growth pauses until waitForCreateGrass counts below zero. It starts
				// set, so the first growth also waits out this countdown.
				if (hadClearGrass) {
					waitForCreateGrass--;
					if (waitForCreateGrass < 0) {
						hadClearGrass = false;
					}
				} else {
					// No tiles are placed while LandMove.canMove is true.
					if (!LandMove.canMove) {
						if (!hadGetpos) {
							// A new walk seeds within ±8 by ±4 of the house when there are no crop
							// lands, otherwise within ±6 by ±3 of a random crop land.
							if (GameController.instance.cropLands.Count == 0) {
								randonV3 = ZhuRenHouse.instance.transform.position + new Vector3 (Random.Range (-8f, 8f), Random.Range (-4f, 4f), 0);
							} else {
								randonV3 = TargetLand () + new Vector3 (Random.Range (-6f, 6f), Random.Range (-3f, 3f), 0);
							}
							// A blocked seed is retried on the next tick rather than within this
							// one.
							if (!CheckIsOkPos (randonV3)) {
								continue;
							}
							hadGetpos = true;

						}
						if (hadGetpos) {
							// Each axis gets −1, 0 or 1; the case where both are 0 is skipped
							// without counting as a failure.
							int _intNum1 = Random.Range (-1, 2);
							int _intNum2 = Random.Range (-1, 2);
							float _floatNum1 = 1;
							float _floatNum2 = 1;
							if (_intNum1 == 0 && _intNum2 == 0) {
								continue;
							}
							// Each step is twice the reach of the matching CheckIsOkPos probe:
							// 0.56 vertically, 0.8 horizontally, or (0.4, 0.28) diagonally. For
							// example, (1,−1) moves the cursor by (0.4, −0.28).
							if (_intNum1 == 0) {
								_floatNum1 = 0;
								_floatNum2 *= 0.56f * _intNum2;
							} else if (_intNum2 == 0) {
								_floatNum1 *= 0.8f * _intNum1;
								_floatNum2 = 0;
							} else {
								_floatNum1 *= 0.4f * _intNum1;
								_floatNum2 *= 0.28f * _intNum2;
							}



							if (CheckIsOkPos (randonV3 + new Vector3 (_floatNum1, _floatNum2, 0))) {
								randonV3 += new Vector3 (_floatNum1, _floatNum2, 0);
								CreateGrass ();
								continueNum = 0;
								nowNum++;
								// With createNum 10, a walk places 11 tiles before nowNum exceeds
								// it and a new seed is chosen.
								if (nowNum > createNum) {
									hadGetpos = false;
									nowNum = 0;
								}
							} else {
								continueNum++;
								// Eleven blocked steps in a row without a success abandon the walk
								// and force a new seed.
								if (continueNum > 10) {
									hadGetpos = false;
									continueNum = 0;
								}
							}
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Shows the camera's BoxPar for 10 seconds, then moves it far to the right for 10 more before
	/// disabling it. Overlapping runs share the same object.
	/// </summary>
	IEnumerator IEBox(){
		CameraMoveAndSize.instance.BoxPar.transform.localPosition = Vector3.forward * 10;
		CameraMoveAndSize.instance.BoxPar.SetActive (true);
		yield return new WaitForSeconds (10);
		CameraMoveAndSize.instance.BoxPar.transform.localPosition = Vector3.right * 1000;
		yield return new WaitForSeconds (10);
		CameraMoveAndSize.instance.BoxPar.SetActive (false);
	}
	int createNum = 10;

	public bool hadClearGrass = true;

	void CreateGrass(){
		// Range(1,11) gives 1 to 10: values 1 to 7 give grass (70%), 8 and 9 give stone (20%), and
		// 10 gives dead wood (10%). The sprite indices assume at least two grass, three stone and
		// two dead-wood sprites.
		int typeNum = Random.Range (1, 11);
		GameObject tempGo;
		if (typeNum < 8) {
			tempGo = PoolManager.CreatObj ("Prefabs/DynamicCPre/GrassLand");
			Varia varia = tempGo.GetComponent<Varia> ();
			varia.typeNum = 0;
			varia.SR.sprite = grassSprites [Random.Range (0, 2)];
		} else if (typeNum < 10) {
			tempGo = PoolManager.CreatObj ("Prefabs/DynamicCPre/StoneLand");
			Varia varia = tempGo.GetComponent<Varia> ();
			varia.typeNum = 1;

			varia.SR.sprite = stoneSprites [Random.Range (0, 3)];
		} else {
			tempGo = PoolManager.CreatObj ("Prefabs/DynamicCPre/DeadWoodLand");
			Varia varia = tempGo.GetComponent<Varia> ();
			varia.typeNum = 2;

			varia.SR.sprite = deadWoodSprites [Random.Range (0, 2)];
		}
		allNowNum++;

		tempGo.transform.SetParent (transform);
		// Depth comes from x, so tiles further right get a smaller z; x = 2 gives z = −4.2 and x =
		// −2 gives −3.8.
		tempGo.transform.position = new Vector3 (randonV3.x, randonV3.y, (-randonV3.x - 40) / 10);

	}

	Vector3 targetLandPos;
	/// <summary>
	/// Picks a random crop land and also caches its position in targetLandPos. The caller ensures
	/// the list is non-empty.
	/// </summary>
	Vector3 TargetLand(){
		targetLandPos = GameController.instance.cropLands [Random.Range (0, GameController.instance.cropLands.Count)].transform.position;
		return targetLandPos;
	}

	/// <summary>
	/// Casts eight short lines from pos, right, left, up, down and along the four diagonals. Any
	/// collider hit rejects the position, which keeps new tiles off existing colliders.
	/// </summary>
	bool CheckIsOkPos(Vector3 pos){
		RaycastHit2D resultStu = Physics2D.Linecast (pos, pos + Vector3.right * 0.4f);
		if (resultStu.collider != null) {
			return false;
		}
		resultStu = Physics2D.Linecast (pos, pos + new Vector3 (0.2f, 0.14f, 0));
		if (resultStu.collider != null) {
			return false;
		}
		resultStu = Physics2D.Linecast (pos, pos + Vector3.up * 0.28f);
		if (resultStu.collider != null) {
			return false;
		}
		resultStu = Physics2D.Linecast (pos, pos + new Vector3 (-0.2f, 0.14f, 0));
		if (resultStu.collider != null) {
			return false;
		}
		resultStu = Physics2D.Linecast (pos, pos + Vector3.left * 0.4f);
		if (resultStu.collider != null) {
			return false;
		}
		resultStu = Physics2D.Linecast (pos, pos + new Vector3 (-0.2f, -0.14f, 0));
		if (resultStu.collider != null) {
			return false;
		}
		resultStu = Physics2D.Linecast (pos, pos + Vector3.down * 0.28f);
		if (resultStu.collider != null) {
			return false;
		}
		resultStu = Physics2D.Linecast (pos, pos + new Vector3 (0.2f, -0.14f, 0));
		if (resultStu.collider != null) {
			return false;
		}
		return true;
	}

	/// <summary>
	/// The coin appears at the given transform, but the sound plays at this controller's position.
	/// </summary>
	public void CleanGetReward(Transform myTransform){
		GameObject go = PoolManager.CreatObj ("Prefabs/ToolPrefabs/CoinPre");
		go.transform.position = myTransform.position;
		AudioController.Play (Resources.Load<AudioClip> ("AudioRes/Tool/CoinReward"), transform.position, false, DontDisScript.instance.otherVolume);
	}

	IEnumerator IECMDF(){
		yield return new WaitForSeconds(1);
		int lll = 0;
		// Integer division places one fish per full ten water tiles, so 25 waters give 2 fish and
		// fewer than 10 give none. Positions are drawn independently and may repeat.
		lll = GameController.instance.waters.Count / 10;
		for (int i = 0; i < lll; i++) {
			GameObject tempGo = Instantiate (Resources.Load<GameObject> ("Prefabs/Animals/Fish"));
			tempGo.transform.position = GameController.instance.waters [Random.Range (0, GameController.instance.waters.Count)].transform.position;
		}

		yield return null;
		// Runs one frame after the fish are placed, with a one-in-three chance for each water
		// particle object.
		FreshWaterP (1);
	}
	public void FreshWaterP(int proNum){
		int tempNum = GameController.instance.waterPars.Count;
		for (int i = 0; i < tempNum; i++) {
			// Range(0,3) yields 0, 1 or 2, so each object is active with probability proNum/3: 0
			// disables all, and 3 or more enables all.
			if (Random.Range (0, 3) < proNum) {
				GameController.instance.waterPars [i].SetActive (true);
			} else {
				GameController.instance.waterPars [i].SetActive (false);
			}
		}

	}
	SpriteRenderer _TargetSr;
	int gameTime;
	int showBoxTime;
	public int boxNum;
	public int waitForCreateGrass;
	/// <summary>
	/// Assigning a sprite moves the highlight to it. The previous target is restored to the default
	/// material and scale and its bounce is stopped.
	/// </summary>
	public SpriteRenderer TargetSr{
		get{
			return _TargetSr;
		}
		set{
			// The boost is applied to the new value only when a previous target exists, so the
			// first assignment just highlights.
			if (_TargetSr != null) {
				_TargetSr.material = spriteDefault;
				_TargetSr.transform.localScale = Vector3.one;
				if (cdd != null) {
					StopCoroutine (cdd);
				}
				// wateTypeTime selects the boost: 1 crops, 2 trees, 3 livestock, 4 bee houses; any
				// other value boosts nothing.
				switch (wateTypeTime) {
				case 1:
					CropItem cropItem = value.GetComponent<CropItem>();
					// Only non-other crops that are still growing are boosted, by cutting
					// addTimeNum from their remaining time.
					if (cropItem.cropType != CropType.other && cropItem.timeNum > 0) {
						//加速成功
						if (cD == null) {
							// cD gates the hint so that boosts landing within IED's 0.3-second
							// delay produce a single message.
							cD = StartCoroutine (IED ());
						}

						cropItem.timeNum -= addTimeNum;
						GameController.instance.achievementInfo.getZongJiaSuTimeNum += addTimeNum;
						nowCardItem.JJByDrag ();
						switch (cropItem.cropType) {
						case CropType.xiaomai:
							PoolManager.CreatObj ("Prefabs/ParticlePres/xiaomai_js").transform.position = cropItem.transform.position;
							break;
						case CropType.baoxincai:
							PoolManager.CreatObj ("Prefabs/ParticlePres/baoxincai_js").transform.position = cropItem.transform.position;
							break;
						case CropType.youcaihua:
							PoolManager.CreatObj ("Prefabs/ParticlePres/youcaihua_js").transform.position = cropItem.transform.position;
							break;
						case CropType.fanqie:
							PoolManager.CreatObj ("Prefabs/ParticlePres/fanqie_js").transform.position = cropItem.transform.position;
							break;
						case CropType.mianhua:
							PoolManager.CreatObj ("Prefabs/ParticlePres/mianhua_js").transform.position = cropItem.transform.position;
							break;
						case CropType.qingjiao:
							PoolManager.CreatObj ("Prefabs/ParticlePres/qingjiao_js").transform.position = cropItem.transform.position;
							break;
						case CropType.putao:
							PoolManager.CreatObj ("Prefabs/ParticlePres/putao_js").transform.position = cropItem.transform.position;
							break;
						case CropType.xunyicao:
							PoolManager.CreatObj ("Prefabs/ParticlePres/xunyicao_js").transform.position = cropItem.transform.position;
							break;
						case CropType.lanmei:
							PoolManager.CreatObj ("Prefabs/ParticlePres/lanmei_js").transform.position = cropItem.transform.position;
							break;
						case CropType.nangua:
							PoolManager.CreatObj ("Prefabs/ParticlePres/nangua_js").transform.position = cropItem.transform.position;
							break;
						case CropType.xiangrikui:
							PoolManager.CreatObj ("Prefabs/ParticlePres/xiangrikui_js").transform.position = cropItem.transform.position;
							break;
						}

						// Checked after JJByDrag; once the card has no items left, achievements
						// are saved and cardIsOver tells the code below to drop the outline.
						if (nowCardItem.itemNum <= 0) {
							GameController.instance.SaveAchievementInfoDic ();
							cardIsOver = true;
						}
						GameController.instance.NowAC = AudioController.Play (Resources.Load<AudioClip> ("AudioRes/Tool/addtime"), cropItem.transform.position, false, DontDisScript.instance.otherVolume);
					}
					break;
				case 2:
					TreeItem treeItem = value.GetComponent<TreeItem> ();
					// A tree still growing has its remaining time cut. Once grown, the boost
					// instead advances jieGuoTime, but only while it is below jieGuoAllTime.
					if (treeItem.timeNum > 0) {
						//加速成功
						if (cD == null) {
							cD = StartCoroutine (IED ());
						}

						treeItem.timeNum -= addTimeNum;

						GameController.instance.achievementInfo.getZongJiaSuTimeNum += addTimeNum;
						nowCardItem.JJByDrag ();

						PoolManager.CreatObj ("Prefabs/ParticlePres/tree_js").transform.position = treeItem.transform.position;

						if (nowCardItem.itemNum <= 0) {
							GameController.instance.SaveAchievementInfoDic ();
							cardIsOver = true;
						}
						GameController.instance.NowAC = AudioController.Play (Resources.Load<AudioClip> ("AudioRes/Tool/addtime"), treeItem.transform.position, false, DontDisScript.instance.otherVolume);
					} else if (treeItem.jieGuoTime < treeItem.jieGuoAllTime) {
						//加速成功
						if (cD == null) {
							cD = StartCoroutine (IED ());
						}
						treeItem.jieGuoTime += addTimeNum;

						GameController.instance.achievementInfo.getZongJiaSuTimeNum += addTimeNum;
						nowCardItem.JJByDrag ();

						PoolManager.CreatObj ("Prefabs/ParticlePres/tree_js").transform.position = treeItem.transform.position;

						if (nowCardItem.itemNum <= 0) {
							GameController.instance.SaveAchievementInfoDic ();
							cardIsOver = true;
						}
						GameController.instance.NowAC = AudioController.Play (Resources.Load<AudioClip> ("AudioRes/Tool/addtime"), treeItem.transform.position, false, DontDisScript.instance.otherVolume);
					}
					break;
				case 3:
					Livestock animal = value.GetComponent<Livestock> ();
					switch (animal.livestockType) {
					case LivestockType.chicken:
						Chicken chicken = animal.GetComponent<Chicken>();
						// Each animal type is boosted only while its NowPlayAnimNum is below 7,
						// and the boost is added to the shared Livestock.HaveChildTime.
						if (chicken.NowPlayAnimNum < 7) {
							//加速成功
							if (cD == null) {
								cD = StartCoroutine (IED ());
							}
							animal.HaveChildTime += addTimeNum;

							GameController.instance.achievementInfo.getZongJiaSuTimeNum += addTimeNum;
							nowCardItem.JJByDrag ();
							if (nowCardItem.itemNum <= 0) {
								GameController.instance.SaveAchievementInfoDic ();
								cardIsOver = true;
							}

							PoolManager.CreatObj ("Prefabs/ParAdd/dongwu_js").transform.position = chicken.transform.position;
							GameController.instance.NowAC = AudioController.Play (Resources.Load<AudioClip> ("AudioRes/Tool/addtime"), chicken.transform.position, false, DontDisScript.instance.otherVolume);
						}
						break;
					case LivestockType.cow:
						Cow cow = animal.GetComponent<Cow>();
						if (cow.NowPlayAnimNum < 7) {
							//加速成功
							if (cD == null) {
								cD = StartCoroutine (IED ());
							}
							animal.HaveChildTime += addTimeNum;

							GameController.instance.achievementInfo.getZongJiaSuTimeNum += addTimeNum;
							nowCardItem.JJByDrag ();
							if (nowCardItem.itemNum <= 0) {
								GameController.instance.SaveAchievementInfoDic ();
								cardIsOver = true;
							}

							PoolManager.CreatObj ("Prefabs/ParAdd/dongwu_js").transform.position = cow.transform.position;
							GameController.instance.NowAC = AudioController.Play (Resources.Load<AudioClip> ("AudioRes/Tool/addtime"), cow.transform.position, false, DontDisScript.instance.otherVolume);
						}
						break;
					case LivestockType.pig:
						Pig pig = animal.GetComponent<Pig>();
						if (pig.NowPlayAnimNum < 7) {
							//加速成功
							if (cD == null) {
								cD = StartCoroutine (IED ());
							}
							animal.HaveChildTime += addTimeNum;

							GameController.instance.achievementInfo.getZongJiaSuTimeNum += addTimeNum;
							nowCardItem.JJByDrag ();
							if (nowCardItem.itemNum <= 0) {
								GameController.instance.SaveAchievementInfoDic ();
								cardIsOver = true;
							}

							PoolManager.CreatObj ("Prefabs/ParAdd/dongwu_js").transform.position = pig.transform.position;
							GameController.instance.NowAC = AudioController.Play (Resources.Load<AudioClip> ("AudioRes/Tool/addtime"), pig.transform.position, false, DontDisScript.instance.otherVolume);
						}
						break;
					case LivestockType.sheep:
						Sheep sheep = animal.GetComponent<Sheep>();
						if (sheep.NowPlayAnimNum < 7) {
							//加速成功
							if (cD == null) {
								cD = StartCoroutine (IED ());
							}
							animal.HaveChildTime += addTimeNum;

							GameController.instance.achievementInfo.getZongJiaSuTimeNum += addTimeNum;
							nowCardItem.JJByDrag ();
							if (nowCardItem.itemNum <= 0) {
								GameController.instance.SaveAchievementInfoDic ();
								cardIsOver = true;
							}

							PoolManager.CreatObj ("Prefabs/ParAdd/dongwu_js").transform.position = sheep.transform.position;
							GameController.instance.NowAC = AudioController.Play (Resources.Load<AudioClip> ("AudioRes/Tool/addtime"), sheep.transform.position, false, DontDisScript.instance.otherVolume);
						}
						break;
					case LivestockType.alpaca:
						Alpaca alpaca = animal.GetComponent<Alpaca>();
						if (alpaca.NowPlayAnimNum < 7) {
							//加速成功
							if (cD == null) {
								cD = StartCoroutine (IED ());
							}
							animal.HaveChildTime += addTimeNum;

							GameController.instance.achievementInfo.getZongJiaSuTimeNum += addTimeNum;
							nowCardItem.JJByDrag ();
							if (nowCardItem.itemNum <= 0) {
								GameController.instance.SaveAchievementInfoDic ();
								cardIsOver = true;
							}

							PoolManager.CreatObj ("Prefabs/ParAdd/dongwu_js").transform.position = alpaca.transform.position;
							GameController.instance.NowAC = AudioController.Play (Resources.Load<AudioClip> ("AudioRes/Tool/addtime"), alpaca.transform.position, false, DontDisScript.instance.otherVolume);
						}
						break;
					}
					break;
				case 4:
					//加速蜂蜜时间
					ClickBeeHouse beeHouse = value.GetComponentInChildren<ClickBeeHouse>();
					// Boosts only while honeyTime is below 7200; a single boost can push it past
					// that value.
					if (beeHouse.honeyTime < 7200) {
						//加速成功
						if (cD == null) {
							cD = StartCoroutine (IED ());
						}
						beeHouse.honeyTime += addTimeNum;

						GameController.instance.achievementInfo.getZongJiaSuTimeNum += addTimeNum;
						nowCardItem.JJByDrag ();
						if (nowCardItem.itemNum <= 0) {
							GameController.instance.SaveAchievementInfoDic ();
							cardIsOver = true;
						}

						PoolManager.CreatObj ("Prefabs/ParAdd/dongwu_js").transform.position = beeHouse.transform.position;
						GameController.instance.NowAC = AudioController.Play (Resources.Load<AudioClip> ("AudioRes/Tool/addtime"), beeHouse.transform.position, false, DontDisScript.instance.otherVolume);
					}
					break;
				}
			}
			// An exhausted card leaves the target unoutlined and sets CardItem.canAddTime again;
			// otherwise the outline marks the current target.
			if (cardIsOver) {
				cardIsOver = false;

				CardItem.canAddTime = true;
				value.material = spriteDefault;
			} else {
				value.material = outLine;
			}
			// Started by name so that StopCoroutine on cdd can cancel it on the next assignment.
			cdd = StartCoroutine ("IEDD", value.transform);
			_TargetSr = value;
		}
	}
	Coroutine cD;
	Coroutine cdd;
	/// <summary>
	/// Shows the success hint 0.3 seconds after the first boost, then clears cD so a later boost
	/// can show another hint.
	/// </summary>
	IEnumerator IED(){
		yield return new WaitForSeconds (0.3f);
		// Integer division truncates to whole minutes: addTimeNum 600 shows 10, and 90 shows 1.
		HintsParent.instance.ShowHintText ("成功加速" + (addTimeNum / 60) + "分钟!");
		cD = null;
	}
	/// <summary>
	/// Squash-and-stretch bounce: Y changes at 3 per second and X at 0.5 per second. Phases
	/// alternate until Y passes 1.2, 0.9, 1.1, 0.95 and 1 in turn. Each phase yields before its
	/// first change, so every step uses that frame's deltaTime.
	/// </summary>
	IEnumerator IEDD(Transform tempTran){
		float scaleX = 1;
		float scaleY = 1;
		do {
			yield return null;
			scaleX += Time.deltaTime * 0.5f;
			scaleY += Time.deltaTime * 3;
			tempTran.localScale = new Vector3 (scaleX, scaleY, 1);
		} while(scaleY <= 1.2f);

		do {
			yield return null;
			scaleX -= Time.deltaTime * 0.5f;
			scaleY -= Time.deltaTime * 3;
			tempTran.localScale = new Vector3 (scaleX, scaleY, 1);
		} while(scaleY >= 0.9f);

		do {
			yield return null;
			scaleX += Time.deltaTime * 0.5f;
			scaleY += Time.deltaTime * 3;
			tempTran.localScale = new Vector3 (scaleX, scaleY, 1);
		} while(scaleY <= 1.1f);

		do {
			yield return null;
			scaleX -= Time.deltaTime * 0.5f;
			scaleY -= Time.deltaTime * 3;
			tempTran.localScale = new Vector3 (scaleX, scaleY, 1);
		} while(scaleY >= 0.95f);
		do {
			yield return null;
			scaleX += Time.deltaTime * 0.5f;
			scaleY += Time.deltaTime * 3;
			tempTran.localScale = new Vector3 (scaleX, scaleY, 1);
		} while(scaleY <= 1f);

		// Snaps back to exact unit scale, since the phases overshoot their thresholds by up to one
		// frame's step.
		tempTran.localScale = Vector3.one;
	}
	public GameObject lastAddTimeObj;
	public CardItem nowCardItem;
	/// <summary>
	/// Boost kind read by the TargetSr setter; see its switch for the mapping.
	/// </summary>
	public int wateTypeTime;
	/// <summary>
	/// Amount added or removed per boost; the hint divides it by 60 and reports minutes, so it is
	/// in seconds.
	/// </summary>
	public int addTimeNum;
	/// <summary>
	/// Set when the card runs out during a boost and cleared in the same assignment after the
	/// outline decision.
	/// </summary>
	bool cardIsOver = false;
}
