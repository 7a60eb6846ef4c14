/*
 * Drives one wandering sprite creature on a 2D map: it runs a frame animation, walks short
 * diagonal legs, and sometimes picks up a produce item at the end of a walk, which carries an
 * experience value. PlayAnim starts IEPlayAnim, which loops the frame animation, and
 * IEChoosePosGo, which drops the creature at a random accepted point. While the creature is idle
 * (NowPlayAnimNum 1 or 2), IEPlayAnim counts time and then either starts IEMove along a path that
 * GetGoPos found clear, or teleports again. GetGoPos and IEChoosePosGo write targetPos, and IEMove
 * reads it. The NowPlayAnimNum setter sets spriteDownNum and spriteUpNum, and IEPlayAnim reads
 * them. MyExp and MyLevel copy progress into a shared panel grid chosen by the object's name, and
 * save it only while canSaveDoc is true.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class ParentSpirit : MonoBehaviour {
    /// <summary>
    /// Shared by every instance. While false, setting MyExp still updates the level and the panel,
    /// but does not write spiritsDic or call SaveSpiritExpDic.
    /// </summary>
    public static bool canSaveDoc; 
    
    /// <summary>
    /// The three cached components are fetched with GetComponent on first read and again whenever
    /// Unity reports the cached reference as null, so later reads skip the lookup.
    /// </summary>
    private SpriteRenderer _SR;
    public SpriteRenderer SR {
        get {
            if (_SR == null) {
                _SR = GetComponent<SpriteRenderer>();
            }
            return _SR;
        }
    }

    private BoxCollider2D _BoxCol;
    public  BoxCollider2D BoxCol {
        get {
            if (_BoxCol == null) {
                _BoxCol = GetComponent<BoxCollider2D>();
            }
            return _BoxCol;
        }
    }

    private AllSpiritUse _MyAllSpiritUse;
    public AllSpiritUse MyAllSpiritUse {
        get {
            if (_MyAllSpiritUse == null) {
                _MyAllSpiritUse = GetComponent<AllSpiritUse>();
            }
            return _MyAllSpiritUse;
        }
    }
    
   
    /// <summary>
    /// Raw experience. Assign it only through MyExp, because that setter also derives the level,
    /// refreshes the panel and saves.
    /// </summary>
    private int _MyExp;
    /// <summary>
    /// The setter sets MyLevel before it computes the slider, so the slider divides by the
    /// threshold of the new level. For example, 250 gives level 3, UpLevelNeedNum 1000 and a slider
    /// value of 0.25. 10000 and above gives level 5, whose threshold stays at 10000, so the slider
    /// reaches or passes 1.
    /// </summary>
    public int MyExp {
        get {
            return _MyExp;
        }
        set {
            _MyExp = value;
            if (value < 10) {
                MyLevel = 1;
            } else if (value < 100) {
                MyLevel = 2;
            } else if (value < 1000) {
                MyLevel = 3;
            } else if (value < 10000) {
                MyLevel = 4;
            } else {
                MyLevel = 5;
            }
            // The grid index comes from the GameObject name: 1 for "CropSpirit", 2 for
            // "FruitSpirit", and 3 for any other name.
            if (name == "CropSpirit") {
                SpiritPanelScript.instance.spGrids[1].ExpNum = value;
                SpiritPanelScript.instance.spGrids[1].ExpSlider.value = value * 1.0f / SpiritPanelScript.instance.spGrids[1].UpLevelNeedNum;
            } else if (name == "FruitSpirit") {
                SpiritPanelScript.instance.spGrids[2].ExpNum = value;
                SpiritPanelScript.instance.spGrids[2].ExpSlider.value = value * 1.0f/ SpiritPanelScript.instance.spGrids[2].UpLevelNeedNum;
            } else {
                SpiritPanelScript.instance.spGrids[3].ExpNum = value;
                SpiritPanelScript.instance.spGrids[3].ExpSlider.value = value * 1.0f / SpiritPanelScript.instance.spGrids[3].UpLevelNeedNum;
            }
            // The name is the dictionary key, so each distinctly named creature keeps one saved
            // entry.
            if (canSaveDoc) {
                GameController.instance.spiritsDic[name] = value;
                GameController.instance.SaveSpiritExpDic();
            }
        }
    }

    private int _MyLevel;
    /// <summary>
    /// Changing the level lights the first `value` child images of the matching grid white and sets
    /// the exp needed for the next level: 10, 100, 1000, 10000, and 10000 again for level 5. It
    /// never recolours images back, so dropping to a lower level leaves the higher stars lit.
    /// </summary>
    public int MyLevel {
        get {
            return _MyLevel;
        }
        set {
            // When the level does not change, the panel is left as it is. The backing field is
            // still assigned below.
            if (_MyLevel == value){

            } else {
                // Only levels 1 to 5 touch the panel. Any other value is stored without UI
                // changes. MyExp produces only 1 to 5.
                switch (value) {
                    case 1:
                        if (name == "CropSpirit") {
                            for (int i = 0; i < value; i++) {
                                SpiritPanelScript.instance.spGrids[1].MyChildImages[i].color = Color.white;
                            }
                            SpiritPanelScript.instance.spGrids[1].UpLevelNeedNum = 10;
                        } else if (name == "FruitSpirit") {
                            for (int i = 0; i < value; i++) {
                                SpiritPanelScript.instance.spGrids[2].MyChildImages[i].color = Color.white;
                            }
                            SpiritPanelScript.instance.spGrids[2].UpLevelNeedNum = 10;
                        } else {
                            for (int i = 0; i < value; i++) {
                                SpiritPanelScript.instance.spGrids[3].MyChildImages[i].color = Color.white;
                            }
                            SpiritPanelScript.instance.spGrids[3].UpLevelNeedNum = 10;
                        }
                        break;
                    case 2:
                        if (name == "CropSpirit") {
                            for (int i = 0; i < value; i++) {
                                SpiritPanelScript.instance.spGrids[1].MyChildImages[i].color = Color.white;
                            }
                            SpiritPanelScript.instance.spGrids[1].UpLevelNeedNum = 100;
                        } else if (name == "FruitSpirit") {
                            for (int i = 0; i < value; i++) {
                                SpiritPanelScript.instance.spGrids[2].MyChildImages[i].color = Color.white;
                            }
                            SpiritPanelScript.instance.spGrids[2].UpLevelNeedNum = 100;
                        } else {
                            for (int i = 0; i < value; i++) {
                                SpiritPanelScript.instance.spGrids[3].MyChildImages[i].color = Color.white;
                            }
                            SpiritPanelScript.instance.spGrids[3].UpLevelNeedNum = 100;
                        }
                        break;
                    case 3:
                        if (name == "CropSpirit") {
                            for (int i = 0; i < value; i++) {
                                SpiritPanelScript.instance.spGrids[1].MyChildImages[i].color = Color.white;
                            }
                            SpiritPanelScript.instance.spGrids[1].UpLevelNeedNum = 1000;
                        } else if (name == "FruitSpirit") {
                            for (int i = 0; i < value; i++) {
                                SpiritPanelScript.instance.spGrids[2].MyChildImages[i].color = Color.white;
                            }
                            SpiritPanelScript.instance.spGrids[2].UpLevelNeedNum = 1000;
                        } else {
                            for (int i = 0; i < value; i++) {
                                SpiritPanelScript.instance.spGrids[3].MyChildImages[i].color = Color.white;
                            }
                            SpiritPanelScript.instance.spGrids[3].UpLevelNeedNum = 1000;
                        }
                        break;
                    case 4:
                        if (name == "CropSpirit") {
                            for (int i = 0; i < value; i++) {
                                SpiritPanelScript.instance.spGrids[1].MyChildImages[i].color = Color.white;
                            }
                            SpiritPanelScript.instance.spGrids[1].UpLevelNeedNum = 10000;
                        } else if (name == "FruitSpirit") {
                            for (int i = 0; i < value; i++) {
                                SpiritPanelScript.instance.spGrids[2].MyChildImages[i].color = Color.white;
                            }
                            SpiritPanelScript.instance.spGrids[2].UpLevelNeedNum = 10000;
                        } else {
                            for (int i = 0; i < value; i++) {
                                SpiritPanelScript.instance.spGrids[3].MyChildImages[i].color = Color.white;
                            }
                            SpiritPanelScript.instance.spGrids[3].UpLevelNeedNum = 10000;
                        }
                        break;
                    // Level 5 needs five child images in the grid. Fewer would make the loop index
                    // out of range.
                    case 5:
                        if (name == "CropSpirit") {
                            for (int i = 0; i < value; i++) {
                                SpiritPanelScript.instance.spGrids[1].MyChildImages[i].color = Color.white;
                            }
                            SpiritPanelScript.instance.spGrids[1].UpLevelNeedNum = 10000;
                        } else if (name =="FruitSpirit") {
                            for (int i = 0; i < value; i++) {
                                SpiritPanelScript.instance.spGrids[2].MyChildImages[i].color = Color.white;
                            }
                            SpiritPanelScript.instance.spGrids[2].UpLevelNeedNum = 10000;
                        } else {
                            for (int i = 0; i < value; i++) {
                                SpiritPanelScript.instance.spGrids[3].MyChildImages[i].color = Color.white;
                            }
                            SpiritPanelScript.instance.spGrids[3].UpLevelNeedNum = 10000;
                        }
                        break;

                }
            }
            _MyLevel = value;          

        }
    }

    private int _NowPlayAnimNum;
    /// <summary>
    /// Selects an animation state. Each pair of values shares one sprite index range. Odd values
    /// point transform.right at Vector3.left and even values at Vector3.right, which turns the
    /// object 180 degrees to mirror it. In this class, 1/2 are idle, 3/4 are walking, 5/6 follow a
    /// pickup, and 7/8 play once and then return to 1/2.
    /// </summary>
    public int NowPlayAnimNum { 
        get {
            return _NowPlayAnimNum;
        } 
        set {
            // The early return means re-assigning the current state neither re-applies the facing
            // nor touches the frame range.
            if (_NowPlayAnimNum == value)
                return;

            // Values outside 1 to 8 are stored but keep the previous frame range and facing.
            switch (value) {
                // Frames 38 to 49, twelve frames, shown while idle.
                case 1:
                    spriteDownNum = 38;
                    spriteUpNum = 49;
                    transform.right = Vector3.left;
                    break;
                case 2:
                    spriteDownNum = 38;
                    spriteUpNum = 49;
                    transform.right = Vector3.right;
                    break;
                // Frames 0 to 11, used by IEMove while walking.
                case 3:
                    spriteDownNum = 0;
                    spriteUpNum = 11;
                    transform.right = Vector3.left;
                    break;
                case 4:
                    spriteDownNum = 0;
                    spriteUpNum = 11;
                    transform.right = Vector3.right;
                    break;
                // Frames 12 to 27, set when a produce item has been spawned.
                case 5:
                    spriteDownNum = 12;
                    spriteUpNum = 27;
                    transform.right = Vector3.left;
                    break;
                case 6:
                    spriteDownNum = 12;
                    spriteUpNum = 27;
                    transform.right = Vector3.right;
                    break;
                // Frames 28 to 37. IEPlayAnim plays these ten frames once and then switches to 1
                // (from 7) or 2 (from 8).
                case 7:
                    spriteDownNum = 28;
                    spriteUpNum = 37;
                    transform.right = Vector3.left;
                    break;
                case 8:
                    spriteDownNum = 28;
                    spriteUpNum = 37;
                    transform.right = Vector3.right;
                    break;
            }
            _NowPlayAnimNum = value;
        } 
    }

    /// <summary>
    /// Every frame the creature can show. Indices up to 49 are used, so the array needs at least 50
    /// entries.
    /// </summary>
    public Sprite[] myAllSprites;
    /// <summary>
    /// Inclusive frame range read by IEPlayAnim. Before the first NowPlayAnimNum change these keep
    /// their serialized values.
    /// </summary>
    public int spriteDownNum;
    public int spriteUpNum;
    /// <summary>
    /// Destination shared by GetGoPos, IEChoosePosGo and IEMove. It is only overwritten when a
    /// search succeeds.
    /// </summary>
    private Vector3 targetPos;



    public int wantToMoveNum;
    /// <summary>
    /// Handle of the IEMove started from IEPlayAnim, used by StopMoveC. It is not cleared when the
    /// walk ends or is stopped.
    /// </summary>
    public Coroutine moveC;
    
    /// <summary>
    /// Experience value of the item picked up at the end of the latest walk, set together with
    /// targetGetGood.
    /// </summary>
    public int getExp = 0;
    /// <summary>
    /// The SpiritGetGood component on the pooled item that IEMove parents to this creature.
    /// </summary>
    public SpiritGetGood targetGetGood;

    private float moveSpeed;

    /// <summary>
    /// Handle of the IEPlayAnim loop started by PlayAnim.
    /// </summary>
    public Coroutine c;
    /// <summary>
    /// Current frame index of IEPlayAnim, kept as a field so it persists between ticks.
    /// </summary>
    int i;


    public bool isGoClick;
    /// <summary>
    /// Idle timer in seconds, raised 0.1 per idle animation tick. The walk in IEMove uses its own
    /// local of the same name, not this field.
    /// </summary>
    private float nowTime = 0;

    public bool isGetDouble = false;


    /// <summary>
    /// Tries the four diagonals in random order without repeats. For each one it linecasts a centre
    /// line and two side lines offset by about 0.26 units. If all three are clear for four steps,
    /// the target is three steps out. Otherwise, if all three are clear for two steps, the target
    /// is one step out. One step is (±0.4, ±0.28), about 0.49 units. It stops at the first success,
    /// so it makes at most twelve linecasts. It returns false, leaving targetPos untouched, when no
    /// diagonal has room.
    /// </summary>
    bool GetGoPos() {
        // The creature's own collider is switched off so the linecasts that start at its position
        // do not hit it. It is switched back on before returning.
        BoxCol.enabled = false;
        bool hasPos = false;
        // Remaining diagonal indices: 0 is up-right, 1 is down-right, 2 is up-left, 3 is
        // down-left. Each case removes its own value whether or not it succeeded.
        List<int> nums = new List<int>();
        nums.Add(0);
        nums.Add(1);
        nums.Add(2);
        nums.Add(3);
        RaycastHit2D hit;
        Vector3 originPos;
        do {
            // The index is into the shrinking list, so each pass picks uniformly among the untried
            // directions.
            int numI = UnityEngine.Random.Range(0, nums.Count);
            switch (nums[numI]) {
                case 0:
                    // Long probe: 4 × (0.4, 0.28) = (1.6, 1.12), about 1.95 units, must be clear
                    // on all three lines.
                    hit = Physics2D.Linecast(transform.position, transform.position + new Vector3(0.4f, 0.28f, 0) * 4);
                    if (hit.collider == null) {
                        // Side offsets of ±(0.21, -0.15) lie roughly perpendicular to the (0.4,
                        // 0.28) direction, so the three lines sweep a band about as wide as the
                        // creature.
                        originPos = transform.position + new Vector3(0.21f, -0.15f, 0);
                        hit = Physics2D.Linecast(originPos, originPos + new Vector3(0.4f, 0.28f, 0) * 4);
                        if (hit.collider == null) {
                            originPos = transform.position + new Vector3(-0.21f, 0.15f, 0);
                            hit = Physics2D.Linecast(originPos, originPos + new Vector3(0.4f, 0.28f, 0) * 4);
                            if (hit.collider == null) {
                                // The target sits three steps out, one step short of the probe's
                                // end. From (0,0) this gives (1.2, 0.84).
                                targetPos = transform.position + new Vector3(0.4f, 0.28f, 0) * 3;
                                hasPos = true;
                            }
                        }
                    }
                    // Fallback: a shorter probe of two steps, about 0.98 units, with a target one
                    // step out.
                    if (!hasPos) {
                        hit = Physics2D.Linecast(transform.position, transform.position + new Vector3(0.4f, 0.28f, 0) * 2);
                        if (hit.collider == null) {
                            originPos = transform.position + new Vector3(0.21f, -0.15f, 0);
                            hit = Physics2D.Linecast(originPos, originPos + new Vector3(0.4f, 0.28f, 0) * 2);
                            if (hit.collider == null) {
                                originPos = transform.position + new Vector3(-0.21f, 0.15f, 0);
                                hit = Physics2D.Linecast(originPos, originPos + new Vector3(0.4f, 0.28f, 0) * 2);
                                if (hit.collider == null) {
                                    // From (0,0) this gives (0.4, 0.28). The z of the current
                                    // position is kept.
                                    targetPos = transform.position + new Vector3(0.4f, 0.28f, 0);
                                    hasPos = true;
                                }
                            }
                        }
                    }
                    nums.Remove(0);
                    break;
                case 1:
                    // Same pattern as case 0 with direction (0.4, -0.28). The side offsets are
                    // mirrored so they stay across the path.
                    hit = Physics2D.Linecast(transform.position, transform.position + new Vector3(0.4f, -0.28f, 0) * 4);
                    if (hit.collider == null) {
                        originPos = transform.position + new Vector3(0.21f, 0.15f, 0);
                        hit = Physics2D.Linecast(originPos, originPos + new Vector3(0.4f, -0.28f, 0) * 4);
                        if (hit.collider == null) {
                            originPos = transform.position + new Vector3(-0.21f, -0.15f, 0);
                            hit = Physics2D.Linecast(originPos, originPos + new Vector3(0.4f, -0.28f, 0) * 4);
                            if (hit.collider == null) {
                                targetPos = transform.position + new Vector3(0.4f, -0.28f, 0) * 3;
                                hasPos = true;
                            }
                        }
                    }
                    if (!hasPos) {
                        hit = Physics2D.Linecast(transform.position, transform.position + new Vector3(0.4f, -0.28f, 0) * 2);
                        if (hit.collider == null) {
                            originPos = transform.position + new Vector3(0.21f, 0.15f, 0);
                            hit = Physics2D.Linecast(originPos, originPos + new Vector3(0.4f, -0.28f, 0) * 2);
                            if (hit.collider == null) {
                                originPos = transform.position + new Vector3(-0.21f, -0.15f, 0);
                                hit = Physics2D.Linecast(originPos, originPos + new Vector3(0.4f, -0.28f, 0) * 2);
                                if (hit.collider == null) {
                                    targetPos = transform.position + new Vector3(0.4f, -0.28f, 0);
                                    hasPos = true;
                                }
                            }
                        }
                    }
                    nums.Remove(1);
                    break;
                case 2:
                    // Direction (-0.4, 0.28), the mirror of case 1, using the same side offsets
                    // (0.21, 0.15) and (-0.21, -0.15).
                    hit = Physics2D.Linecast(transform.position, transform.position + new Vector3(-0.4f, 0.28f, 0) * 4);
                    if (hit.collider == null) {
                        originPos = transform.position + new Vector3(0.21f, 0.15f, 0);
                        hit = Physics2D.Linecast(originPos, originPos + new Vector3(-0.4f, 0.28f, 0) * 4);
                        if (hit.collider == null) {
                            originPos = transform.position + new Vector3(-0.21f, -0.15f, 0);
                            hit = Physics2D.Linecast(originPos, originPos + new Vector3(-0.4f, 0.28f, 0) * 4);
                            if (hit.collider == null) {
                                targetPos = transform.position + new Vector3(-0.4f, 0.28f, 0) * 3;
                                hasPos = true;
                            }
                        }
                    }
                    if (!hasPos) {
                        hit = Physics2D.Linecast(transform.position, transform.position + new Vector3(-0.4f, 0.28f, 0) * 2);
                        if (hit.collider == null) {
                            originPos = transform.position + new Vector3(0.21f, 0.15f, 0);
                            hit = Physics2D.Linecast(originPos, originPos + new Vector3(-0.4f, 0.28f, 0) * 2);
                            if (hit.collider == null) {
                                originPos = transform.position + new Vector3(-0.21f, -0.15f, 0);
                                hit = Physics2D.Linecast(originPos, originPos + new Vector3(-0.4f, 0.28f, 0) * 2);
                                if (hit.collider == null) {
                                    targetPos = transform.position + new Vector3(-0.4f, 0.28f, 0);
                                    hasPos = true;
                                }
                            }
                        }
                    }
                    nums.Remove(2);
                    break;
                case 3:
                    // Direction (-0.4, -0.28), mirroring case 0. The two side offsets are listed
                    // in the opposite order, which gives the same pair of lines.
                    hit = Physics2D.Linecast(transform.position, transform.position + new Vector3(-0.4f, -0.28f, 0) * 4);
                    if (hit.collider == null) {
                        originPos = transform.position + new Vector3(-0.21f, 0.15f, 0);
                        hit = Physics2D.Linecast(originPos, originPos + new Vector3(-0.4f, -0.28f, 0) * 4);
                        if (hit.collider == null) {
                            originPos = transform.position + new Vector3(0.21f, -0.15f, 0);
                            hit = Physics2D.Linecast(originPos, originPos + new Vector3(-0.4f, -0.28f, 0) * 4);
                            if (hit.collider == null) {
                                targetPos = transform.position + new Vector3(-0.4f, -0.28f, 0) * 3;
                                hasPos = true;
                            }
                        }
                    }
                    if (!hasPos) {
                        hit = Physics2D.Linecast(transform.position, transform.position + new Vector3(-0.4f, -0.28f, 0) * 2);
                        if (hit.collider == null) {
                            originPos = transform.position + new Vector3(-0.21f, 0.15f, 0);
                            hit = Physics2D.Linecast(originPos, originPos + new Vector3(-0.4f, -0.28f, 0) * 2);
                            if (hit.collider == null) {
                                originPos = transform.position + new Vector3(0.21f, -0.15f, 0);
                                hit = Physics2D.Linecast(originPos, originPos + new Vector3(-0.4f, -0.28f, 0) * 2);
                                if (hit.collider == null) {
                                    targetPos = transform.position + new Vector3(-0.4f, -0.28f, 0);
                                    hasPos = true;
                                }
                            }
                        }
                    }
                    nums.Remove(3);
                    break;
            }
        } while (!hasPos && nums.Count != 0);
        
        // Re-enabled on every path out, because the loop ends either with a position or with the
        // list empty.
        BoxCol.enabled = true;
        return hasPos;
    }

    /// <summary>
    /// Teleports the creature to a random point that RayLineTest.RayLineCheck accepts, and sets the
    /// draw order for that point.
    /// </summary>
    IEnumerator IEChoosePosGo() {
        // Waits one frame before each attempt. x is drawn from -16 to 16 and y from -11 to 11,
        // with z fixed at -10. Attempts repeat until the check accepts one.
        do {
            yield return null;
            targetPos = new Vector3(UnityEngine.Random.Range(-16f, 16), UnityEngine.Random.Range(-11f, 11), -10);
        }
        while (!RayLineTest.RayLineCheck(targetPos, new Vector3(0.5f, 0.38f, 0), new Vector3(-0.5f, 0.38f, 0), 2, 2));
        // The move is instant, with no walk animation. Any IEMove still running keeps steering
        // from this new position.
        transform.position = targetPos;
        // Depth sorting by height: y is mapped from [-17, 17] onto 340 down to 0, so lower
        // creatures draw in front. For example, y = 0 gives 170, y = 11 gives 60, and y = -11
        // gives 280. IEMove uses the same formula.
        SR.sortingOrder = 340 - (int)(340 * ((targetPos.y + 17) / 34));
        
    }

    /// <summary>
    /// Walks toward targetPos, then either ends with a pickup, chains another leg from GetGoPos, or
    /// goes idle. It is started from IEPlayAnim with the handle kept in moveC.
    /// </summary>
    public IEnumerator IEMove() {
        // The speed is fixed at 0.5 units per second, whatever the distance.
        Vector3 moveDir = (targetPos - transform.position).normalized*0.5f;
        if (moveDir.x > 0) {
            NowPlayAnimNum = 3;
        } else {
            NowPlayAnimNum = 4;
        }
        // The distance in units, used as the time base for the re-sort checkpoints. At 0.5 units
        // per second the full walk lasts about twice this value.
        float needTime = Vector3.Distance(targetPos, transform.position);
        float nowTime = 0;
        // Remaining re-sort checkpoints. They fire when elapsed time passes needTime/5, /4, /3, /2
        // and /1, at most one per frame. With needTime 1.2 these are 0.24, 0.3, 0.4, 0.6 and 1.2
        // seconds.
        int numPart = 5;
        // Together with the yield at the top of the loop, the creature waits two frames before it
        // moves.
        yield return null;
        while (true) {
            yield return null;
            // The position is advanced blindly along the fixed direction. Arrival is detected only
            // by the 0.1 distance test below.
            transform.position += moveDir * Time.deltaTime;
            nowTime += Time.deltaTime;
            if (numPart > 0 && nowTime > needTime / numPart) {
                numPart--;
                SR.sortingOrder = 340 - (int)(340 * ((transform.position.y + 17) / 34));
            }
            // Arrival snaps to the target and rolls for a pickup. If nothing leaves the coroutine,
            // the loop repeats the next frame from the snapped spot.
            if (Vector3.Distance(targetPos, transform.position) < 0.1f) {
                transform.position = targetPos;
                SR.sortingOrder = 340 - (int)(340 * ((transform.position.y + 17) / 34));
                // Pickup chance out of 50, since Random.Range(0, 50) returns 0 to 49. The base is
                // 2 (4%). While carnTime is positive and loading has finished, level 1 raises it
                // to 3 (6%), level 2 to 5 (10%), and any other level to 7 (14%).
                int getDouble = 2;
                if (GameController.instance.needSaveTime.carnTime > 0 && ReadDicLoading.instance.allDicReadOver) {
                    if (GameController.instance.onlyNumId.carnLevel == 1) {
                        getDouble += 1;
                    } else if (GameController.instance.onlyNumId.carnLevel == 2) {
                        getDouble += 3;
                    } else {
                        getDouble += 5;
                    }
                }
                if (UnityEngine.Random.Range(0, 50) < getDouble) {
                    // The object name picks the source: crops for "CropSpirit", trees for
                    // "FruitSpirit", and livestock houses for any other name. The item is chosen
                    // from a random entry of that list.
                    if (name == "CropSpirit") {
                        // With no crop lands the successful roll does nothing. The loop runs again
                        // next frame, the creature is still within 0.1 of the target, and it
                        // re-rolls until a pickup or a new leg happens.
                        if (GameController.instance.cropLands.Count != 0) {
                            CropType myCropType = GameController.instance.cropLands[UnityEngine.Random.Range(0, GameController.instance.cropLands.Count)].cropType;
                            switch (myCropType) {
                                // This type ends the walk without spawning anything and returns
                                // the creature to an idle state (1 or 2) facing the last moveDir.
                                case CropType.gengdi:
                                    NowPlayAnimNum = moveDir.x > 0 ? 1 : 2;
                                    yield break;
                                // In each crop case the animation goes to 5 from 3, otherwise to
                                // 6, so odd stays odd and the facing is kept. Each crop case then
                                // spawns a pooled item 0.8 units above the creature as its child
                                // and sets goodId and getExp to the same number, 1 to 11.
                                case CropType.xiaomai:
                                    if (NowPlayAnimNum == 3) {
                                        NowPlayAnimNum = 5;
                                    } else {
                                        NowPlayAnimNum = 6;
                                    }
                                    GameObject GoXiaomai = PoolManager.CreatObj("Prefabs/SpiritGetGo/FruitPrefabs/XiaoMai");
                                    GoXiaomai.transform.parent = transform;
                                    GoXiaomai.transform.localPosition = Vector3.up * 0.8f;
                                    // targetGetGood and getExp stay set after the coroutine ends,
                                    // and nothing in this class clears them.
                                    targetGetGood = GoXiaomai.GetComponent<SpiritGetGood>();
                                    targetGetGood.goodId = 1;
                                    getExp = 1;
                                    yield break;
                                case CropType.baoxincai:
                                    if (NowPlayAnimNum == 3) {
                                        NowPlayAnimNum = 5;
                                    } else {
                                        NowPlayAnimNum = 6;
                                    }
                                    GameObject GoBaoXinCai = PoolManager.CreatObj("Prefabs/SpiritGetGo/FruitPrefabs/BaoXinCai");
                                    GoBaoXinCai.transform.parent = transform;
                                    GoBaoXinCai.transform.localPosition = Vector3.up * 0.8f;
                                    targetGetGood = GoBaoXinCai.GetComponent<SpiritGetGood>();
                                    targetGetGood.goodId = 2;
                                    getExp = 2;
                                    yield break;
                                case CropType.youcaihua:
                                    if (NowPlayAnimNum == 3) {
                                        NowPlayAnimNum = 5;
                                    } else {
                                        NowPlayAnimNum = 6;
                                    }
                                    GameObject GoYouCaiHua = PoolManager.CreatObj("Prefabs/SpiritGetGo/FruitPrefabs/YouCaiHua");
                                    GoYouCaiHua.transform.parent = transform;
                                    GoYouCaiHua.transform.localPosition = Vector3.up * 0.8f;
                                    targetGetGood = GoYouCaiHua.GetComponent<SpiritGetGood>();
                                    targetGetGood.goodId = 3;
                                    getExp = 3;
                                    yield break;
                                case CropType.fanqie:
                                    if (NowPlayAnimNum == 3) {
                                        NowPlayAnimNum = 5;
                                    } else {
                                        NowPlayAnimNum = 6;
                                    }
                                    GameObject GoFanQie = PoolManager.CreatObj("Prefabs/SpiritGetGo/FruitPrefabs/FanQie");
                                    GoFanQie.transform.parent = transform;
                                    GoFanQie.transform.localPosition = Vector3.up * 0.8f;
                                    targetGetGood = GoFanQie.GetComponent<SpiritGetGood>();
                                    targetGetGood.goodId = 4;
                                    getExp = 4;
                                    yield break;
                                case CropType.mianhua:
                                    if (NowPlayAnimNum == 3) {
                                        NowPlayAnimNum = 5;
                                    } else {
                                        NowPlayAnimNum = 6;
                                    }
                                    GameObject GoMianHua = PoolManager.CreatObj("Prefabs/SpiritGetGo/FruitPrefabs/MianHua");
                                    GoMianHua.transform.parent = transform;
                                    GoMianHua.transform.localPosition = Vector3.up * 0.8f;
                                    targetGetGood = GoMianHua.GetComponent<SpiritGetGood>();
                                    targetGetGood.goodId = 5;
                                    getExp = 5;
                                    yield break;
                                case CropType.qingjiao:
                                    if (NowPlayAnimNum == 3) {
                                        NowPlayAnimNum = 5;
                                    } else {
                                        NowPlayAnimNum = 6;
                                    }

                                    GameObject GoQingJiao = PoolManager.CreatObj("Prefabs/SpiritGetGo/FruitPrefabs/QingJiao");
                                    GoQingJiao.transform.parent = transform;
                                    GoQingJiao.transform.localPosition = Vector3.up * 0.8f;
                                    targetGetGood = GoQingJiao.GetComponent<SpiritGetGood>();
                                    targetGetGood.goodId = 6;
                                    getExp = 6;
                                    yield break;
                                case CropType.putao:
                                    if (NowPlayAnimNum == 3) {
                                        NowPlayAnimNum = 5;
                                    } else {
                                        NowPlayAnimNum = 6;
                                    }
                                    GameObject GoPuTao = PoolManager.CreatObj("Prefabs/SpiritGetGo/FruitPrefabs/PuTao");
                                    GoPuTao.transform.parent = transform;
                                    GoPuTao.transform.localPosition = Vector3.up * 0.8f;
                                    targetGetGood = GoPuTao.GetComponent<SpiritGetGood>();
                                    targetGetGood.goodId = 7;
                                    getExp = 7;
                                    yield break;
                                case CropType.xunyicao:
                                    if (NowPlayAnimNum == 3) {
                                        NowPlayAnimNum = 5;
                                    } else {
                                        NowPlayAnimNum = 6;
                                    }
                                    GameObject GoXunYiCao = PoolManager.CreatObj("Prefabs/SpiritGetGo/FruitPrefabs/XunYiCao");
                                    GoXunYiCao.transform.parent = transform;
                                    GoXunYiCao.transform.localPosition = Vector3.up * 0.8f;
                                    targetGetGood = GoXunYiCao.GetComponent<SpiritGetGood>();
                                    targetGetGood.goodId = 8;
                                    getExp = 8;
                                    yield break;
                                case CropType.lanmei:
                                    if (NowPlayAnimNum == 3) {
                                        NowPlayAnimNum = 5;
                                    } else {
                                        NowPlayAnimNum = 6;
                                    }
                                    GameObject GoLanMei = PoolManager.CreatObj("Prefabs/SpiritGetGo/FruitPrefabs/LanMei");
                                    GoLanMei.transform.parent = transform;
                                    GoLanMei.transform.localPosition = Vector3.up * 0.8f;
                                    targetGetGood = GoLanMei.GetComponent<SpiritGetGood>();
                                    targetGetGood.goodId = 9;
                                    getExp = 9;
                                    yield break;
                                case CropType.nangua:
                                    if (NowPlayAnimNum == 3) {
                                        NowPlayAnimNum = 5;
                                    } else {
                                        NowPlayAnimNum = 6;
                                    }
                                    GameObject GoNanGua = PoolManager.CreatObj("Prefabs/SpiritGetGo/FruitPrefabs/NanGua");
                                    GoNanGua.transform.parent = transform;
                                    GoNanGua.transform.localPosition = Vector3.up * 0.8f;
                                    targetGetGood = GoNanGua.GetComponent<SpiritGetGood>();
                                    targetGetGood.goodId = 10;
                                    getExp = 10;
                                    yield break;
                                case CropType.xiangrikui:
                                    if (NowPlayAnimNum == 3) {
                                        NowPlayAnimNum = 5;
                                    } else {
                                        NowPlayAnimNum = 6;
                                    }
                                    GameObject GoXiangRiKui = PoolManager.CreatObj("Prefabs/SpiritGetGo/FruitPrefabs/XiangRiKui");
                                    GoXiangRiKui.transform.parent = transform;
                                    GoXiangRiKui.transform.localPosition = Vector3.up * 0.8f;
                                    targetGetGood = GoXiangRiKui.GetComponent<SpiritGetGood>();
                                    targetGetGood.goodId = 11;
                                    getExp = 11;
                                    yield break;
                                // An unlisted crop type ends the walk with no item and leaves the
                                // walking animation 3 or 4 in place.
                                default:
                                    yield break;
                            }
                        }
                    } else if (name == "FruitSpirit") {
                        // Unlike crops, trees and livestock switch to the pickup animation before
                        // the type switch. An unlisted type therefore still ends in 5 or 6, with
                        // no item.
                        if (GameController.instance.treeLands.Count != 0) {
                            if (NowPlayAnimNum == 3) {
                                NowPlayAnimNum = 5;
                            } else {
                                NowPlayAnimNum = 6;
                            }
                            // Tree items use goodIds 12 to 16 with experience 1, 3, 6, 9 and 12.
                            TreeType myTreeType = GameController.instance.treeLands[UnityEngine.Random.Range(0, GameController.instance.treeLands.Count)].treeType;
                            switch (myTreeType) {
                                case TreeType.pingGuo:
                                    GameObject GoApplr = PoolManager.CreatObj("Prefabs/SpiritGetGo/FruitPrefabs/Apple");
                                    GoApplr.transform.parent = transform;
                                    GoApplr.transform.localPosition = Vector3.up * 0.8f;
                                    targetGetGood = GoApplr.GetComponent<SpiritGetGood>();
                                    targetGetGood.goodId = 12;
                                    getExp = 1;
                                    yield break;
                                case TreeType.keKe:
                                    GameObject GoCoCo = PoolManager.CreatObj("Prefabs/SpiritGetGo/FruitPrefabs/CoCo");
                                    GoCoCo.transform.parent = transform;
                                    GoCoCo.transform.localPosition = Vector3.up * 0.8f;
                                    targetGetGood = GoCoCo.GetComponent<SpiritGetGood>();
                                    targetGetGood.goodId = 13;
                                    getExp = 3;
                                    yield break;
                                case TreeType.huoLongGuo:
                                    GameObject GoPitaya = PoolManager.CreatObj("Prefabs/SpiritGetGo/FruitPrefabs/Pitaya");
                                    GoPitaya.transform.parent = transform;
                                    GoPitaya.transform.localPosition = Vector3.up * 0.8f;
                                    targetGetGood = GoPitaya.GetComponent<SpiritGetGood>();
                                    targetGetGood.goodId = 14;
                                    getExp = 6;
                                    yield break;
                                case TreeType.mangGuo:
                                    GameObject GoMangon = PoolManager.CreatObj("Prefabs/SpiritGetGo/FruitPrefabs/Mangon");
                                    GoMangon.transform.parent = transform;
                                    GoMangon.transform.localPosition = Vector3.up * 0.8f;
                                    targetGetGood = GoMangon.GetComponent<SpiritGetGood>();
                                    targetGetGood.goodId = 15;
                                    getExp = 9;
                                    yield break;
                                case TreeType.renSheng:
                                    GameObject GoGinseng = PoolManager.CreatObj("Prefabs/SpiritGetGo/FruitPrefabs/Ginseng");
                                    GoGinseng.transform.parent = transform;
                                    GoGinseng.transform.localPosition = Vector3.up * 0.8f;
                                    targetGetGood = GoGinseng.GetComponent<SpiritGetGood>();
                                    targetGetGood.goodId = 16;
                                    getExp = 12;
                                    yield break;
                                default:
                                    yield break;
                            }
                        }
                    } else {
                        // Livestock items use goodIds 18 to 23 with experience 1, 2, 5, 8, 12 and
                        // 6. Honey takes 20, between milk (19) and bacon (21).
                        if (GameController.instance.allLivestockHouseItems.Count != 0) {
                            if (NowPlayAnimNum == 3) {
                                NowPlayAnimNum = 5;
                            } else {
                                NowPlayAnimNum = 6;
                            }
                            LivestockHouseType myLivestockHouseType = GameController.instance.allLivestockHouseItems[UnityEngine.Random.Range(0, GameController.instance.allLivestockHouseItems.Count)].livestockHouseType;
                            switch (myLivestockHouseType) {
                                case LivestockHouseType.chickenHouse:
                                    GameObject gmEgg = PoolManager.CreatObj("Prefabs/SpiritGetGo/LivestockGoodPre/egg");
                                    gmEgg.transform.parent = transform;
                                    gmEgg.transform.localPosition = Vector3.up * 0.8f;
                                    targetGetGood = gmEgg.GetComponent<SpiritGetGood>();
                                    targetGetGood.goodId = 18;
                                    getExp = 1;
                                    yield break;
                                case LivestockHouseType.cowHouse:
                                    GameObject gmMilk = PoolManager.CreatObj("Prefabs/SpiritGetGo/LivestockGoodPre/milk");
                                    gmMilk.transform.parent = transform;
                                    gmMilk.transform.localPosition = Vector3.up * 0.8f;
                                    targetGetGood = gmMilk.GetComponent<SpiritGetGood>();
                                    targetGetGood.goodId = 19;
                                    getExp = 2;
                                    yield break;
                                case LivestockHouseType.pigHouse:
                                    GameObject gmBacon = PoolManager.CreatObj("Prefabs/SpiritGetGo/LivestockGoodPre/bacon");
                                    gmBacon.transform.parent = transform;
                                    gmBacon.transform.localPosition = Vector3.up * 0.8f;
                                    targetGetGood = gmBacon.GetComponent<SpiritGetGood>();
                                    targetGetGood.goodId = 21;
                                    getExp = 5;
                                    yield break;
                                case LivestockHouseType.sheepHouse:
                                    GameObject gmWool = PoolManager.CreatObj("Prefabs/SpiritGetGo/LivestockGoodPre/wool");
                                    gmWool.transform.parent = transform;
                                    gmWool.transform.localPosition = Vector3.up * 0.8f;
                                    targetGetGood = gmWool.GetComponent<SpiritGetGood>();
                                    targetGetGood.goodId = 22;
                                    getExp = 8;
                                    yield break;
                                case LivestockHouseType.alpacaHouse:
                                    GameObject gmAlpacahair = PoolManager.CreatObj("Prefabs/SpiritGetGo/LivestockGoodPre/alpacahair");
                                    gmAlpacahair.transform.parent = transform;
                                    gmAlpacahair.transform.localPosition = Vector3.up * 0.8f;
                                    targetGetGood = gmAlpacahair.GetComponent<SpiritGetGood>();
                                    targetGetGood.goodId = 23;
                                    getExp = 12;
                                    yield break;
                                case LivestockHouseType.beeHouse:
                                    GameObject gmHoney = PoolManager.CreatObj("Prefabs/SpiritGetGo/LivestockGoodPre/honey");
                                    gmHoney.transform.parent = transform;
                                    gmHoney.transform.localPosition = Vector3.up * 0.8f;
                                    targetGetGood = gmHoney.GetComponent<SpiritGetGood>();
                                    targetGetGood.goodId = 20;
                                    getExp = 6;
                                    yield break;
                                default:
                                    yield break;
                            }
                        }
                    }
                } else {
                    // On a failed roll the creature tries to chain another leg from where it
                    // stands. With no free diagonal, the break leaves the while loop and goes idle
                    // below.
                    if(!GetGoPos()) {
                        break;
                    }
                    // A new leg resets the direction, the walk facing, the time base and all five
                    // re-sort checkpoints, exactly as at the start.
                    moveDir = (targetPos - transform.position).normalized * 0.5f;
                    if (moveDir.x > 0) {
                        NowPlayAnimNum = 3;
                    } else {
                        NowPlayAnimNum = 4;
                    }
                    needTime = Vector3.Distance(targetPos, transform.position);
                    nowTime = 0;
                    numPart = 5;
                }
            }           
        }
        
        // Idle facing follows the last direction used: positive x gives 1, otherwise 2. From 1 or
        // 2, IEPlayAnim's idle timer counts again.
        if (moveDir.x > 0) {
            NowPlayAnimNum = 1;
        } else {
            NowPlayAnimNum = 2;
        }
        yield break;
    }

    /// <summary>
    /// Halts the walk if one was started. The animation state, targetPos and position stay as they
    /// were, so a halted walk may leave NowPlayAnimNum at 3 or 4, where the idle timer does not
    /// run.
    /// </summary>
    public void StopMoveC() {
        if (moveC != null) {
            StopCoroutine(moveC);
        }
    }

    /// <summary>
    /// Entry point. It starts the endless animation loop and a random placement at the same time.
    /// The placement waits a frame before its first attempt.
    /// </summary>
    public void PlayAnim() {
        // Starting at 9 instead of 0 makes the first move attempt come after about one second of
        // idle ticks instead of about ten.
        nowTime = 9;
        c = StartCoroutine(IEPlayAnim());
        StartCoroutine(IEChoosePosGo());
    }

    /// <summary>
    /// Endless loop at 0.1 seconds per tick. States 7 and up play their range once. Lower states
    /// loop their range, and in idle states 1 and 2 they add to the idle timer and periodically
    /// start a walk or a teleport.
    /// </summary>
    public IEnumerator IEPlayAnim() {
        
        // i is not reset when the range changes. It returns to spriteDownNum only once it passes
        // spriteUpNum, or when a one-shot state starts.
        i = spriteDownNum;
        while (true) {
            
            // One-shot branch. Each frame waits 0.1 seconds, so frames 28 to 37 last about one
            // second. After the last frame it switches to idle and falls through to the outer
            // wait, without an extra wait inside.
            if (NowPlayAnimNum > 6) {
                i = spriteDownNum;
                while (true) {
                    SR.sprite = myAllSprites[i];
                    i++;
                    if (i > spriteUpNum) {
                        // 7 returns to 1 and every other one-shot value returns to 2.
                        if (NowPlayAnimNum == 7) {
                            NowPlayAnimNum = 1;
                        } else {
                            NowPlayAnimNum = 2;
                        }
                        i = spriteDownNum;
                        break;
                    } else {
                        yield return new WaitForSeconds(0.1f);
                    }
                }
            } else {
                // Looping branch: show the frame, advance, and wrap back to spriteDownNum after
                // spriteUpNum.
                SR.sprite = myAllSprites[i];
                i++;
                if (i > spriteUpNum) {
                    i = spriteDownNum;
                }
                // Only idle states (and the initial 0) count toward a move, so the timer is paused
                // during walks and pickup animations.
                if (NowPlayAnimNum < 3) {
                    nowTime += 0.1f;
                    // About ten seconds of idle at 0.1 seconds per tick. The timer is reset before
                    // the attempt, whichever way it goes.
                    if (nowTime > 10) {
                        nowTime = 0;
                        // A free diagonal starts a walk whose handle goes to moveC. Otherwise the
                        // creature teleports with IEChoosePosGo, whose handle is not kept.
                        if (GetGoPos()) {
                            moveC = StartCoroutine(IEMove());
                        } else {
                            StartCoroutine(IEChoosePosGo());
                        }
                    }
                }

            }
            
            yield return new WaitForSeconds(0.1f);
        }
        
    }

    /// <summary>
    /// Spawns the pooled love particle as a child of the creature, placed at the creature's world
    /// position.
    /// </summary>
    public void CreateLovePar() {
        GameObject go = PoolManager.CreatObj("Prefabs/ParticlePres/LoveParticle");
        // SetParent keeps world position by default, so the next line is what actually places the
        // particle on the creature.
        go.transform.SetParent(transform);
        go.transform.position = transform.position;
    }

}
