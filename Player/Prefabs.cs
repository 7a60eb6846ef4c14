// What the absent prefab files would hold for the farm objects and canvas items that the game
// makes from them: tags, colliders in the shape of the tile, renderers and scripts. Resources.Load
// hands back the same blank template for a path, so filling it once makes every copy carry these.
using System;
using UnityEngine;

namespace Player
{
    public static class Prefabs
    {
        public static void Fill()
        {
            GameObject crop = Template("Prefabs/LandPre/CropItem", Tag.cropLand, 0.4f, 0.28f, typeof(CropItem), typeof(LandMove));
            GameObject tree = Template("Prefabs/LandPre/TreeItem", Tag.treeLand, 0.4f, 0.28f, typeof(TreeItem), typeof(LandMove));
            Shape(Child(tree, "FruitCollider", Tag.fruitCollider), 0.4f, 0.5f);
            foreach (LivestockHouseType type in Enum.GetValues(typeof(LivestockHouseType)))
            {
                GameObject house = Template("Prefabs/LandPre/" + type, Tag.livestockLand, 0.8f, 0.56f, typeof(LivestockHouseItem), typeof(LivestockHouseLandMove));
                Child(house, "UpPen", null).AddComponent<SpriteRenderer>();
                Child(house, "DownPen", null).AddComponent<SpriteRenderer>();
                // the beehive's tap area lies in front of the pen's collider, so a tap on it reaches ClickBeeHouse
                if (type == LivestockHouseType.beeHouse) Shape(Child(house, "ClickBeeHouse", null), 0.3f, 0.3f).AddComponent<ClickBeeHouse>().transform.localPosition = Vector3.back * 0.1f;
            }
            foreach (string name in new[] { "GrassLand", "StoneLand", "DeadWoodLand" })
                Template("Prefabs/DynamicCPre/" + name, Tag.variaLand, 0.4f, 0.28f, typeof(Varia));
            Template("Prefabs/Animals/Chicken", Tag.chicken, 0.15f, 0.15f, typeof(Chicken));
            Template("Prefabs/Animals/Cow", Tag.cow, 0.2f, 0.2f, typeof(Cow));
            Template("Prefabs/Animals/Pig", Tag.pig, 0.2f, 0.2f, typeof(Pig));
            Template("Prefabs/Animals/Sheep", Tag.sheep, 0.2f, 0.2f, typeof(Sheep));
            Template("Prefabs/Animals/Alpaca", Tag.alpaca, 0.2f, 0.2f, typeof(Alpaca));
            // The order pane's button pictures (ResManager.dd1-dd3): the accept button tells an
            // accepted task by its picture being dd3's.
            foreach (string name in new[] { "dd1", "dd2", "dd3" })
                Resources.Load<GameObject>("SpritePre/UILoad/" + name).AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("SpritePre/UILoad/" + name);
            Spirits();
            Moving();
            UIItems();
        }

        /// <summary>
        /// What moves by its own script: the reward coins and crowns that fly to the HUD, the coin
        /// that cleared clutter drops, the clouds, the fish, the goods that fly off to the
        /// warehouse (harvests, produce, clutter drops) and the decorations of cards 106-113
        /// (one diamond collider, as TTDressMove's drop checks expect).
        /// </summary>
        static void Moving()
        {
            Template("Prefabs/OtherUIItem/RewardCoinPre", typeof(UnityEngine.UI.Image), typeof(RewardCoin));
            Template("Prefabs/OtherUIItem/RewardLeafPre", typeof(UnityEngine.UI.Image), typeof(RewardLeaf));
            Template("Prefabs/ToolPrefabs/CoinPre", typeof(SpriteRenderer), typeof(CoinPre));
            Template("Prefabs/DynamicCPre/Cloud", typeof(SpriteRenderer), typeof(Cloud));
            Template("Prefabs/Animals/Fish", typeof(SpriteRenderer), typeof(Fish));
            foreach (GoodsInfo good in StorehousePanel.goodsDic.Values)
                Template(good.imagePath, typeof(SpriteRenderer), typeof(FruitsMove));
            for (int card = 106; card <= 113; card++)
                Template("Prefabs/MapDressPre/" + card, Tag.oOD, 0.8f, 0.56f, typeof(TTDressMove));
        }

        /// <summary>The canvas items that the code makes from prefabs, each with its script (its Image and labels are engine parts).</summary>
        static void UIItems()
        {
            Template("Prefabs/OtherUIItem/Hint1", typeof(Hint1S));
            Template("Prefabs/OtherUIItem/Hint2", typeof(Hint2S));
            Template("Prefabs/OtherUIItem/CardItem", typeof(CardItem));
            Template("Prefabs/OtherUIItem/GoodsItem", typeof(GoodsItem));
            Template("Prefabs/OtherUIItem/LFItem", typeof(LFItem));
        }

        /// <summary>The treasure chest (tapped: a box collider of its own) and the goods that the spirits gathered while away drop.</summary>
        static void Spirits()
        {
            GameObject box = Resources.Load<GameObject>("Prefabs/ToolPrefabs/BoxPre");
            box.AddComponent<SpriteRenderer>();
            box.AddComponent<BoxCollider2D>();
            box.AddComponent<BoxPre>();
            GameObject lose = Resources.Load<GameObject>("Prefabs/DynamicCPre/LoseGood");
            lose.AddComponent<SpriteRenderer>();
            lose.AddComponent<LoseGoodS>();
            // what a spirit carries home (ParentSpirit, CropSpirit)
            foreach (string name in new[] { "FruitPrefabs/XiaoMai", "FruitPrefabs/BaoXinCai", "FruitPrefabs/YouCaiHua", "FruitPrefabs/FanQie",
                "FruitPrefabs/MianHua", "FruitPrefabs/QingJiao", "FruitPrefabs/PuTao", "FruitPrefabs/XunYiCao", "FruitPrefabs/LanMei",
                "FruitPrefabs/NanGua", "FruitPrefabs/XiangRiKui", "FruitPrefabs/Apple", "FruitPrefabs/CoCo", "FruitPrefabs/Pitaya",
                "FruitPrefabs/Mangon", "FruitPrefabs/Ginseng", "LivestockGoodPre/egg", "LivestockGoodPre/milk", "LivestockGoodPre/bacon",
                "LivestockGoodPre/wool", "LivestockGoodPre/alpacahair", "LivestockGoodPre/honey" })
                Template("Prefabs/SpiritGetGo/" + name, typeof(SpriteRenderer), typeof(SpiritGetGood));
            Template("Prefabs/ToolPrefabs/SawAnimPre", typeof(SpriteRenderer), typeof(SawAnimPreSprite));
        }

        /// <summary>
        /// The house's pieces, from the catalogue (filled by then): each furniture, rug and
        /// tabletop template with a one-cell collider, a renderer and its script; furniture that
        /// holds a tabletop item has its "TCol" surface (collider off until a tabletop card is
        /// dragged); and the bar's card (an Image with its count label). Filled on the first visit.
        /// </summary>
        public static void FillHouse()
        {
            GameObject card = Resources.Load<GameObject>("Prefabs/MasterHousePre/UIPre/MGridItem");
            if (card.GetComponents<MGridItem>().Length > 0) return;
            card.AddComponent<UnityEngine.UI.Image>();
            Child(card, "Text", null).AddComponent<UnityEngine.UI.Text>();
            card.AddComponent<MGridItem>();
            string[] folders = { "FPre/", "APre/", "DPre/", "OPre/" };
            foreach (MGridItemInfo item in MasterHouseUIController.mGriditemDic.Values)
            {
                string folder = item.gradeType == GradeType.three ? "TPre/" : folders[(int)item.mGridType];
                GameObject piece = Resources.Load<GameObject>("Prefabs/MasterHousePre/BodyPre/" + folder + item.prePath);
                if (piece.GetComponents<MonoBehaviour>().Length > 0) continue;
                Cell(piece);
                if (item.gradeType == GradeType.three) piece.AddComponent<ThreeLayerG>();
                else if (item.gradeType == GradeType.one) piece.AddComponent<RugItem>();
                else piece.AddComponent<FADOItem>();
                if (item.gradeType == GradeType.two && item.canUpPlace)
                {
                    GameObject surface = Cell(Child(piece, "TCol", Tag.tCol));
                    surface.GetComponent<PolygonCollider2D>().enabled = false;
                    surface.AddComponent<ThreeParentCol>();
                }
            }
        }

        /// <summary>A collider over one room cell and a renderer.</summary>
        static GameObject Cell(GameObject go)
        {
            go.AddComponent<PolygonCollider2D>().points = new[]
            {
                new Vector2(-0.5f, -0.5f), new Vector2(-0.5f, 0.5f), new Vector2(0.5f, 0.5f), new Vector2(0.5f, -0.5f),
            };
            go.AddComponent<SpriteRenderer>();
            return go;
        }

        /// <summary>A template: its tag, a diamond collider of the given half width and height, a renderer, its scripts.</summary>
        static GameObject Template(string path, string tag, float halfWidth, float halfHeight, params Type[] scripts)
        {
            GameObject go = Resources.Load<GameObject>(path);
            go.tag = tag;
            Shape(go, halfWidth, halfHeight).AddComponent<SpriteRenderer>();
            foreach (Type t in scripts) go.AddComponent(t);
            return go;
        }

        /// <summary>A template without collider: its components.</summary>
        static GameObject Template(string path, params Type[] components)
        {
            GameObject go = Resources.Load<GameObject>(path);
            foreach (Type t in components) go.AddComponent(t);
            return go;
        }

        static GameObject Child(GameObject parent, string name, string tag)
        {
            GameObject go = parent.transform.Find(name).gameObject;
            if (tag != null) go.tag = tag;
            return go;
        }

        static GameObject Shape(GameObject go, float halfWidth, float halfHeight)
        {
            go.AddComponent<PolygonCollider2D>().points = new[]
            {
                new Vector2(-halfWidth, 0), new Vector2(0, halfHeight), new Vector2(halfWidth, 0), new Vector2(0, -halfHeight),
            };
            return go;
        }
    }
}
