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
            }
            foreach (GameObject root in roots) root.SetActive(true);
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
            Root("DontDis", typeof(DontDisScript), typeof(ResManager));
        }

        /// <summary>The farm, "GameGoOn".</summary>
        static void Farm()
        {
            GameObject game = Root("GameController", typeof(GameController));
            GameObject cam = Child(game, "Main Camera", typeof(Camera), typeof(CameraMoveAndSize));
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
            Root("UnclockLandParent", typeof(UnclockLandParent));
            GameObject spirits = Root("AllSpirits", typeof(AllSpirits));
            Off(spirits, "ThreeSpirits");
            Child(spirits, "ThreeSpirits/CropSpirit", typeof(CropSpirit));
            Child(spirits, "ThreeSpirits/FruitSpirit", typeof(FruitSpirit));
            Child(spirits, "ThreeSpirits/LivestockSpirit", typeof(LivestockSpirit));
            At(Root("ElderSpirit", typeof(ElderSpirit)), 1.5f, 3f);

            Building("ZhuRenhouse", typeof(ZhuRenHouse), 0, 3);
            Off(roots[roots.Count - 1], "Door", typeof(DoorS));
            Building("JingLinghouse", typeof(JingLingHouse), -4, 4);
            Building("Storehouse", typeof(StoreHouse), 4, 1);
            Building("DingDanhouse", typeof(DingDanHouse), -4, 1);
            // The order tree's nine slot sprites: six orders, then three tasks.
            SpriteRenderer[] slots = new SpriteRenderer[9];
            for (int i = 0; i < 9; i++) slots[i] = Child(roots[roots.Count - 1], "Slot" + i, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
            roots[roots.Count - 1].GetComponent<DingDanHouse>().allChildSR = slots;
            Building("ShangDianhouse", typeof(ShangDianHouse), 4, -5);
            Off(roots[roots.Count - 1], "StorePerson", typeof(StorePersonS));
            Building("Unclockhouse", typeof(UnclockHouse), -4, -5);

            GameObject move = Root("HouseMoveUI", typeof(HouseMoveUI));
            move.transform.position = Vector3.up * 100;
            Child(move, "HouseYesButton", typeof(HouseYesButton));
            Child(move, "HouseNoButton", typeof(HouseNoButton));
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
            GameObject house = At(Root(name, script, typeof(HouseMove), typeof(SpriteRenderer), typeof(PolygonCollider2D)), x, y);
            Child(house, "BJ", typeof(SpriteRenderer));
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
            Child(ui, "RepertoryPanel", typeof(RepertoryPanel));
            Label(Off(ui, "AchievementPanel", typeof(AchievementPanel)), "AcProgressText", "0");

            Child(ui, "SpecialSellPanel", typeof(SpecialSellPanel)).transform.localPosition = Vector3.up * 10000;
            Off(ui, "SpecialSellPanel/MovePanel/SellBGPanel", typeof(SellBGPanel));
            GameObject spirit = Child(ui, "SpiritPanel", typeof(SpiritPanelScript));
            spirit.transform.localPosition = Vector3.right * 10000;
            Off(spirit, "MovePanel/LoseFPanel", typeof(LoseFPanelS));
            Off(spirit, "MovePanel/SpiritInfoBG", typeof(SpiritInfoBGS));

            Off(ui, "UnclockPanel", typeof(UnclockPanel));
            Off(ui, "UnclockLandPanel", typeof(UnclockLandPanelS));
            Child(ui, "UnclockLandPanel/ClickPanel", typeof(ClickPanelS));
            Off(ui, "LeadPanel", typeof(LeadPanelS));
            GameObject carnival = Child(ui, "CarnivalPanel", typeof(CarnivalPanelS));
            carnival.transform.localPosition = Vector3.up * 10000;
            Label(carnival, "MovePanel/HaveScore", "0");
            Range(carnival, "MovePanel/ScoreSlider", 100);
            Child(carnival, "StartPanel", typeof(StartPanelS));
            Off(carnival, "StartOkPanel", typeof(StartOkPanelS));
            Off(carnival, "MovePanel/ReferGoodBG", typeof(ReferGoodBGS));
            Off(carnival, "MovePanel/InfoBG", typeof(InfoClickS));
            Off(carnival, "NinePanel/GetDecoBB", typeof(GetDecoBBS));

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
        }
    }
}
