/*
 * Hurts a player it touches while GlobalVar.isable is set, or calls hideattck if ishided, then
 * destroys this projectile either way.
 */
using UnityEngine;

public class xueqiuScript : MonoBehaviour {
	ThirdPersonControllers pl;
	void OnTriggerEnter(Collider other) {//触发
		if(other.gameObject.tag=="Player" && GlobalVar.isable){//这里改成了player是因为Player碰触，Tag里面必须是Player预设，不然会找不到
			pl=(ThirdPersonControllers)other.gameObject.GetComponent("ThirdPersonControllers");
			if(!pl.ishided){
				pl.minuslife();
			}else{
				pl.hideattck();
			}
			Destroy(gameObject);
		}
	}
}
