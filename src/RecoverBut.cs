/*
 * Clicking this object returns the selected decoration to storage, taking targetOODressMove if
 * set, else targetTTDressMove: one of its card goes back to the repertory, its entry leaves
 * mapDressDic, the save file is rewritten and the GameObject is destroyed.
 */
using System.IO;
using UnityEngine;
public class RecoverBut : MonoBehaviour
{
    private void OnMouseDown()
    {
        if (DynamicCController.instance.targetOODressMove != null)
        {
            // Type 0 pieces are also tracked in the waters list, so they must leave it as well.
            if (DynamicCController.instance.targetOODressMove.mapDressType == 0)
            {
                GameController.instance.waters.Remove(DynamicCController.instance.targetOODressMove);
            }
            RepertoryPanel.instance.SaveItem(DynamicCController.instance.targetOODressMove.cardId, 1);
            GameController.instance.mapDressDic.Remove(DynamicCController.instance.targetOODressMove.goId);
            // Serializing after the removal means the saved file no longer holds this piece.
            string info = JsonUtility.ToJson(new Serialization<int, MapDressInfo>(GameController.instance.mapDressDic));
            File.WriteAllText(DontDisScript.path + "/MapDressUpDic" + DontDisScript.dicType, info);
            Destroy(DynamicCController.instance.targetOODressMove.gameObject);

        }
        else
        {
            RepertoryPanel.instance.SaveItem(DynamicCController.instance.targetTTDressMove.cardId, 1);
            GameController.instance.mapDressDic.Remove(DynamicCController.instance.targetTTDressMove.goId);
            string info = JsonUtility.ToJson(new Serialization<int, MapDressInfo>(GameController.instance.mapDressDic));
            File.WriteAllText(DontDisScript.path + "/MapDressUpDic" + DontDisScript.dicType, info);
            Destroy(DynamicCController.instance.targetTTDressMove.gameObject);
        }
    }
}
