/*
 * Two serializable data holders: CardItemInfo keeps a card's id, name, image path, count, function
 * text and CardType in public fields that its constructor fills one to one, while Item exposes an
 * id, name and path as properties over private backing fields.
 */
using System;
using UnityEngine;

[Serializable]
public class CardItemInfo 
{
    public int itemId;
    public string name;
    public string imagePath;
    public int num;
    public string function;
    public CardType cardType;    

    public CardItemInfo(int _itemId,string _name, string _imagePath, int _num, string _function, CardType _cardType)
    {
        itemId = _itemId;
        name = _name;
        imagePath = _imagePath;
        num = _num;
        function = _function;
        cardType = _cardType;
    }

}

[Serializable]
public class Item
{
    private int _itemId = 0;
    private string _name;
    private string _path;

    public int itemId { get => _itemId; set => _itemId = value; }
    public string name { get => _name; set => _name = value; }
    public string path { get => _path; set => _path = value; }
}
