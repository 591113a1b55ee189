/*
 * Pickup that reacts to a Player-tagged collider. It applies one effect chosen by shurui to the
 * game controller shared through gameobject_find, writes the same message to both jouhou texts,
 * sets message_count to 180 and destroys itself. Codes 0, 1, 5 and 6 start timed effects by
 * setting a flag and a countdown. Codes 2, 3 and 4 change base stats permanently, and 99 adds
 * coins to static_number.coin_got.
 */
using UnityEngine;

public class item : MonoBehaviour {

	public int shurui;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnTriggerEnter(Collider aite){
		GameObject aite_gameObject = aite.gameObject;
		if(aite_gameObject.tag == "Player"){
			if(shurui==0){
				gameobject_find.gamecontroler_sc.hako_open=true;
				gameobject_find.gamecontroler_sc.atk_kyouka=true;
				// The countdown starts at 1800, the same value used by codes 1 and 6.
				gameobject_find.gamecontroler_sc.atk_kyouka_count=180*10;
				gameobject_find.gamecontroler_sc.jouhou_siro_text.text = "30秒間、攻撃力が2倍！";
				gameobject_find.gamecontroler_sc.jouhou_kuro_text.text = "30秒間、攻撃力が2倍！";
				gameobject_find.gamecontroler_sc.message_count=180;
			}else if(shurui==1){
				gameobject_find.gamecontroler_sc.hako_open=true;
				gameobject_find.gamecontroler_sc.HP_kaihuku=true;
				gameobject_find.gamecontroler_sc.HP_kaihuku_count=180*10;
				gameobject_find.gamecontroler_sc.jouhou_siro_text.text = "30秒間、HPが回復！";
				gameobject_find.gamecontroler_sc.jouhou_kuro_text.text = "30秒間、HPが回復！";
				gameobject_find.gamecontroler_sc.message_count=180;
			}else if(shurui==2){
				// The Random.Range integer maximum is exclusive. The base is 2 to 7, squared to 4
				// to 49, plus 0 to 9, which gives 4 to 58; multiplied by 3 this becomes 12 to 174.
				// For example, a roll of 5 then 3 gives 28, then 84.
				int n = (int)(Mathf.Pow(Random.Range(2, 8),2)+Random.Range(0,10));
				n*=3;
				gameobject_find.gamecontroler_sc.hako_open=true;
				gameobject_find.gamecontroler_sc.mikata_atk_moto+=n;
				gameobject_find.gamecontroler_sc.jouhou_siro_text.text = "攻撃力が"+n.ToString()+"上昇！";
				gameobject_find.gamecontroler_sc.jouhou_kuro_text.text = "攻撃力が"+n.ToString()+"上昇！";
				gameobject_find.gamecontroler_sc.message_count=180;
			}else if(shurui==3){
				// The base 5 to 20 squared gives 25 to 400, plus 0 to 20, which gives 25 to 420;
				// multiplied by 3 this becomes 75 to 1260.
				int n = (int)(Mathf.Pow(Random.Range(5, 21),2)+Random.Range(0,21));
				n*=3;
				gameobject_find.gamecontroler_sc.hako_open=true;
				gameobject_find.gamecontroler_sc.mikata_maxHP+=n;
				gameobject_find.gamecontroler_sc.jouhou_siro_text.text = "最大HPが"+n.ToString()+"上昇！";
				gameobject_find.gamecontroler_sc.jouhou_kuro_text.text = "最大HPが"+n.ToString()+"上昇！";
				gameobject_find.gamecontroler_sc.message_count=180;
			}else if(shurui==4){
				// n is 1 or 2. The delay is then clamped so it never goes below 0.
				int n = Random.Range(1, 3);
				gameobject_find.gamecontroler_sc.hako_open=true;
				gameobject_find.gamecontroler_sc.kouchoku_jikan_moto-=n;
				if(gameobject_find.gamecontroler_sc.kouchoku_jikan_moto < 0){
					gameobject_find.gamecontroler_sc.kouchoku_jikan_moto=0;
				}
				gameobject_find.gamecontroler_sc.jouhou_siro_text.text = "攻撃ディレイが"+n.ToString()+"減少！";
				gameobject_find.gamecontroler_sc.jouhou_kuro_text.text = "攻撃ディレイが"+n.ToString()+"減少！";
				// The status text is refreshed because the base delay has just changed.
				gameobject_find.gamecontroler_sc.status_delay_txt.text = "delay:" + gameobject_find.gamecontroler_sc.kouchoku_jikan_moto.ToString();
				gameobject_find.gamecontroler_sc.message_count=180;
			}else if(shurui==5){
				gameobject_find.gamecontroler_sc.hako_open=true;
				gameobject_find.gamecontroler_sc.delay_zero=true;
				// This countdown is 600, a third of the 1800 used by the other timed effects.
				gameobject_find.gamecontroler_sc.delay_zero_count=60*10;
				gameobject_find.gamecontroler_sc.jouhou_siro_text.text = "10秒間、攻撃ディレイが0！";
				gameobject_find.gamecontroler_sc.jouhou_kuro_text.text = "10秒間、攻撃ディレイが0！";
				gameobject_find.gamecontroler_sc.message_count=180;
			}else if(shurui==6){
				gameobject_find.gamecontroler_sc.hako_open=true;
				gameobject_find.gamecontroler_sc.damage_hangen=true;
				gameobject_find.gamecontroler_sc.damage_hangen_count=180*10;
				gameobject_find.gamecontroler_sc.jouhou_siro_text.text = "30秒間、ダメージが半減！";
				gameobject_find.gamecontroler_sc.jouhou_kuro_text.text = "30秒間、ダメージが半減！";
				gameobject_find.gamecontroler_sc.message_count=180;
			}else if(shurui==99){
				// The base 1 to 20 squared gives 1 to 400, plus 1 to 10, which gives 2 to 410,
				// with no multiplier. This branch sets coin_get rather than hako_open.
				int coinget = (int)(Mathf.Pow(Random.Range(1, 21),2)+Random.Range(1,11));
				gameobject_find.gamecontroler_sc.coin_get=true;
				static_number.coin_got+=coinget;
				gameobject_find.gamecontroler_sc.jouhou_siro_text.text = coinget.ToString()+"G獲得！";
				gameobject_find.gamecontroler_sc.jouhou_kuro_text.text = coinget.ToString()+"G獲得！";
				gameobject_find.gamecontroler_sc.message_count=180;
			}
			// Any Player contact destroys the pickup, including an unknown shurui that applied
			// nothing.
			Destroy (gameObject);
		}
	}
}
