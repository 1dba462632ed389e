using UnityEngine;
using UnityEngine.UI;

///<summary> アイテムボックス </summary>
public class ItemBox : MonoBehaviour
{   
    /// <summary>
    /// One slot per ItemMane.Item value, in enum order: Key at 0, MahouNoMoto at 1.
    /// </summary>
    public GameObject[] boxes;

    //publicなstaticフィールド（プロパティ）
    public static ItemBox instance;//このクラスのインスタンス

    /// <summary>
    /// Keeps only the first instance but is not carried across scenes, so each scene needs its own
    /// box.
    /// </summary>
    void Awake () {
        //フィールドにあるインスタンスがnull（まだ登録されていない）の場合
        if (instance == null){
            //自身をインスタンスとして登録
            instance = this;
        }
    }

    /// <summary>
    /// Every slot starts hidden, so a slot being active means the item is held.
    /// </summary>
    private void Start () {
        for(int i=0 ; i<boxes.Length ; i++) {//SetActiveとは強制的にオンオフの状況を変える
            boxes[i].SetActive(false);
        }
        }

    /// <summary> アイテムをアイテムボックスにセットする</summary>
    /// <param name = "item"> セットするアイテム </param>
    public void SetItem (ItemMane.Item item) {
        int index = (int)item;  //index番号=型の値
        boxes[index].SetActive(true);
    }

    /// <summary> Playerがアイテムを使用不能であるときにはfalse、それ以外はtrue</summary>
    public bool CanUseItem (ItemMane.Item item) {
        int index = (int)item;
        if(boxes[index].activeSelf) {

            return true;
        }else{
            return false;
        }
    }

    ///<summary>アイテムを使用する</summary>
    /// <param name = "item"> 使用するアイテム </param>
    public void UseItem (ItemMane.Item item) {
        int index = (int)item;
        boxes[index].SetActive(false);
    }
}
