// Each scene's root objects, as the absent scene files would hold them: the classes that a scene
// holds at its root and that code reaches through X.instance before anything looks them up,
// created in Unity's execution order.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Player
{
    public static class Scenes
    {
        public static readonly string[] Names = { "Boot", "GameGoOn", "MasterHouse" };

        public static void Build(int scene)
        {
            if (scene == 2) House();
        }

        // The owner's house. Each root is built inactive and switched on in order, so every Awake
        // runs in that order before the first frame. Besides the roots, the house scene holds what
        // its scripts get only from the inspector: the 20x20 room grid (AllUnitsScript.aus0-19), the
        // four bars' slots (MasterHouseUIController.fMGrids...) and the shop's goods
        // (HouseStorePanelS.FItems..., the catalogue's base items of each kind, in id order).
        static void House()
        {
            // World layout: room cells 1 unit apart around the origin, the wall's target above
            // them, the two area locks below, the bars' slots further down (the camera is size 12).
            GameObject controller = Root("MasterHouseController");
            Child(Child(controller, "Lock2", new Vector3(-5, -13, 0)), "Unlock2", new Vector3(-5, -13, 0)).AddComponent<Unlock2>();
            Child(Child(controller, "Lock3", new Vector3(5, -13, 0)), "Unlock3", new Vector3(5, -13, 0)).AddComponent<Unlock3>();
            controller.AddComponent<MasterHouseController>();

            GameObject cam = Root("MaterHCamera");
            cam.transform.position = new Vector3(0, 0, -10);
            cam.AddComponent<Camera>().orthographicSize = 12;
            Child(cam, "MaoBG", Vector3.zero).SetActive(false);
            Child(cam, "MaoSR", Vector3.zero).SetActive(false);
            GameObject left = Child(cam, "LeftObj", new Vector3(-12, 0, 0));
            left.AddComponent<LeftObj>();
            left.SetActive(false);
            Child(cam, "RightObj", new Vector3(12, 0, 0)).AddComponent<RightObj>();
            cam.AddComponent<MaterHCameraMS>();

            GameObject[] helpers =
            {
                Root("EventSystem"), Root("VibrationController"), Root("TianTiController"),
                Root("ScaleChangeController"), Root("HintsParent")
            };
            helpers[0].AddComponent<EventSystem>();
            helpers[1].AddComponent<VibrationController>();
            helpers[2].AddComponent<TianTiController>();
            helpers[3].AddComponent<ScaleChangeController>();
            helpers[4].AddComponent<HintsParent>();

            GameObject ui = Root("MasterHouseUIController");
            MasterHouseUIController uiController = ui.AddComponent<MasterHouseUIController>();
            GameObject allSV = Child(ui, "AllSV", new Vector3(0, -17, 0));
            uiController.fMGrids = Slots(allSV, "FurnitureSV", "FContent");
            uiController.aMGrids = Slots(allSV, "ApplianceSV", "AContent");
            uiController.dMGrids = Slots(allSV, "DecorationSV", "DContent");
            uiController.oMGrids = Slots(allSV, "OthersSV", "OContent");
            Child(ui, "SharePanel", Vector3.zero).SetActive(false);
            Child(ui, "LoadingPanel", Vector3.zero).SetActive(false);
            GameObject lead = Child(ui, "HouseLeadPanel", Vector3.zero);
            lead.AddComponent<HouseLeadPanelS>();
            lead.SetActive(false);

            GameObject store = Child(ui, "HouseStorePanel", Vector3.zero);
            HouseStorePanelS storePanel = store.AddComponent<HouseStorePanelS>();
            GameObject fourSVBG = Child(Child(store, "GetPanel", Vector3.zero), "FourSVBG", Vector3.zero);
            Child(fourSVBG, "TargetImage", Vector3.zero).AddComponent<TargetImage>();
            RectTransform[] contents = new RectTransform[4];
            storePanel.FItems = Goods(fourSVBG, "FurnitureSV", "FContent", MGridType.FType, 45, 12, out contents[0]);
            storePanel.AItems = Goods(fourSVBG, "ApplianceSV", "AContent", MGridType.AType, 23, 6, out contents[1]);
            storePanel.DItems = Goods(fourSVBG, "DecorationSV", "DContent", MGridType.DType, 74, 9, out contents[2]);
            storePanel.OItems = Goods(fourSVBG, "OthersSV", "OContent", MGridType.OType, 43, 9, out contents[3]);
            storePanel.fadoRectTras = contents;

            GameObject operate = Child(ui, "HouseOperatePanel", Vector3.zero);
            GameObject fourButtons = Child(operate, "FourButtonObj", Vector3.zero);
            fourButtons.AddComponent<FourButtonObj>();
            fourButtons.SetActive(false);
            Child(operate, "AllRecoButton", Vector3.zero).SetActive(false);
            GameObject allReco = Child(operate, "AllRecoPanel", Vector3.zero);
            allReco.AddComponent<AllRecoPanelS>();
            allReco.SetActive(false);
            operate.AddComponent<HouseOperatePanelS>();

            GameObject units = Root("AllUnits");
            AllUnitsScript allUnits = units.AddComponent<AllUnitsScript>();
            AU[][] rows = new AU[20][];
            for (int a = 0; a < 20; a++)
            {
                rows[a] = new AU[20];
                for (int b = 0; b < 20; b++)
                {
                    GameObject cell = Child(units, "AU" + a + "_" + b, new Vector3(b - 9.5f, a - 9.5f, 0));
                    cell.tag = Tag.au;
                    cell.AddComponent<BoxCollider2D>();
                    rows[a][b] = cell.AddComponent<AU>();
                }
            }
            allUnits.aus0 = rows[0]; allUnits.aus1 = rows[1]; allUnits.aus2 = rows[2]; allUnits.aus3 = rows[3];
            allUnits.aus4 = rows[4]; allUnits.aus5 = rows[5]; allUnits.aus6 = rows[6]; allUnits.aus7 = rows[7];
            allUnits.aus8 = rows[8]; allUnits.aus9 = rows[9]; allUnits.aus10 = rows[10]; allUnits.aus11 = rows[11];
            allUnits.aus12 = rows[12]; allUnits.aus13 = rows[13]; allUnits.aus14 = rows[14]; allUnits.aus15 = rows[15];
            allUnits.aus16 = rows[16]; allUnits.aus17 = rows[17]; allUnits.aus18 = rows[18]; allUnits.aus19 = rows[19];

            GameObject floor = Root("Floor");
            floor.AddComponent<Floor>();
            GameObject wall = Root("Wall");
            Child(wall, "W", new Vector3(0, 12, 0)).AddComponent<BoxCollider2D>().transform.localScale = new Vector3(20, 2, 1);
            Child(wall, "Sun", Vector3.zero);
            Child(wall, "Sun2", Vector3.zero).SetActive(false);
            wall.AddComponent<Wall>();

            foreach (GameObject root in new[] { controller, cam }) root.SetActive(true);
            foreach (GameObject root in helpers) root.SetActive(true);
            foreach (GameObject root in new[] { ui, units, floor, wall }) root.SetActive(true);
            // The shop is closed at the start, but Unlock2/Unlock3 reach it through its instance.
            store.SetActive(false);
        }

        static GameObject Root(string name)
        {
            GameObject go = new GameObject(name);
            go.SetActive(false);
            return go;
        }

        static GameObject Child(GameObject parent, string name, Vector3 position)
        {
            GameObject go = new GameObject(name);
            go.transform.SetParent(parent.transform);
            go.transform.position = position;
            return go;
        }

        /// <summary>One bar's slots, MGrid0 to MGrid29, 1.5 units apart.</summary>
        static MGrid[] Slots(GameObject allSV, string svName, string contentName)
        {
            GameObject content = Child(Child(Child(allSV, svName, allSV.transform.position), "Viewport", allSV.transform.position), contentName, allSV.transform.position + Vector3.up);
            MGrid[] grids = new MGrid[30];
            for (int i = 0; i < grids.Length; i++)
            {
                grids[i] = Child(content, "MGrid" + i, content.transform.position + Vector3.right * 1.5f * i).AddComponent<MGrid>();
            }
            return grids;
        }

        /// <summary>
        /// One shop list: the first count base items of that kind, each in its own frame; frames
        /// past the first level's shown ones start hidden (Unlock2/Unlock3 show them).
        /// </summary>
        static HouseBuyItem[] Goods(GameObject fourSVBG, string svName, string contentName, MGridType type, int count, int shown, out RectTransform contentRect)
        {
            GameObject content = Child(Child(Child(fourSVBG, svName, Vector3.zero), "Viewport", Vector3.zero), contentName, Vector3.zero);
            contentRect = (RectTransform)content.transform;
            List<int> ids = new List<int>();
            foreach (KeyValuePair<int, MGridItemInfo> kv in MasterHouseUIController.mGriditemDic)
                if (kv.Value.mGridType == type && kv.Value.colorNum > 0) ids.Add(kv.Key);
            ids.Sort();
            HouseBuyItem[] items = new HouseBuyItem[count];
            for (int i = 0; i < count; i++)
            {
                GameObject frame = Child(content, "Frame" + i, Vector3.zero);
                items[i] = Child(frame, "HB" + ids[i], Vector3.zero).AddComponent<HouseBuyItem>();
                if (i >= shown) frame.SetActive(false);
            }
            return items;
        }
    }
}
