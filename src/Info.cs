/*
 * Plain data holders: each constructor copies its arguments into public fields, and no class has
 * other logic. The two marked Serializable can be saved by Unity's serializer; the rest are only
 * passed around in code.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Serializable lets Unity store these public fields, including the Vector3 value, which is copied
/// as a struct.
/// </summary>
[Serializable]
public class FADOItemInfo
{
    public int fadoId;
    public Vector3 pos;
    public int cardId;
    public AUab aUab;
    public bool isRight;

    public FADOItemInfo(int _fadoId, Vector3 _pos, int _cardId, AUab _aUab, bool _isRight)
    {
        fadoId = _fadoId;
        pos = _pos;
        cardId = _cardId;
        aUab = _aUab;
        isRight = _isRight;
    }
}

[Serializable]
public class ThreeLayerInfo
{
    public int tlgId;
    public int cardId;
    public bool isRight;
    public int ppFadoId;

    public ThreeLayerInfo(int _tlgId, int _cardId, bool _isRight, int _ppFadoId)
    {
        tlgId = _tlgId;
        cardId = _cardId;
        isRight = _isRight;
        ppFadoId = _ppFadoId;
    }
}

public class ReturnBackInfo
{
    /// <summary>
    /// The list reference is kept as given, so later changes to the caller's list appear here too.
    /// </summary>
    public List<AU> aUs;
    public bool isRight;

    public ReturnBackInfo(List<AU> _aUs, bool _isRight)
    {
        aUs = _aUs;
        isRight = _isRight;
    }
}

public class RugReturnInfo
{
    public Vector3 pos;
    public Vector3 dir;

    public RugReturnInfo(Vector3 _pos, Vector3 _dir)
    {
        pos = _pos;
        dir = _dir;
    }
}

public class TLGReturnInfo
{
    /// <summary>
    /// Holds a live Transform reference, not a snapshot of its position.
    /// </summary>
    public Transform parentTra;
    public Vector3 dir;

    public TLGReturnInfo(Transform _parentTra, Vector3 _dir)
    {
        parentTra = _parentTra;
        dir = _dir;
    }
}
