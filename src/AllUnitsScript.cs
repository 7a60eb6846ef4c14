/*
 * Holds twenty inspector-filled rows of grid cells and exposes itself through a static instance
 * set in Awake. Start gathers the rows into one jagged array, then a coroutine stamps each cell
 * with its row and column over several frames, setting allAUIsOver when it finishes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AllUnitsScript : MonoBehaviour {
    public static AllUnitsScript instance;

    public AU[] aus0;
    public AU[] aus1;
    public AU[] aus2;
    public AU[] aus3;
    public AU[] aus4;
    public AU[] aus5;
    public AU[] aus6;
    public AU[] aus7;
    public AU[] aus8;
    public AU[] aus9;
    public AU[] aus10;
    public AU[] aus11;
    public AU[] aus12;
    public AU[] aus13;
    public AU[] aus14;
    public AU[] aus15;
    public AU[] aus16;
    public AU[] aus17;
    public AU[] aus18;
    public AU[] aus19;

    //自己定义一个二维数组，编辑器中数值不能超过20，而且也巨麻烦。
    public AU[][] allAus;
    private void Awake() {
        instance = this;
    }

    public bool allAUIsOver;
    // Use this for initialization
    void Start() {
        // Row order fixes the row index: every cell in aus3 gets aNum 3.
        allAus = new AU[][] { aus0, aus1, aus2, aus3, aus4, aus5, aus6, aus7, aus8, aus9, aus10, aus11, aus12, aus13, aus14, aus15, aus16, aus17, aus18, aus19};
        StartCoroutine(IEDelay());
    }
    IEnumerator IEDelay() {
        allAUIsOver = false;
        yield return null;
        for (int i = 0; i < allAus.Length; i++) {
            yield return null;
            // Uses row 0's length for every row, so shorter rows would go out of range.
            for (int k = 0; k < aus0.Length; k++) {
                allAus[i][k].aNum = i;
                allAus[i][k].bNum = k;
            }
        }
        allAUIsOver = true;
    }
}
