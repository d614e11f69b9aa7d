/*
 * Tracks items that enter a trigger box in front of the player and acts on them in bulk. The box
 * depth equals the current view distance, which switches between the normal, Huanjing and
 * boss-fight values. Non-pickup items tagged DiWu go into listBuffer. Pickup types and other
 * DiWuOther items go into listBufferOther. Each tracked node receives OnDeleItemInViewBuffer as a
 * callback for removing itself. The death, revive and bullet-time handlers walk the lists from the
 * end, so an entry removed during a call does not shift entries not yet visited.
 */
using UnityEngine;
using dradevan.Item;
using System.Collections.Generic;

/// <summary>
/// 角色的视野范围，当某一物体进入视野范围内，进行相应的操作
/// </summary>
public class PlayerView:MonoBehaviour
{
	public float fViewDistance_Normal = 50.0f;
	public float fViewDistance_Huanjing = 25.0f;
	public float fViewDistance_BossFighting = 120.0f;
	float fViewDistance = 0.0f;
	
	List<ItemNode> listBuffer = new List<ItemNode> ();
	List<ItemNode> listBufferOther = new List<ItemNode>();
	string strDiWuTag = "DiWu";
	string strDiWuOtherTag = "DiWuOther";
	void Start(){
		SetViewDistance(fViewDistance_Normal);
	}
	/// <summary>
	/// Stretches the box forward from the player. Depth equals the distance, height is fixed at
	/// 100, and the centre sits at half the distance. For example, 50 gives size.z = 50 and
	/// center.z = 25, covering 0 to 50. The collider is assumed to be a BoxCollider.
	/// </summary>
	public void SetViewDistance(float dis){
		fViewDistance = dis;
		if(transform.collider){
			BoxCollider box = transform.collider as BoxCollider;
			Vector3 v3Size = box.size;
			v3Size.z = fViewDistance;
			v3Size.y = 100;
			box.size = v3Size;
			v3Size = box.center;
			v3Size.z = fViewDistance/2;
			box.center = v3Size;
		}
	}
	/// <summary>
	/// 角色被杀死后采取的动作
	/// </summary>
	/// <param name="clearAll">If set to <c>true</c> clear all.</param>
	public void ActionAfterDead(bool clearAll){
		int i = 0;
		i = listBuffer.Count - 1;
		for(;i>=0;i--){
			if(null != listBuffer[i]){
				listBuffer[i].AddToBuffer(true);
			}
		}
		
		// With clearAll false, pickups in listBufferOther are left alone.
		if(clearAll){
			i = listBufferOther.Count - 1;
			for(;i>=0;i--){
				if(null != listBufferOther[i]){
					listBufferOther[i].AddToBuffer(true);
				}
			}
		}
	}
	
	/// <summary>
	/// 在子弹时间后，所有物体消失
	/// </summary>
	/// <param name="clearAll">If set to <c>true</c> clear all.</param>
	public void Action_EverythingFly(bool clearAll){
		int i = 0;
		i = listBuffer.Count - 1;
		for(;i>=0;i--){
			if(null != listBuffer[i]){
				listBuffer[i].ItemFly_Run();
			}
		}
		
		if(clearAll){
			i = listBufferOther.Count - 1;
			for(;i>=0;i--){
				if(null != listBufferOther[i]){
					listBufferOther[i].ItemFly_Run();
				}
			}
		}
	}

	/// <summary>
	/// on角色复活
	/// </summary>
	/// <param name="clearEnemy">If set to <c>true</c> clear enemies too.</param>
	public void Revive(bool clearEnemy){
		// Unlike the other handlers, Revive reads only listBuffer and performs no null check. When
		// clearEnemy is false, it skips items of type Enemy.
		if (clearEnemy) {
			for (int i = listBuffer.Count - 1; i>=0; i--) {
				ItemNode node = listBuffer[i];
				node.AddToBuffer();
			}
		}
		else{
			for (int i = listBuffer.Count - 1; i>=0; i--) {
				ItemNode node = listBuffer[i];
				if(node.type != Enum_ItemType.Enemy){
					node.AddToBuffer();
				}
			}
		}
	}

	//remove items from view buffer list
	public void OnDeleItemInViewBuffer(ItemNode node){
		// Removes the node from both lists, since it could be in either one.
		if(listBuffer.Contains(node)){
			listBuffer.Remove(node);
		}
		if(listBufferOther.Contains(node)){
			listBufferOther.Remove(node);
		}
	}

	//item in view buffer list
	public void OnTriggerEnter(Collider colliderObj)
	{
		if(null == GameMainBLL.ins){
			return ;
		}
		// b is 1 for DiWu, 2 for DiWuOther and 0 for any other tag, which is ignored.
		byte b = 0;
		if(colliderObj.tag.Equals(strDiWuTag))	{
			b = 1;
		}
		else if(colliderObj.tag.Equals(strDiWuOtherTag)){
			b = 2;
		}
		
		if (b!=0) {
			ItemTrigger trigger = colliderObj.gameObject.GetComponent<ItemTrigger>();
			if(null == trigger || null == trigger.itemNode){
				return ;
			}
			// Items of type Collider are never tracked.
			if(trigger.itemNode.type == Enum_ItemType.Collider){
				return ;
			}
			// These four types always go into listBufferOther, whatever their tag.
			if(trigger.itemNode.type == Enum_ItemType.DaoJu
			   || trigger.itemNode.type == Enum_ItemType.JinBi
			   || trigger.itemNode.type == Enum_ItemType.Arrow
			   || trigger.itemNode.type == Enum_ItemType.Activity_Word){
				AddToBuffer(listBufferOther,trigger);
			}
			else if(trigger && trigger.itemNode){
				switch(b){
				case 1:
					AddToBuffer(listBuffer,trigger);
					break;
				case 2:
					AddToBuffer(listBufferOther,trigger);
					break;
				}
			}
		}
	}

	void AddToBuffer(List<ItemNode> list,ItemTrigger trigger){
		// The Contains check prevents duplicates when an item enters the trigger more than once.
		if(list != null && !list.Contains(trigger.itemNode)){
			trigger.itemNode.OnDeleItemInViewBuffer = OnDeleItemInViewBuffer;
			list.Add(trigger.itemNode);
		}
	}
	/// <summary>
	/// 物体离开角色视线
	/// </summary>
	/// <param name="colliderObj"></param>
	public void OnTriggerExit(Collider colliderObj)
	{
		if(null == GameMainBLL.ins){
			return ;
		}
		// While triggers are locked, exits are ignored and items stay tracked.
		if(GameMainBLL.ins.isLockAllTrigger){
			return ;
		}
		// Only DiWu exits are handled, so DiWuOther items stay listed until they are removed
		// another way.
		if(colliderObj.tag.Equals(strDiWuTag))	{
			ItemTrigger trigger = colliderObj.gameObject.GetComponent<ItemTrigger>();
			if(trigger != null && trigger.itemNode != null){
				// The callback is unhooked before removal so the node no longer reaches this view.
				trigger.itemNode.OnDeleItemInViewBuffer = null;
				if(listBuffer.Contains(trigger.itemNode)){
					listBuffer.Remove(trigger.itemNode);
				}
				if(listBufferOther.Contains(trigger.itemNode)){
					listBufferOther.Remove(trigger.itemNode);
				}
				// Ungrouped nodes are handed back to ItemManager once they leave view.
				if(!trigger.itemNode.isHaveGroup){
					ItemManager.AddNode2Buff(trigger.itemNode, false, false);
				}
				if(trigger.itemNode.isStartMove){
					trigger.itemNode.isStartMove=false;
					ItemManager.AddNode2Buff(trigger.itemNode, false, false);
				}
			}
		}
	}
	
	/// <summary>
	/// 进入桌子淘金环境
	/// </summary>
	public void EnterHuanjing(){
		SetViewDistance(fViewDistance_Huanjing);
	}
	/// <summary>
	/// 退出桌子淘金环境
	/// </summary>
	public void QuitHuanjing(){
		SetViewDistance(fViewDistance_Normal);
	}

	/// <summary>
	/// 进入Boss战斗
	/// </summary>
	public void EnterBossFighting(){
		SetViewDistance(fViewDistance_BossFighting);
	}

	/// <summary>
	/// 退出Boss战斗
	/// </summary>
	public void QuitBossFighting(){
		SetViewDistance(fViewDistance_Normal);
	}
}
