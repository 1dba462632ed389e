/*
 * Handles picking up an item in the scene: OnThis plays the discovery sound, hides this object,
 * marks the item in ItemBox and shows a message built from the item's Japanese name. It relies on
 * the AudioManager, ItemBox and MessageManager instances already being registered.
 */
using UnityEngine;

public class ItemMane : MonoBehaviour
{
    public enum Item {
        Key,
        MahouNoMoto,
    }
    
    public Item item; 

    //アイテムが見つかったときの効果音を鳴らす
    //このアイテム欄が有効じゃなくなる
    //アイテムボックスに、アイテム１を登録する
    //メッセージ表示欄に「アイテムをゲットだスの1行表示」
    public void OnThis() {
        AudioManager.instance.SEOnHakken();//効果音を鳴らす
        this.gameObject.SetActive(false);//このアイテムが見えなくなる
        ItemBox.instance.SetItem(item);//アイテムボックスに、アイテムを登録する
        MessageManager.instance.ShowMessege(GetItemName(item) + "を手に入れた");//メッセージ表示欄に「アイテムをゲットだスの1行表示」
    }

    /// <summary>
    /// アイテム名から、日本語を取得する
    /// </summary>
    /// <param name="item">アイテムの種類</param>
    /// <returns></returns>
    private string GetItemName(Item item){
        switch (item){
            case Item.Key:
                return "古い鍵";
            case Item.MahouNoMoto:
                return "魔法の素";
            default://それ以外なら
                return "";
        }
    }
}
