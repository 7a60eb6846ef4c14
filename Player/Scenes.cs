// Each scene's objects, as the absent scene files would hold them: the root objects and the
// children that code reaches through X.instance or by transform.Find before anything creates
// them, with the scripts the scene attaches and whether each starts active. A root's subtree is
// built while the root is switched off, then the roots are switched on in Unity's execution order
// (GameController first), so every Awake runs before the first frame's Start. Fields that Unity's
// inspector would set keep their defaults.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Player
{
    public static class Scenes
    {
        public static readonly string[] Names = { "Boot", "GameGoOn", "MasterHouse" };

        static readonly List<GameObject> roots = new List<GameObject>();

        public static void Build(int scene)
        {
            roots.Clear();
            switch (scene)
            {
                case 0: Boot(); break;
                case 1: Farm(); break;
                case 2: House(); break;
            }
            foreach (GameObject root in roots) root.SetActive(true);
            // The house's shop starts closed but awake: Unlock2/Unlock3 reach it through its instance.
            if (scene == 2) houseShop.SetActive(false);
        }

        /// <summary>
        /// Whether an object lies on the house's canvas, which is laid out in world units (the
        /// farm's canvas is in screen pixels).
        /// </summary>
        public static bool WorldSpaceUI(GameObject go)
        {
            return go.transform.root.name == "MasterHouseUIController";
        }

        /// <summary>A root object, switched off until the whole scene is built.</summary>
        static GameObject Root(string name, params Type[] scripts)
        {
            GameObject go = new GameObject(name);
            go.SetActive(false);
            roots.Add(go);
            return Add(go, scripts);
        }

        /// <summary>The object at a path under a parent, made if missing, with the scripts given.</summary>
        static GameObject Child(GameObject parent, string path, params Type[] scripts)
        {
            return Add(parent.transform.Find(path).gameObject, scripts);
        }

        /// <summary>As Child, for an object that starts switched off.</summary>
        static GameObject Off(GameObject parent, string path, params Type[] scripts)
        {
            GameObject go = Child(parent, path, scripts);
            go.SetActive(false);
            return go;
        }

        static GameObject Add(GameObject go, Type[] scripts)
        {
            foreach (Type t in scripts) go.AddComponent(t);
            return go;
        }

        /// <summary>A label's text as the scene shows it before code writes one (the code reads numbers back from labels).</summary>
        static void Label(GameObject parent, string path, string text)
        {
            Child(parent, path).GetComponent<UnityEngine.UI.Text>().text = text;
        }

        /// <summary>A slider's range as the scene sets it.</summary>
        static void Range(GameObject parent, string path, float max)
        {
            Child(parent, path).GetComponent<UnityEngine.UI.Slider>().maxValue = max;
        }

        static GameObject At(GameObject go, float x, float y)
        {
            go.transform.position = new Vector3(x, y, 0);
            return go;
        }

        /// <summary>The boot scene: the persistent object (DontDisScript beside ResManager).</summary>
        static void Boot()
        {
            Prefabs.Fill();
            Root("DontDis", typeof(DontDisScript), typeof(ResManager));
        }

        /// <summary>The farm, "GameGoOn".</summary>
        static void Farm()
        {
            GameObject game = Root("GameController", typeof(GameController));
            GameObject cam = Child(game, "Main Camera", typeof(Camera), typeof(CameraMoveAndSize));
            cam.tag = "MainCamera";
            cam.transform.position = new Vector3(0, 0, -20);
            Child(cam, "CoinObj");
            Child(cam, "StoreButtonObj");
            Child(cam, "Pars");
            foreach (string name in new[] { "BuyDeBG", "EditOver1", "BoxPar", "MaoBG", "MaoSR" }) Off(cam, name);
            Child(game, "HouseShadow", typeof(SpriteRenderer));

            foreach (Type t in new[] { typeof(VibrationController), typeof(TianTiController), typeof(AdsController), typeof(ScaleChangeController) })
                Root(t.Name, t);
            Root("EventSystem", typeof(EventSystem));

            GameObject ui = Root("UIController", typeof(UIController));
            FarmUI(ui);

            GameObject reward = Root("GetRewardPanel", typeof(GetRewardPanelS));
            Off(reward, "OFRewardPanel");
            Child(reward, "OFRewardPanel/RewardBG", typeof(RewardBG));
            Off(reward, "OFRewardPanel/RotaBG", typeof(RotaBGS));
            Off(reward, "AdsPanel", typeof(AdsPanelS));
            Off(reward, "GetCardPanel", typeof(GetCardPanelS));
            GameObject hints = Root("HintsParent", typeof(HintsParent));
            Child(hints, "LivestockTextT", typeof(LivestockText));
            Child(hints, "HouseText", typeof(HouseText));

            GameObject dynamic = Root("DynamicCController", typeof(DynamicCController));
            Off(dynamic, "Scoop", typeof(Scoop));
            Off(dynamic, "ShowCropTarget", typeof(ShowCropTargetS));
            Off(dynamic, "BianJiePre", typeof(BianJieScript));
            Child(dynamic, "OneOnePlay", typeof(SpriteRenderer));
            Off(dynamic, "AllBianJiePa");
            UnclockLandParent landParent = Root("UnclockLandParent", typeof(UnclockLandParent)).GetComponent<UnclockLandParent>();
            // one locked plot with its border, as the inspector lists them
            landParent.unclockLands = new[] { At(Child(landParent.gameObject, "UnclockLand0", typeof(UnclockLand)), -6, -6).GetComponent<UnclockLand>() };
            landParent.allBJs = new[] { At(Child(landParent.gameObject, "BJ0", typeof(SpriteRenderer)), -6, -6) };
            GameObject spirits = Root("AllSpirits", typeof(AllSpirits));
            Off(spirits, "ThreeSpirits");
            Child(spirits, "ThreeSpirits/CropSpirit", typeof(CropSpirit));
            Child(spirits, "ThreeSpirits/FruitSpirit", typeof(FruitSpirit));
            Child(spirits, "ThreeSpirits/LivestockSpirit", typeof(LivestockSpirit));
            At(Root("ElderSpirit", typeof(ElderSpirit)), 1.5f, 3f);

            Building("ZhuRenhouse", typeof(ZhuRenHouse), 0, 3);
            // the door's sprite lies over the house's, so a tap on the door reaches DoorS
            Off(roots[roots.Count - 1], "Door", typeof(SpriteRenderer), typeof(DoorS));
            Building("JingLinghouse", typeof(JingLingHouse), -4, 4);
            CarnivalHouse(roots[roots.Count - 1]);
            Building("Storehouse", typeof(StoreHouse), 4, 1);
            Building("DingDanhouse", typeof(DingDanHouse), -4, 1);
            // The order tree's nine slot sprites: six orders, then three tasks.
            SpriteRenderer[] slots = new SpriteRenderer[9];
            for (int i = 0; i < 9; i++) slots[i] = Child(roots[roots.Count - 1], "Slot" + i, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
            roots[roots.Count - 1].GetComponent<DingDanHouse>().allChildSR = slots;
            Building("ShangDianhouse", typeof(ShangDianHouse), 4, -5);
            Off(roots[roots.Count - 1], "StorePerson", typeof(StorePersonS));
            Building("Unclockhouse", typeof(UnclockHouse), -4, -5);
            LeadSigns();

            GameObject move = Root("HouseMoveUI", typeof(HouseMoveUI));
            move.transform.position = Vector3.up * 100;
            // the two buttons sit under the moved building, left and right
            Child(move, "HouseYesButton", typeof(HouseYesButton)).transform.localPosition = new Vector3(-1, -2, 0);
            Child(move, "HouseNoButton", typeof(HouseNoButton)).transform.localPosition = new Vector3(1, -2, 0);
            foreach (Type t in new[] { typeof(CropLandMoveShowS), typeof(LiveHouseLandMoveShowS), typeof(SpiritLandMoveShowS) })
                Root(t.Name, t, typeof(SpriteRenderer)).transform.position = Vector3.down * 1000;
            GameObject loading = Root("LoadingS", typeof(LoadingS));
            Child(loading, "MaoSR", typeof(SpriteRenderer));
            Child(loading, "LoadBG");
            Root("SunPar", typeof(SunPar));

            Root("ReadDicLoading", typeof(ReadDicLoading));
        }

        /// <summary>A building of the farm: its script, moving by long press, the border sprite.</summary>
        static void Building(string name, Type script, float x, float y)
        {
            GameObject house = At(Root(name, typeof(PolygonCollider2D), typeof(SpriteRenderer), script, typeof(HouseMove)), x, y);
            Child(house, "BJ", typeof(SpriteRenderer));
        }

        /// <summary>
        /// The spirit gallery: five pages under SpGParent (1 crop, 2 fruit, 3 livestock spirit, as
        /// ParentSpirit.MyExp indexes them), each with five level stars, its labels, slider and
        /// closed note; the left arrow is hidden on the first page. The gallery starts switched on
        /// inside the parked panel: the spirits colour its stars at load (Unity's GetComponentsInChildren
        /// finds none under a switched-off object), it shows with the away panel, which leaves it
        /// open (LoseFPanelS, LFItem), and its return button closes it.
        /// </summary>
        static void SpiritGallery(SpiritPanelScript panel)
        {
            GameObject info = Child(panel.gameObject, "MovePanel/SpiritInfoBG");
            info.SetActive(true);
            Off(info, "Ldir");
            panel.spGrids = new SpGrid[5];
            for (int i = 0; i < 5; i++)
            {
                GameObject grid = Child(info, "SpGParent/SpGrid" + i, typeof(SpGrid));
                for (int star = 0; star < 5; star++) Child(grid, "LevelImage/Star" + star, typeof(UnityEngine.UI.Image));
                Child(grid, "ExpNumText", typeof(UnityEngine.UI.Text));
                Child(grid, "UpLevelNeedText", typeof(UnityEngine.UI.Text));
                Child(grid, "ExpSlider", typeof(UnityEngine.UI.Slider));
                Off(grid, "Talk");
                panel.spGrids[i] = grid.GetComponent<SpGrid>();
            }
        }

        /// <summary>
        /// The away panel's three rows (crops, fruit, livestock), goods and coin views switched off,
        /// a slot for each good of the row, and the two buttons below the rows (collected goods
        /// fly down to the button pressed).
        /// </summary>
        static void LoseFRows(LoseFPanelS panel)
        {
            string[] rows = { "CropBG", "FruitBG", "LivestockBG" };
            string[] goods = { "CropGood", "FruitGood", "LivestockGood" };
            string[] coins = { "CropCoin", "FruitCoin", "LiveCoin" };
            int[] slots = { 11, 5, 6 };
            LFGrid[][] grids = new LFGrid[3][];
            for (int r = 0; r < 3; r++)
            {
                GameObject row = Child(panel.gameObject, rows[r]);
                row.transform.localPosition = new Vector3(0, 300 - 200 * r, 0);
                GameObject good = Off(row, goods[r]);
                Off(row, coins[r]);
                Child(row, coins[r] + "/CoinText", typeof(UnityEngine.UI.Text));
                grids[r] = new LFGrid[slots[r]];
                for (int i = 0; i < slots[r]; i++)
                {
                    GameObject grid = Child(good, "LFGrid" + i, typeof(UnityEngine.UI.Image), typeof(LFGrid));
                    grid.transform.localPosition = new Vector3(-400 + 80 * i, 0, 0);
                    grids[r][i] = grid.GetComponent<LFGrid>();
                }
            }
            panel.cLFGrids = grids[0];
            panel.fLFGrids = grids[1];
            panel.lLFGrids = grids[2];
            Child(panel.gameObject, "ReceiveButton", typeof(UnityEngine.UI.Button)).transform.localPosition = new Vector3(-200, -400, 0);
            Child(panel.gameObject, "AdsReButton", typeof(UnityEngine.UI.Button)).transform.localPosition = new Vector3(200, -400, 0);
            Off(panel.gameObject, "CoinAddShow", typeof(UnityEngine.UI.Image));
        }

        /// <summary>The spirit house's carnival score board (Canvas/KHSlider): hidden until a carnival is being prepared.</summary>
        static void CarnivalHouse(GameObject house)
        {
            Off(house, "Canvas");
        }

        /// <summary>
        /// The carnival panel's parts as the scene holds them: the seven task cards (CarnivalPanelS.carnItems), the
        /// hand-in card, the hand-in and ad forms, the info pages and the nine half-price decoration slots
        /// (CarnivalPanelS.cGrids). The panel, the forms and the shop start hidden; the shop's buy button waits off screen.
        /// </summary>
        static void CarnivalParts(GameObject carnival)
        {
            CarnivalPanelS panel = carnival.GetComponent<CarnivalPanelS>();
            Off(carnival, "StartPanel/HappyOver");
            Off(carnival, "MovePanel");
            Off(carnival, "MovePanel/HaveScore/AddScore");
            panel.carnItems = new CarnItem[7];
            for (int i = 0; i < 7; i++)
            {
                GameObject item = Child(carnival, "MovePanel/CarnivalBB/ViewPort/Content/CarnItem" + i, typeof(CarnItem));
                Off(item, "CKIsHave");
                panel.carnItems[i] = item.GetComponent<CarnItem>();
            }
            Child(carnival, "MovePanel/ReferGoodBG/TargetCarnItem", typeof(TargetCarnItemS));
            Off(carnival, "MovePanel/ReferGoodBG/GoodRefer");
            Off(carnival, "MovePanel/ReferGoodBG/AdsLook");
            Child(carnival, "MovePanel/InfoBG/Info", typeof(InfoS));

            Off(carnival, "NinePanel");
            Child(carnival, "NinePanel/BuyOkBut").transform.localPosition = Vector3.left * 10000;
            Child(carnival, "NinePanel/GetDecoBB/TarBG", typeof(DecoRotaBGS));
            panel.cGrids = new CGrid[9];
            for (int i = 0; i < 9; i++)
            {
                GameObject grid = Child(carnival, "NinePanel/DecorationBB/CGrid" + i, typeof(CGrid));
                Off(grid, "BuyOver");
                panel.cGrids[i] = grid.GetComponent<CGrid>();
            }
        }

        /// <summary>The farm's canvas: the HUD and every panel, at the paths UIController finds them.</summary>
        static void FarmUI(GameObject ui)
        {
            Off(ui, "CoinLeafBG");
            Off(ui, "UpDownButton");
            Off(ui, "SharePanel");
            GameObject loading = Child(ui, "LoadingPanel", typeof(LoadingPanelS));
            Range(loading, "BG/Slider", 100);

            Child(ui, "OrderFormPanel", typeof(OrderFormPanel)).transform.localPosition = Vector3.up * 10000;
            Child(ui, "OrderFormPanel/MovePanel/DescriptionImage", typeof(DescriptionImage));
            for (int i = 0; i < 6; i++)
            {
                GameObject oGrid = Child(ui, "OrderFormPanel/MovePanel/OGrid" + i, typeof(OGrid));
                oGrid.tag = Tag.oGrid;
                Off(oGrid, "FreshImage", typeof(FreshImageS));
            }
            for (int i = 0; i < 3; i++) Off(Child(ui, "OrderFormPanel/MovePanel/OOGrid" + i, typeof(OOGrid)), "FreshImage", typeof(FreshImageS));
            Child(ui, "StorehousePanel", typeof(StorehousePanel)).transform.localPosition = Vector3.up * 10000;
            Off(ui, "StorehousePanel/MovePanel/GoodInfoBG", typeof(GoodInfoBGPanel));
            for (int i = 0; i < StorehousePanel.goodsDic.Count; i++) Child(ui, "StorehousePanel/MovePanel/Grids/Grid" + i, typeof(Grid));
            GameObject repertory = Child(ui, "RepertoryPanel", typeof(RepertoryPanel));
            Child(repertory, "UpRepertoryBG", typeof(UpRepertorySprite));
            Off(repertory, "DownBGOpenCloseButton", typeof(UnityEngine.UI.Button));
            Off(repertory, "CardInfoBG", typeof(CardInfoBGPanel));
            Label(Off(ui, "AchievementPanel", typeof(AchievementPanel)), "AcProgressText", "0");
            AchievementRows(ui);

            Child(ui, "SpecialSellPanel", typeof(SpecialSellPanel)).transform.localPosition = Vector3.up * 10000;
            Off(ui, "SpecialSellPanel/MovePanel/SellBGPanel", typeof(SellBGPanel));
            ShopTiles(ui);
            GameObject spirit = Child(ui, "SpiritPanel", typeof(SpiritPanelScript));
            spirit.transform.localPosition = Vector3.right * 10000;
            Off(spirit, "MovePanel/LoseFPanel", typeof(LoseFPanelS));
            Off(spirit, "MovePanel/SpiritInfoBG", typeof(SpiritInfoBGS));
            SpiritGallery(spirit.GetComponent<SpiritPanelScript>());
            LoseFRows(Child(spirit, "MovePanel/LoseFPanel").GetComponent<LoseFPanelS>());

            ShopBoard(Off(ui, "UnclockPanel", typeof(UnclockPanel)));
            Off(ui, "UnclockLandPanel", typeof(UnclockLandPanelS));
            Child(ui, "UnclockLandPanel/ClickPanel", typeof(ClickPanelS));
            Off(ui, "LeadPanel", typeof(LeadPanelS));
            LeadPanelParts(ui);
            GameObject carnival = Child(ui, "CarnivalPanel", typeof(CarnivalPanelS));
            carnival.transform.localPosition = Vector3.up * 10000;
            Label(carnival, "MovePanel/HaveScore", "0");
            Range(carnival, "MovePanel/ScoreSlider", 100);
            Child(carnival, "StartPanel", typeof(StartPanelS));
            Off(carnival, "StartOkPanel", typeof(StartOkPanelS));
            Off(carnival, "MovePanel/ReferGoodBG", typeof(ReferGoodBGS));
            Off(carnival, "MovePanel/InfoBG", typeof(InfoClickS));
            Off(carnival, "NinePanel/GetDecoBB", typeof(GetDecoBBS));
            CarnivalParts(carnival);

            GameObject operate = Child(ui, "OperatePanel", typeof(OperatePanelS));
            Off(operate, "EditBG", typeof(EditBGS));
            Off(operate, "HarvestToolBG");
            Child(operate, "HarvestToolBG/Tool", typeof(ToolS));
            Off(operate, "TimeInfoBG", typeof(TimeInfoBGS));
            Off(operate, "UpLevelPanel", typeof(UpLevelPanelS));
            Off(operate, "CarnPanel", typeof(CarnPanelS));
            Off(operate, "GetPanel", typeof(GetPanelS));
            Off(ui, "SettingPanel", typeof(SettingPanelS));
            Off(ui, "SettingPanel/ZztdPanel", typeof(ZztdPanelS));
            BarsAtBottom(ui);
        }

        /// <summary>
        /// The shop's three boards with every slot that UnclockGrid.InitGridInfo names: PGrid0-16
        /// (land, crops, trees), AGrid0-15 (pens, animals, feed), FGrid0-8 (time card,
        /// decorations). Each has its mask, crown mark "A" and price label; the crops', animals'
        /// and feeds' labels hold their unit price (InitGridInfo leaves them, a purchase reads them
        /// back). Land and wheat start unlocked (no mark, mask empty), the others show the mark,
        /// not the price. The panel's lists as InitShowUnclock indexes them: crops in unlock order
        /// (land and wheat first), trees, pens (their row's animal and feed come after: chickens'
        /// always shown, the next pens' pairs in livesFeedUG). The buy and unlock dialogs and their
        /// show images start off.
        /// </summary>
        static void ShopBoard(GameObject unclock)
        {
            GameObject board = Child(unclock, "MovePanel/UnclockBG");
            int[] plantPrices = { 0, 1, 8, 2, 2, 10, 3, 3, 15, 4, 5, 20, 7, 8, 25, 8, 8 };
            int[] animalPrices = { 0, 10, 4, 0, 100, 6, 0, 250, 7, 0, 400, 8, 0, 500, 9, 0 };
            UnclockGrid[] p = ShopSlots(board, "PlantUnclockBB", "PGrid", plantPrices);
            UnclockGrid[] a = ShopSlots(board, "AnimalUnclockBB", "AGrid", animalPrices);
            ShopSlots(board, "FunctionUnclockBB", "FGrid", new int[9]);
            foreach (UnclockGrid open in new[] { p[0], p[1] })
            {
                open.transform.Find("UnclockMask").GetComponent<UnityEngine.UI.Image>().fillAmount = 0;
                open.transform.Find("Price").gameObject.SetActive(true);
                open.transform.Find("A").gameObject.SetActive(false);
            }
            UnclockPanel panel = unclock.GetComponent<UnclockPanel>();
            panel.cropUG = new[] { p[0], p[1], p[3], p[4], p[6], p[7], p[9], p[10], p[12], p[13], p[15], p[16] };
            panel.fruitUG = new[] { p[2], p[5], p[8], p[11], p[14] };
            panel.livestockUG = new[] { a[0], a[3], a[6], a[9], a[12], a[15] };
            panel.livesFeedUG = new[] { a[4], a[5], a[7], a[8], a[10], a[11], a[13], a[14] };
            Off(unclock, "MovePanel/GetCardsBG");
            Off(unclock, "MovePanel/GetCardsBG/GetShow");
            Off(unclock, "MovePanel/UnclockCardsBG");
            Off(unclock, "MovePanel/UnclockCardsBG/UnlcokShow");
        }

        /// <summary>A board's slots, locked as the scene shows them, each with its price label.</summary>
        static UnclockGrid[] ShopSlots(GameObject board, string list, string prefix, int[] prices)
        {
            UnclockGrid[] grids = new UnclockGrid[prices.Length];
            for (int i = 0; i < prices.Length; i++)
            {
                GameObject grid = Child(board, list + "/Viewport/Content/" + prefix + i, typeof(UnityEngine.UI.Image), typeof(UnclockGrid));
                Child(grid, "UnclockMask", typeof(UnityEngine.UI.Image));
                Child(grid, "A");
                Label(grid, "Price", prices[i].ToString());
                Off(grid, "Price");
                grids[i] = grid.GetComponent<UnclockGrid>();
            }
            return grids;
        }

        /// <summary>
        /// The tutorial overlay's parts, switched off until a chapter shows them: the pointer
        /// (TarImage, with its "D" mark), the letter (LetterP; the closed Letter takes the tap,
        /// the open one pops in), the hint line (HintBG/H1Text), the talk (PeopleSay with its
        /// portrait and TalkBG/TalkText), the sickle demo, the tap area ClickIsOk (chapters 4, 9)
        /// and the card drag demo (DragAnim/CardImage/d0).
        /// </summary>
        static void LeadPanelParts(GameObject ui)
        {
            GameObject lead = Child(ui, "LeadPanel", typeof(UnityEngine.UI.Image));
            Child(Off(lead, "TarImage", typeof(UnityEngine.UI.Image)), "D", typeof(UnityEngine.UI.Image));
            GameObject letter = Off(lead, "LetterP");
            Child(letter, "Letter", typeof(UnityEngine.UI.Image), typeof(LetterS));
            Off(letter, "OpenLetter", typeof(UnityEngine.UI.Image));
            Child(Off(lead, "HintBG", typeof(UnityEngine.UI.Image)), "H1Text", typeof(UnityEngine.UI.Text));
            GameObject say = Off(lead, "PeopleSay");
            Child(say, "PeopleImage", typeof(UnityEngine.UI.Image));
            Child(Child(say, "TalkBG", typeof(UnityEngine.UI.Image)), "TalkText", typeof(UnityEngine.UI.Text));
            Off(lead, "Sickle", typeof(UnityEngine.UI.Image));
            Off(lead, "ClickIsOk", typeof(UnityEngine.UI.Image), typeof(LetterS));
            Child(Child(Off(lead, "DragAnim"), "CardImage", typeof(UnityEngine.UI.Image)), "d0", typeof(UnityEngine.UI.Image));
        }

        /// <summary>
        /// The card pack's bar and the harvest tool's slot lie along the bottom of the screen, in
        /// its middle (the canvas has no layout here: they would sit on the corner, over whatever
        /// the world holds there, and a press on a card or the tool reaches that too).
        /// </summary>
        static void BarsAtBottom(GameObject ui)
        {
            ui.transform.Find("RepertoryPanel").localPosition = new Vector3(Screen.width / 2, 100, 0);
            ui.transform.Find("OperatePanel/HarvestToolBG").localPosition = new Vector3(Screen.width / 2, 300, 0);
        }

        /// <summary>The chapter markers over the spirit house, the warehouse, the order tree and the shop (chapters 8, 5, 7, 6).</summary>
        static void LeadSigns()
        {
            foreach (GameObject house in roots)
                if (Array.IndexOf(new[] { "JingLinghouse", "Storehouse", "DingDanhouse", "Unclockhouse" }, house.name) >= 0)
                    At(Child(house, "LeadSign", typeof(SpriteRenderer)), house.transform.position.x, house.transform.position.y + 1.74f);
        }

        static GameObject houseShop;

        /// <summary>
        /// The owner's house. Its world: the room's cells one unit apart around the origin, the
        /// wall's drop target above them, the two area locks below, the camera (size 12) with the
        /// turn areas at its sides; the bars' slots lie below the room.
        /// </summary>
        static void House()
        {
            Prefabs.FillHouse();
            GameObject controller = Root("MasterHouseController", typeof(MasterHouseController));
            At(Child(controller, "Lock2"), -5, -13);
            At(Child(controller, "Lock2/Unlock2", typeof(Unlock2)), -5, -13);
            At(Child(controller, "Lock3"), 5, -13);
            At(Child(controller, "Lock3/Unlock3", typeof(Unlock3)), 5, -13);
            Off(controller, "UseCardOk", typeof(SpriteRenderer), typeof(UseCardOkS));
            GameObject cam = Root("MaterHCamera", typeof(Camera), typeof(MaterHCameraMS));
            cam.transform.position = new Vector3(0, 0, -20);
            cam.GetComponent<Camera>().orthographicSize = 12;
            Off(cam, "MaoBG");
            Off(cam, "MaoSR", typeof(SpriteRenderer));
            At(Off(cam, "LeftObj", typeof(LeftObj)), -12, 0);
            At(Child(cam, "RightObj", typeof(RightObj)), 12, 0);

            foreach (Type t in new[] { typeof(VibrationController), typeof(TianTiController), typeof(ScaleChangeController), typeof(HintsParent) })
                Root(t.Name, t);
            Root("EventSystem", typeof(EventSystem));

            GameObject ui = Root("MasterHouseUIController", typeof(MasterHouseUIController));
            At(Child(ui, "AllSV"), 0, -17);
            Off(ui, "SharePanel");
            Off(ui, "LoadingPanel");
            Off(ui, "HouseLeadPanel", typeof(HouseLeadPanelS));
            houseShop = Child(ui, "HouseStorePanel", typeof(HouseStorePanelS));
            Child(houseShop, "GetPanel/FourSVBG/TargetImage", typeof(TargetImage));
            GameObject operate = Child(ui, "HouseOperatePanel", typeof(HouseOperatePanelS));
            Off(operate, "FourButtonObj", typeof(FourButtonObj));
            Off(operate, "AllRecoButton");
            Off(operate, "AllRecoPanel", typeof(AllRecoPanelS));

            GameObject units = Root("AllUnits", typeof(AllUnitsScript));
            Root("Floor", typeof(Floor));
            GameObject wall = Root("Wall", typeof(Wall));
            At(Child(wall, "W", typeof(BoxCollider2D)), 0, 12).transform.localScale = new Vector3(20, 2, 1);
            Child(wall, "Sun");
            Off(wall, "Sun2");

            HouseInspectorData(ui, units);
        }

        /// <summary>
        /// What the house's scripts take from the inspector only, without which its jobs stop
        /// short: the 20x20 room cells (AllUnitsScript.aus0-19, tag "au"), each bar's slots
        /// (MasterHouseUIController.fMGrids..., MGrid0-29) and the shop's goods
        /// (HouseStorePanelS.FItems..., the catalogue's base items of each kind in id order, those
        /// past the first level in hidden frames; fadoRectTras, the four lists).
        /// </summary>
        static void HouseInspectorData(GameObject ui, GameObject units)
        {
            AU[][] cells = new AU[20][];
            for (int a = 0; a < 20; a++)
            {
                cells[a] = new AU[20];
                for (int b = 0; b < 20; b++)
                {
                    GameObject cell = At(Child(units, "AU" + a + "_" + b, typeof(BoxCollider2D), typeof(AU)), b - 9.5f, a - 9.5f);
                    cell.tag = Tag.au;
                    cells[a][b] = cell.GetComponent<AU>();
                }
            }
            // the cells lie behind the rugs (z 0.62-1 by RugItem's formula; furniture lies in front of
            // both), so a press on a rug reaches the rug; FADOItem moves them by their local z
            units.transform.position = Vector3.forward * 2;
            AllUnitsScript allUnits = units.GetComponent<AllUnitsScript>();
            allUnits.aus0 = cells[0]; allUnits.aus1 = cells[1]; allUnits.aus2 = cells[2]; allUnits.aus3 = cells[3];
            allUnits.aus4 = cells[4]; allUnits.aus5 = cells[5]; allUnits.aus6 = cells[6]; allUnits.aus7 = cells[7];
            allUnits.aus8 = cells[8]; allUnits.aus9 = cells[9]; allUnits.aus10 = cells[10]; allUnits.aus11 = cells[11];
            allUnits.aus12 = cells[12]; allUnits.aus13 = cells[13]; allUnits.aus14 = cells[14]; allUnits.aus15 = cells[15];
            allUnits.aus16 = cells[16]; allUnits.aus17 = cells[17]; allUnits.aus18 = cells[18]; allUnits.aus19 = cells[19];

            MasterHouseUIController bars = ui.GetComponent<MasterHouseUIController>();
            bars.fMGrids = Slots(ui, "AllSV/FurnitureSV/Viewport/FContent");
            bars.aMGrids = Slots(ui, "AllSV/ApplianceSV/Viewport/AContent");
            bars.dMGrids = Slots(ui, "AllSV/DecorationSV/Viewport/DContent");
            bars.oMGrids = Slots(ui, "AllSV/OthersSV/Viewport/OContent");

            HouseStorePanelS shop = houseShop.GetComponent<HouseStorePanelS>();
            string[] lists = { "FurnitureSV/Viewport/FContent", "ApplianceSV/Viewport/AContent", "DecorationSV/Viewport/DContent", "OthersSV/Viewport/OContent" };
            shop.fadoRectTras = new RectTransform[4];
            for (int i = 0; i < 4; i++) shop.fadoRectTras[i] = (RectTransform)Child(houseShop, "GetPanel/FourSVBG/" + lists[i]).transform;
            shop.FItems = Goods(shop.fadoRectTras[0].gameObject, MGridType.FType, 45, 12);
            shop.AItems = Goods(shop.fadoRectTras[1].gameObject, MGridType.AType, 23, 6);
            shop.DItems = Goods(shop.fadoRectTras[2].gameObject, MGridType.DType, 74, 9);
            shop.OItems = Goods(shop.fadoRectTras[3].gameObject, MGridType.OType, 43, 9);
        }

        /// <summary>A bar's slots MGrid0-MGrid29, 1.5 units apart, the bar one unit above AllSV.</summary>
        static MGrid[] Slots(GameObject ui, string content)
        {
            MGrid[] grids = new MGrid[30];
            for (int i = 0; i < grids.Length; i++)
                grids[i] = At(Child(ui, content + "/MGrid" + i, typeof(MGrid)), 1.5f * i, -16).GetComponent<MGrid>();
            return grids;
        }

        /// <summary>A shop list: the first count base items (colorNum above 0) of a kind, each in its own frame.</summary>
        static HouseBuyItem[] Goods(GameObject content, MGridType type, int count, int shown)
        {
            List<int> ids = new List<int>();
            foreach (KeyValuePair<int, MGridItemInfo> kv in MasterHouseUIController.mGriditemDic)
                if (kv.Value.mGridType == type && kv.Value.colorNum > 0) ids.Add(kv.Key);
            ids.Sort();
            HouseBuyItem[] items = new HouseBuyItem[count];
            for (int i = 0; i < count; i++)
            {
                GameObject frame = Child(content, "Frame" + i);
                items[i] = Child(frame, "HB" + ids[i], typeof(HouseBuyItem)).GetComponent<HouseBuyItem>();
                if (i >= shown) frame.SetActive(false);
            }
            return items;
        }

        /// <summary>
        /// The merchant's nine tiles, each under a parent SGrid&lt;N&gt; (SGridItem takes its number
        /// from that name), switched off until onlyNumId.shopSGridActiveNum opens them; the panel's
        /// inspector array lists them in order.
        /// </summary>
        static void ShopTiles(GameObject ui)
        {
            GameObject board = Child(ui, "SpecialSellPanel/MovePanel/SpecialSellBG");
            SGridItem[] tiles = new SGridItem[9];
            for (int i = 0; i < tiles.Length; i++)
                tiles[i] = Off(board, "SGrid" + i + "/SGridItem", typeof(SGridItem)).GetComponent<SGridItem>();
            ui.transform.Find("SpecialSellPanel").GetComponent<SpecialSellPanel>().sGridItems = tiles;
        }

        /// <summary>
        /// The 42 achievement rows AcGrid0..AcGrid41 (the keys of achievementBoolsDic), each with its
        /// tiers Ac0..Ac2 and their shine (off until a tier is reached) and the finished mark (off);
        /// the panel's inspector array lists them in order.
        /// </summary>
        static void AchievementRows(GameObject ui)
        {
            GameObject list = Child(ui, "AchievementPanel/AchievementBG/Viewport/Content");
            AcGrid[] rows = new AcGrid[42];
            for (int i = 0; i < rows.Length; i++)
            {
                GameObject row = Child(list, "AcGrid" + i, typeof(AcGrid));
                for (int tier = 0; tier < 3; tier++)
                    Off(Child(row, "Ac" + tier, typeof(Ac)), "Shine", typeof(Shine));
                Off(row, "FinishImage");
                rows[i] = row.GetComponent<AcGrid>();
            }
            ui.transform.Find("AchievementPanel").GetComponent<AchievementPanel>().acGrids = rows;
        }
    }
}
