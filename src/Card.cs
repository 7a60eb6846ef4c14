using UnityEngine;

/// <summary>
/// 卡片上移面板里的一张卡（CardUpContent收集）。
/// </summary>
public class Card : MonoBehaviour
{
}
