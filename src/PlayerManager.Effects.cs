/*
 * Manages the player's buff visuals and timed states: right-side UI indicators for active item
 * effects, an outline shader at high quality, a revive immunity that pulses material alpha, a stun
 * that reverses input, and the "Eff_Role_xingyun" effects tied to the Revive_2 item count. Timed
 * states run through TimeCounter. Each start stores the key returned by SetTimeData, and the
 * matching remove callback sets that key back to -1. UpdateMeterial checks that key to tell
 * whether the immunity timer is live. The file also declares delegate types for events and UI
 * callbacks.
 */
using UnityEngine;
using System.Collections.Generic;
using dradevan;
using dradevan.Share;
using dradevan.Item;
using dradevan.Road;
using dradevan.Game;

public partial class PlayerManager : MonoBehaviour {
	
	#region 数据
	public delegate void CommandFunc();
	
	public delegate void NumberChange(int current,int max,int delta);
	
	private enum Enum_JumpSection{eSection1,eSection2,eSection3,eSection4,eNone}
	
	public delegate void GameOver(bool isWin);
		
	public delegate void AngerChange(float num,float delta,bool showInfo,bool changeDirect);
	
	public delegate void RoleLost();
	#endregion	
	#region 角色按键响应
	/// <summary>
	/// Picks the cached indicator transform and UI effect for the item effect. A new indicator is
	/// created only when GetDanMuRight_Index reports that the cached one is missing or inactive and
	/// a slot is free.
	/// </summary>
	public void DanMu_ListByRight(Enum_ItemSingleEffect itemSingleEffect){		
		Transform transBuff = null;
		Enum_Effect_DanMu_UI eBuff = Enum_Effect_DanMu_UI.Eff_DanMu_hudun;
		switch (itemSingleEffect) {
		case Enum_ItemSingleEffect.WuDi:
			transBuff = transDanMu_hudun;
			eBuff = Enum_Effect_DanMu_UI.Eff_DanMu_hudun;
			break;
		case Enum_ItemSingleEffect.JinBiShuangBei:
			transBuff = transDanMu_jinbi;
			eBuff = Enum_Effect_DanMu_UI.Eff_DanMu_jinbi;
			break;
		case Enum_ItemSingleEffect.DoubleEnergy:
			transBuff = transDanMu_nengliang;
			eBuff = Enum_Effect_DanMu_UI.Eff_DanMu_nengliang;
			break;
		case Enum_ItemSingleEffect.CiTie:
			transBuff = transDanMu_xifu;
			eBuff = Enum_Effect_DanMu_UI.Eff_DanMu_xifu;
			break;
		default:
			dradevan.Tools.Debug.LogError("严重错误");
			break;
		}
		int index = GetDanMuRight_Index(transBuff);
		if(-1 != index){
			transBuff = GameMainBLL.ins.uiRootBLL.ShowUIEffect_WithAnchor(eBuff.ToString(),Vector3.zero,new Vector3(1f,1f,1f),UIAnchor.Side.Right);
			// Stacks indicators downward from the right anchor. Slot 0 sits at the anchor, slot 1
			// is 50 units lower, and slot 2 is 100 units lower.
			transBuff.localPosition -= 50 * index * Vector3.up;
			// The new transform goes into both the slot array and the per-effect field. A repeat
			// call for the same effect then finds it active and returns -1 without making a
			// duplicate.
			transDanMuRight4[index] = transBuff;
			switch (itemSingleEffect) {
			case Enum_ItemSingleEffect.WuDi:
				transDanMu_hudun = transBuff;
				break;
			case Enum_ItemSingleEffect.JinBiShuangBei:
				transDanMu_jinbi = transBuff;
				break;
			case Enum_ItemSingleEffect.DoubleEnergy:
				transDanMu_nengliang = transBuff;
				break;
			case Enum_ItemSingleEffect.CiTie:
				transDanMu_xifu = transBuff;
				break;
			default:
				dradevan.Tools.Debug.LogError("严重错误");
				break;
			}
		}
	}
	/// <summary>
	/// Returns -1 when the effect's indicator is already visible. Otherwise it returns the first
	/// slot that is empty or whose object is inactive, so hidden indicators free their slots. If
	/// every slot is active, it logs and returns -1, and the caller shows nothing.
	/// </summary>
	int GetDanMuRight_Index(Transform trans){
		if(trans != null && trans.gameObject.activeSelf){
			return -1;
		}
		for(int i=0;i<transDanMuRight4.Length;i++){
			if(null == transDanMuRight4[i] || !transDanMuRight4[i].gameObject.activeSelf){
				return i;
			}
		}
		dradevan.Tools.Debug.LogError("严重错误");
		return -1;
	}
	#endregion
	
		
	void SetPlayerBorder(bool bBorder){
		// Below High quality the materials keep their current shader. The shaders come from
		// GameMainBLL, so nothing happens without that instance.
		if(GodBLL.quality < Enum_Quality.High){
			return ;
		}
		if(null == GameMainBLL.ins){
			return ;
		}
		if(bBorder){
			ChangeMatShader(GameMainBLL.ins.shaderBorder);
		}else{
			ChangeMatShader(GameMainBLL.ins.shaderBase);
		}
	}

	public delegate void FloatChange(float current,float max,int delta);
		
	/// <summary>
	/// 人物护盾
	/// </summary>
	public void KeepRoleSafe(){
		// Passing false re-buffers only PlayerView's main list and leaves pickups in the other
		// list.
		playerView.ActionAfterDead(false);
		// Shows the WuDi ground on the current road node and on the next one.
		currentRoadNode.ShowHideWuDiGround(true);
		currentRoadNode.ShowNextRoadWuDiGround();
	}
	void ReLoadFlashControllerScrip(){
	}
	/// <summary>
	/// Changes the mat shader.
	/// </summary>
	/// <param name="shader">Shader.</param>
	public void ChangeMatShader(Shader shader){
		foreach(GameObject ob in materials){
			ob.renderer.material.shader = null;
			ob.renderer.material.shader = shader;
			// For the Dabai form, the red rim colour, rim power and intensity are set again after
			// every shader swap.
			if(GodBLL.formType_NSNS == RoleData.NSNS_FormType.Dabai){
				ob.renderer.material.SetColor("_RimColor",new Color(1.0f,0,0,1.0f));
				ob.renderer.material.SetFloat("_RimPower" ,0.2f);
				ob.renderer.material.SetFloat("_Intensity" ,0.79f);
			}
		}
	}
	/// <summary>
	/// Updates the mat.
	/// </summary>
	private void UpdateMeterial(){
		// While flicking, alpha is |cos(pi * (t mod 0.5) / 0.5)|, which runs from 1 down to 0 and
		// back to 1 every 0.5 s. For example, t = 1.125 s gives a section of 0.125, cos(pi/4) ≈
		// 0.707.
		if(bFlicking){
			// Flicking with no live timer key is an inconsistent state. The immunity is cleared,
			// an error is logged and this frame is skipped.
			if(iImReviveKey == -1){
				RemoveImmunityRevive(null);
				dradevan.Tools.Debug.LogError("严重错误");
				return ;
			}
			float fTaken = TimeCounter.GetTakenTime(iImReviveKey);
			float fSection = fTaken%0.5f;
			float fCos = Mathf.Cos(fSection/0.5f * Mathf.PI);
			fCos = Mathf.Abs(fCos);
			foreach(GameObject ob in materials){
				ob.renderer.material.SetFloat("_Alpha" , fCos);
			}
		}
	}
	
	void ActiveImmunityRevive(){
		bFlicking = true;
		playerBuff.bImmunity_revive = true;
		// Gives 2.5 s of revive immunity, after which TimeCounter calls RemoveImmunityRevive.
		iImReviveKey = TimeCounter.SetTimeData(iImReviveKey, 2.5f, RemoveImmunityRevive, null, true);
	}
	/// <summary>
	/// Restores full alpha on every material, because UpdateMeterial stops writing alpha once
	/// bFlicking is false. A key of -1 marks that no immunity timer is running.
	/// </summary>
	void RemoveImmunityRevive(List<object> listParam){
		bFlicking = false;
		playerBuff.bImmunity_revive = false;
		iImReviveKey = -1;
		foreach(GameObject ob in materials){
			ob.renderer.material.SetFloat("_Alpha" , 1.0f);
		}
	}
	void ActiveSkillSpecial(){
		switch (GodBLL.formType_NSNS) {
		case RoleData.NSNS_FormType.Nvchongke:
			break;
		case RoleData.NSNS_FormType.Dama:
			break;
		case RoleData.NSNS_FormType.Lgn:
			break;
		case RoleData.NSNS_FormType.Dabai:
			break;
		default:
			dradevan.Tools.Debug.LogError("..do nothing");
			break;
		}
	}
	void ActiveChongkeSpecial(){
		// Works only at chongke level exactly 5. Each form gets its own item effect, and Dabai
		// instead adds iMaxAnger to fill anger.
		if(GodBLL.GetChongkeLevel() != 5){
			return ;
		}
		switch (GodBLL.formType_NSNS) {
		case RoleData.NSNS_FormType.Nvchongke:
			Buff_DaoJuEffect(Enum_ItemSingleEffect.JinBiShuangBei);
			break;
		case RoleData.NSNS_FormType.Dama:
			Buff_DaoJuEffect(Enum_ItemSingleEffect.CiTie);
			break;
		case RoleData.NSNS_FormType.Lgn:
			Buff_DaoJuEffect(Enum_ItemSingleEffect.WuDi);
			break;
		case RoleData.NSNS_FormType.Dabai:
			AddAnger(iMaxAnger,false);
			break;
		default:
			dradevan.Tools.Debug.LogError("..do nothing");
			break;
		}
	}
	// 昏倒
	public void BeStunned(){
		// Stun reverses all input and lasts fTimeBeStunned seconds. It ends through
		// StunnedRestore.
		playerBuff.bStunned = true;
		float fTime = fTimeBeStunned;
		TranslateInput(Enum_PlayerInputTranslateType.AllReverse);
		
		iStunnedKey = TimeCounter.SetTimeData(iStunnedKey, fTime, StunnedRestore, null, true);
		
		// The effect transform is kept so that StunnedRestore can return it to the EffectManager
		// pool.
		transStunnedEffect = EffectManager.LoadEffect("Eff_Role_xuanyun",transform,Vector3.zero,Quaternion.identity);
		SoundManager.PlayerSoundEffect(Enum_SoundEffect.Sound_Eff_XuanYun);
		if(null != BeginBuff){
			BeginBuff(Enum_ItemSingleEffect.XuanYun,null);
		}
	}
	
	/// <summary>
	/// 角色眩晕恢复
	/// </summary>
	/// <param name="nothing"></param>
	public void StunnedRestore(List<object> nothing){
		// Undoes BeStunned: input returns to Normal, the stun effect goes back to the pool and the
		// timer key is reset to -1.
		playerBuff.bStunned = false;
		TranslateInput(Enum_PlayerInputTranslateType.Normal);
		
		if(null != transStunnedEffect){
			ObjectManager.Destroy(EffectManager.strPoolName,transStunnedEffect, transform, 0f);
			transStunnedEffect = null;
		}
		
		iStunnedKey = -1;
	}
	#region 翻译输入
	
	void TranslateInput(Enum_PlayerInputTranslateType eTrans){
		// Only records the mode; applying it to commands happens wherever eInputTrans is read.
		eInputTrans = eTrans;
	}
	#endregion
	
	#region 手势判断
	
	public void BeginGesture(){
		// Player input stays off from the start of a gesture until EndGesture turns it back on.
		SetPlayerInput(false);
	}

	public void EndGesture(){
		SetPlayerInput(true);
	}
	
	#endregion
	
	

	Transform GetGuadian_Heart(){
		if(null == playerAnimator || null == playerAnimator.myBody || null == playerAnimator.myBody.transGuadian_Heart){
			dradevan.Tools.ConstTools.LogError("一定是挂点没有链接到身体上");
		}
		return playerAnimator.myBody.transGuadian_Heart;
	}
	/// <summary>
	/// 一直显示星云，道具数量为零就不显示
	/// </summary>
	public void InitXingyun_Always(){	//星云在 初始化
		// The persistent effect exists only while the Revive_2 count is above zero. It is created
		// once and reused, and it is removed at zero. The UI count is redrawn in both cases.
		int iItemNum = GodBLL.publicData.GetItemNum(Enum_ItemID.Revive_2);
		if(iItemNum > 0){
			if(null == transXingyunEffect){
				transXingyunEffect = EffectManager.LoadEffect("Eff_Role_xingyun",transform);
				transXingyunEffect.localPosition = Vector3.zero;
			}
		}else{
			HideXingyun_Always();
		}
		GameMainBLL.ins.uiRootBLL.Draw_ShouHu_Num();
	}
	/// <summary>
	/// 短暂闪现星云
	/// </summary>
	void LoadXingyun_Short(){	//星云在 使用
		// Unlike the persistent effect, this instance is not kept in a field.
		Transform transXingyun = EffectManager.LoadEffect("Eff_Role_xingyun_1",transform);
		transXingyun.localPosition = Vector3.zero;
	}
	/// <summary>
	/// 道具数量为零时不显示
	/// </summary>
	void HideXingyun_Always(){
		if(null != transXingyunEffect){
			// Uses Destroy rather than returning the effect to the pool.
			Destroy(transXingyunEffect.gameObject);
			transXingyunEffect = null;
		}
	}
	
	#region GUI
	public delegate void ShowCombat_delegate(int iCombatNum,bool bMaxCombat);
	
	public delegate void HeroEquipArmor(bool bArmor);
	
	public delegate bool CommonBoolCallback();
	
	public delegate void funcBeginBuff(Enum_ItemSingleEffect eBuff,string iconName);
	#endregion
}
