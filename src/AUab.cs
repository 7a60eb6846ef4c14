/*
 * Pairs two integers in a plain serializable class, both set by its constructor.
 */
using System;
using UnityEngine;
 
/// <summary>
/// クラスの変数はFindObjectsOfType<T>()で拾えない.
/// </summary>
[Serializable]
public class AUab
{
    public int a;
    public int b;
    public AUab(int _a,int _b){
        a = _a;
        b = _b;
    }
}
