using System;
using UnityEngine;

///<summary> アイテムのクラス </summary>
[Serializable]
public class Item 
{   
    /// <summary>
    /// Type is the nested enum below, not System.Type.
    /// </summary>
    public Type type;
    public Sprite sprite;
    public GameObject zoomPrefab;//拡大してみる画面UIオブジェクト

    ///<summary> アイテムの種類 </summary>
    public enum Type {
        TileRed,//赤タイル
        TileBlue,//青タイル
        TileYellow,//黄タイル
        Key,//鍵
        Coin,
    }

    /// <summary>
    /// Copies only type and sprite; zoomPrefab stays null in the copy.
    /// </summary>
    public Item(Item item) {
        type = item.type;
        sprite = item.sprite;
    }
}
