/*
 * Animates the storehouse sale total by counting CanGetCoin toward SellGetCoinNum, starting from
 * zero each time the panel is enabled. Both values live on the shared StorehousePanel instance.
 * The loop never exits on its own and runs until the object is disabled, which stops the
 * coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GoodInfoBGPanel : MonoBehaviour
{

	private void OnEnable()
	{
		StartCoroutine(IEUpShow());
	}
	IEnumerator IEUpShow()
	{
		// Starting from zero on each enable makes the figure count up to the current sale total
		// every time the panel opens.
		StorehousePanel.instance.CanGetCoin = 0;

		while (true)
		{
			yield return new WaitForSeconds(0.01f);
			// The step shrinks as the gap shrinks, and each step is one less than its threshold,
			// so the count never overshoots. From 0 to 1234 it goes 999, 1098, 1197, 1216, then
			// eighteen single steps.
			if (StorehousePanel.instance.SellGetCoinNum - StorehousePanel.instance.CanGetCoin > 0)//没到达
			{
				if (StorehousePanel.instance.SellGetCoinNum - StorehousePanel.instance.CanGetCoin > 10000)
				{
					StorehousePanel.instance.CanGetCoin += 9999;
				}
				else if (StorehousePanel.instance.SellGetCoinNum - StorehousePanel.instance.CanGetCoin > 1000)
				{
					StorehousePanel.instance.CanGetCoin += 999;
				}
				else if (StorehousePanel.instance.SellGetCoinNum - StorehousePanel.instance.CanGetCoin > 100)
				{
					StorehousePanel.instance.CanGetCoin += 99;
				}
				else if (StorehousePanel.instance.SellGetCoinNum - StorehousePanel.instance.CanGetCoin > 20)
				{
					StorehousePanel.instance.CanGetCoin += 19;
				}
				else
				{
					StorehousePanel.instance.CanGetCoin += 1;
				}
			}
			else if (StorehousePanel.instance.SellGetCoinNum - StorehousePanel.instance.CanGetCoin < 0)//超出
			{
				if (StorehousePanel.instance.SellGetCoinNum - StorehousePanel.instance.CanGetCoin < -10000)
				{
					StorehousePanel.instance.CanGetCoin -= 9999;
				}
				else if (StorehousePanel.instance.SellGetCoinNum - StorehousePanel.instance.CanGetCoin < -1000)
				{
					StorehousePanel.instance.CanGetCoin -= 999;
				}
				else if (StorehousePanel.instance.SellGetCoinNum - StorehousePanel.instance.CanGetCoin < -100)
				{
					StorehousePanel.instance.CanGetCoin -= 99;
				}
				else if (StorehousePanel.instance.SellGetCoinNum - StorehousePanel.instance.CanGetCoin < -20)
				{
					StorehousePanel.instance.CanGetCoin -= 19;
				}
				else
				{
					StorehousePanel.instance.CanGetCoin -= 1;
				}
			}

		}

	}
}
