/*
 * Wraps the player's Animator. SetInteger and Play turn PlayerManager's objEffect_Benpao on for
 * the three sprint states, and off for any other iAnimatorState value or state name, then forward
 * the call to the Animator. The remaining methods receive animation events and forward them to the
 * PlayerManager singleton. HeroShowEnd instead uses the PlayerManager on the parent transform.
 */
using UnityEngine;

public class ThePlayerAnimator : MonoBehaviour
{
	public Animator playerAnimator;
	public BodyManager myBody;

	public void SetInteger(string name,int value)
	{
		// Without a PlayerManager or the run effect, only the toggle is skipped; the Animator is
		// still set.
		if(null != PlayerManager.ins && null != PlayerManager.ins.objEffect_Benpao){
			// Other parameter names leave the effect untouched.
			if(name == "iAnimatorState"){
				if(value == (int)Enum_PlayerAnimatorState.sprint || value == (int)Enum_PlayerAnimatorState.sprint_qing || value == (int)Enum_PlayerAnimatorState.sprint_speedup){
					PlayerManager.ins.objEffect_Benpao.SetActive(true);
				}else{
					PlayerManager.ins.objEffect_Benpao.SetActive(false);
				}
			}
		}
		playerAnimator.SetInteger(name, value);
	}
	public void Play(string stateName)
	{
		if(null != PlayerManager.ins && null != PlayerManager.ins.objEffect_Benpao){
			if(stateName == "sprint.sprint_qingjia" 
				|| stateName == "sprint.sprint" 
				|| stateName == "sprint.sprint_speedup"){
				PlayerManager.ins.objEffect_Benpao.SetActive(true);
			}else{
				PlayerManager.ins.objEffect_Benpao.SetActive(false);
			}
		}
		playerAnimator.Play(stateName);
	}
	
	public void SetSpeed(float fSpeed){
		playerAnimator.speed = fSpeed;
	}

	public void Start()
	{
	}
	
	public void Update()
	{
		
	}
	

	//动作中的事件

	void SoundJiaoBu()
	{
		PlayerManager.ins.SoundJiaoBu();
	}
	void JumpEnd()
	{
		PlayerManager.ins.JumpEnd();
	}
	void AttackEnd()
	{
		PlayerManager.ins.AttackEnd();
	}
	void SheathEnd()
	{
		PlayerManager.ins.SheathEnd();
	}
	public void LoadAttackEffect(int iAttack)
	{
		PlayerManager.ins.LoadAttackEffect(iAttack);
	}
	void HurtPoint()
	{
		PlayerManager.ins.HurtPoint();
	}

	void DrawBlade()
	{
		PlayerManager.ins.DrawBlade();
	}
	void SheathBlade()
	{
		PlayerManager.ins.SheathBlade();
	}
	//技能阶段2：合并
	void CombineBlade()
	{
		PlayerManager.ins.CombineBlade();
	}
	void SlowTime()
	{
		PlayerManager.ins.SlowTime();
	}
	void DoSkill()
	{
		PlayerManager.ins.DoSkill();
	}
	void EndSkillCamera()
	{
		PlayerManager.ins.EndSkillCamera();
	}
	void EndSkillShow()
	{
		PlayerManager.ins.EndSkillShow();
	}
	void DeadToCircle()
	{
		PlayerManager.ins.DeadToCircle();
	}
	void FailToCircle(){
		PlayerManager.ins.FailToCircle();
	}
	void CCShowEnd()
	{
		PlayerManager.ins.CCShowEnd();
	}
	void ShengDongEnd()
	{
		PlayerManager.ins.ShengDongEnd();
	}
	void JieLiEnd()
	{
		PlayerManager.ins.JieLiEnd();
	}
	void LoadJieliEffect()
	{
		PlayerManager.ins.LoadJieliEffect();
	}
	void SGShowEnd()
	{
		PlayerManager.ins.SGShowEnd();
	}
	void VictoryShowEnd()
	{
		PlayerManager.ins.VictoryShowEnd();
	}
	void TimeRestore()
	{
		PlayerManager.ins.TimeRestore();
	}

	void VictoryEffect_OnZhuzi_3D()
	{
		PlayerManager.ins.VictoryEffect_OnZhuzi_3D();
	}
	void VictoryEffect_OnZhuzi_2D()
	{
		PlayerManager.ins.VictoryEffect_OnZhuzi_2D();
	}

	void HeroShowEnd()
	{
		// If the parent has no PlayerManager, the event does nothing.
		PlayerManager playManager = transform.parent.GetComponent<PlayerManager>();
		if(playManager != null){
			playManager.HeroShowEnd();
		}
	}
}
