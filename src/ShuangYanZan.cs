/*
 * Hero skill that sets an 8-unit delete delay and zero distance when spawned.
 */
using UnityEngine;
using dradevan.Tools;
using dradevan.Item;

public class ShuangYanZan : HeroSkill {
	void OnSpawned(){
		fDeleteDelay = 8.0f;
		fDistanceTotal = 0.0f;
		base.OnSpawned();
	}
}
