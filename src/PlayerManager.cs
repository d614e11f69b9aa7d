/*
 * Runs the player's timed item buffs, ground shadow, anger meter, skill use, animator states and
 * the Huanjing mode for the PlayerManager MonoBehaviour. Buff_DaoJuEffect takes an item effect and
 * hands it to a setup routine. That routine sets a playerBuff flag, loads a pooled effect under
 * the player and registers a TimeCounter timer. The timer's callback later clears the flag,
 * returns the effect to its pool and resets the stored key. Timer keys are ints where -1 means no
 * timer is pending; PauseAllCounter and ResumeAllCounter use that rule to act only on live timers.
 * Anger grows through a one-shot timer that AutoAddAnger re-arms while bArmor holds and the meter
 * is not full, and UseSkill spends a full meter.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using dradevan;
using dradevan.Evt;
using dradevan.Item;
using dradevan.Tools;
using dradevan.HeroTips;

using Debug = dradevan.Tools.Debug;

public partial class PlayerManager : MonoBehaviour
{
    /// <summary>
    /// Cancels the anger, energy, equip, unequip and larger timers and sets each key back to -1 so
    /// later checks treat them as idle; bArmoring is cleared whenever an equip or unequip timer is
    /// cancelled.
    /// </summary>
    void ClearSpecialTimeCounter()
    {
        if ( iKeyAutoAddAnger != -1 )
        {
            TimeCounter.ClearTimeData( iKeyAutoAddAnger ) ;
            iKeyAutoAddAnger = -1;
        }

        // Writes the field directly rather than through angerValue, so no OnAngerChange event or
        // border update fires on this reset.
        fAngerValue = 0;

        if ( iReduceEnergyKey != -1 )
        {
            TimeCounter.ClearTimeData( iReduceEnergyKey );
            iReduceEnergyKey = -1;
        }

		if( iKeyUnEquip != -1 )
		{
			TimeCounter.ClearTimeData( iKeyUnEquip );
			iKeyUnEquip = -1;

			bArmoring = false;
		}

		if( iKeyEquip != -1 )
		{
			TimeCounter.ClearTimeData( iKeyEquip );
			iKeyEquip = -1;

			bArmoring = false;
		}

		if( iKeyEndLarger != -1 )
		{
			// This key is released with ClearTimeDataAndCallback, unlike the other keys here,
			// which use ClearTimeData.
			TimeCounter.ClearTimeDataAndCallback( iKeyEndLarger );
			iKeyEndLarger = -1;
		}
    }

    #region 玩家影子
    /// <summary>
    /// Keeps both the Transform and the GameObject of the loaded Shadow prefab; ShowHideShadow and
    /// LateUpdate read these fields, so this must run before either of them.
    /// </summary>
    void CreateShadow( )
    {
        transPlayerShadow = ObjectManager.LoadPrefab( Enum_PoolName.God.ToString( ), "Shadow", this.transform );
        objPlayerShadow = transPlayerShadow.gameObject;
    }

    void ShowHideShadow(bool show)
    {
        // Needs CreateShadow to have run first; a null objPlayerShadow would throw here.
        objPlayerShadow.SetActive(show);
    }

    /// <summary>
    /// Moves the shadow to the player's x and z at ground height y = 0, e.g. a player at (2, 1.5,
    /// 30) puts the shadow at (2, 0, 30); frames with timeScale 0 are skipped, so a paused game
    /// leaves the shadow where it was.
    /// </summary>
    private void LateUpdate()
    {
        if (Time.timeScale == 0) { return; }
        if ( objPlayerShadow != null && objPlayerShadow.activeSelf == true )
        {
            v3ShadowPosition = this.transform.position;
            v3ShadowPosition.y = 0;
            if ( transPlayerShadow )
            {
                transPlayerShadow.position = v3ShadowPosition;
            }
        }
    }
    #endregion


    #region 无敌状态
    /// <summary>
    /// Destroys whichever WuDi effect is attached before switching, so at most one is attached.
    /// None cancels the first-effect timer and clears bHudun; Start and End both keep bHudun true
    /// and differ only in the effect they load.
    /// </summary>
    void PlayerWuDi(Enum_PlayerWuDiState state)
    {
        DestroyPoolItem(EffectManager.strPoolName, ref transEffectWuDi);

        switch (state)
        {
            case Enum_PlayerWuDiState.None:
                if ( iWuDiFirstEffectKey != -1 )
                {
                    TimeCounter.ClearTimeData( iWuDiFirstEffectKey );
                    iWuDiFirstEffectKey = -1;
                }
                playerBuff.bHudun = false;
                break;
            case Enum_PlayerWuDiState.Start:
				playerBuff.bHudun = true;
				transEffectWuDi = EffectManager.LoadEffect("Eff_Role_Defense", this.transform);
				transEffectWuDi.localPosition = Vector3.zero;
				transEffectWuDi.localRotation = Quaternion.identity;
				transEffectWuDi.localScale = Vector3.one;
                SoundManager.PlayerSoundEffect(Enum_SoundEffect.Game_HuDun);
                break;
            case Enum_PlayerWuDiState.End:
				playerBuff.bHudun = true;
				transEffectWuDi = EffectManager.LoadEffect("Eff_Role_Defense_end", this.transform);
				transEffectWuDi.localPosition = Vector3.zero;
				transEffectWuDi.localRotation = Quaternion.identity;
				transEffectWuDi.localScale = Vector3.one;
                break;
        }
    }
    #endregion

    #region 特效
    /// <summary>
    /// Returns the transform to its pool and nulls the caller's field through ref, so later null
    /// checks load a fresh effect; it does nothing for a null transform.
    /// </summary>
    void DestroyPoolItem(string poolName , ref Transform trans)
    {
        if (trans != null)
        {
            ObjectManager.Destroy( poolName, trans , 0 , true );
            trans = null;
        }
    }
    #endregion


    #region Buff: 道具的实时Buff与持续效果Buff
	void CheckDaoJuEffect( ItemNode item , ItemTrigger trigger )
    {
		//切换道具立即生效,的事件卡,直接执行.(非道具也可能会执行)
		Buff_DaoJuEffect( trigger.itemSingleEffect );
    }

	/// <summary>
	/// Each case sets up one effect. Afterwards BeginBuff is raised with the effect and strMessage,
	/// which only ChargeRunning sets. Cases with no matching branch still raise BeginBuff with a
	/// null message.
	/// </summary>
	public void Buff_DaoJuEffect( Enum_ItemSingleEffect itemSingleEffect )
    {
		float fValue = -1;
		string strMessage = null;

        bool bShowBeginBuff = true;

		switch(itemSingleEffect)
		{
			case Enum_ItemSingleEffect.WuDi:
				{
					// Duration is the configured buff time plus the hero bonus from
					// AdditionalHudunTime_ByHero, e.g. 5 + 2 gives a 7 second WuDi.
					DanMu_ListByRight(itemSingleEffect);

					//神物配置的持续时间，机会卡、car模式
					fValue = ConstValue.GetBuffData( itemSingleEffect );
                    //各角色自带技能，可能会影响持续时间
                    fValue += AdditionalHudunTime_ByHero();

					SetStateWuDi( fValue );
				}
				break;
			case Enum_ItemSingleEffect.AddSpeed:
				{
					fValue = fItemSpeedUpTime;
					SetStateSpeedUp(fValue);
				}
				break;
			case Enum_ItemSingleEffect.CiTie:
				{
                    playerBuff.bCiTie = true;
                    SoundManager.PlayerSoundEffect(Enum_SoundEffect.Sound_Eff_CiTie);
                    DanMu_ListByRight( itemSingleEffect );

					// The CiTie effect is loaded only when none exists, so a second pickup during
					// an active CiTie does not stack effects.
					if( transCiTieEffect == null )
					{
						transCiTieEffect = EffectManager.LoadEffect( "Eff_Role_CiTie", GetGuadian_Heart(), Vector3.zero, Quaternion.identity);
					}

                    AddCiTieEffect_Xifu( );

					//1.神物配置的持续时间，机会卡、car模式
					fValue = ConstValue.GetBuffData(itemSingleEffect);
                    //2.各角色自带技能，可能会影响持续时间
                    fValue += GodBLL.publicData.GetData_ByRoleSpecial(GodBLL.formType_NSNS, PublicData.Enum_PlayerSpecial.Special_CiTie);
					// The returned key is what RemoveCiTieEffect resets and what PauseAllCounter
					// and ResumeAllCounter pause and resume.
					iCiTieKey = TimeCounter.SetTimeData ( iCiTieKey, fValue, new TimeData.TimeOut(RemoveCiTieEffect) );//道具生效时间
				}
				break;
			case Enum_ItemSingleEffect.JinBiShuangBei:
				{
					playerBuff.bDoubleCoin = true;
					//1.神物配置的持续时间，机会卡、car模式
					fValue = ConstValue.GetBuffData( itemSingleEffect );
                    //2.各角色自带技能，可能会影响持续时间
                    fValue += GodBLL.publicData.GetData_ByRoleSpecial(GodBLL.formType_NSNS, PublicData.Enum_PlayerSpecial.Special_DoubleGold);
					
					iDoubleCoinKey = TimeCounter.SetTimeData( iDoubleCoinKey, fValue, new TimeData.TimeOut(RemoveDoubleCoinEffect) );
                    DanMu_ListByRight(itemSingleEffect);
				}
				break;
			case Enum_ItemSingleEffect.DoubleEnergy:
				{
                    DanMu_ListByRight(itemSingleEffect);
					playerBuff.bDoubleEnergy = true;

					fValue = ConstValue.GetBuffData( itemSingleEffect );
					// Unlike CiTie and double coin, this duration has no hero bonus added.
					iDoubleEnergyKey = TimeCounter.SetTimeData( iDoubleEnergyKey, fValue, new TimeData.TimeOut( RemoveDoubleEnergyBuff ) );
				}
				break;
			case Enum_ItemSingleEffect.EnterHuanJing:
				{
					GameRootBLL.ins.LoadHuanJing();
				}
				break;
			case Enum_ItemSingleEffect.StageItem_KuangNu:
				{
					GameMainBLL.ins.uiRootBLL.ShowUIEffect( "TanMu_KuangBao" , new Vector3( 0 , -230 , 0 ) , new Vector3( 100 , 100 , 1 ) );
					BeginDoLarger( );
				}
				break;
			case Enum_ItemSingleEffect.SkillBuff:
				{
					SetStateSkillBuff();
				}
				break;
            // ChargeRunning shares the Xifu effect with CiTie, so RemoveCiTieEffect_Xifu keeps it
            // until both buffs have ended.
            case Enum_ItemSingleEffect.ChargeRunning:
                playerBuff.bChargeRunning = true;
                AddCiTieEffect_Xifu();
                ChangePlayerSpeedType(Enum_PlayerSpeedState.speedUp);

				// A pickup while the timer is still live only restarts the countdown; setting
				// bShowBeginBuff to false suppresses the second BeginBuff.
				if( TimeCounter.ContainsKey( iChargeRunningKey ) )
				{
					bShowBeginBuff = false;     //有限时间的Buff中点了新的,只刷新倒计时时间,但不继续提示.
				}

				iChargeRunningKey = TimeCounter.SetTimeData(iChargeRunningKey , fTime_ChargeRunning, new TimeData.TimeOut(RemoveChargeRunningEffect));
                StartSolidWater();

                if (transEffectChargeRunning == null)
                {
                    Transform tmpTrans = EffectManager.LoadEffect("Eff_Role_GodSpeedUp", this.transform);
                    if (tmpTrans)
                    {
                        transEffectChargeRunning = tmpTrans;
                        transEffectChargeRunning.localPosition = Vector3.zero;
                        transEffectChargeRunning.localScale = Vector3.one;
                        transEffectChargeRunning.localRotation = Quaternion.identity;
                    }
                }
				strMessage = strChargeRunningIcon;
                SoundManager.PlayerSoundEffect(Enum_SoundEffect.Sound_Eff_SpeedUp);                
                break;

			case Enum_ItemSingleEffect.ShiJian:
			    float sjTime = ConstValue.GetBuffData( itemSingleEffect );
                // Adding 0.5 before flooring rounds to the nearest whole second with halves going
                // up, e.g. 4.5 becomes 5 and 4.49 becomes 4.
                int sjTimeInt = Mathf.FloorToInt(sjTime + 0.5f);
				GameMainBLL.ins.uiRootBLL.ItemAddTime( sjTimeInt );
                SoundManager.PlayerSoundEffect(Enum_SoundEffect.Sound_Eff_EatItem);
				break;
		}//end swich( e )

		if( BeginBuff != null && bShowBeginBuff )
		{
			BeginBuff(itemSingleEffect , strMessage);
		}

    }


	/// <summary>
	/// Reads the hero bonus from PublicData.fRoleAttribute, with the role type as the row and level
	/// minus one as the column, e.g. level 3 reads column 2; only role type 1 gets a value here and
	/// every other type gets 0. The level must be at least 1 and within the table.
	/// </summary>
	float AdditionalCiTieTime_ByHero( )
    {
        int iLevel = GetRoleLevel( );
        int iRoleType = GodBLL.GetTypeName( GodBLL.roleTypeInGame );
        
        if ( iRoleType == 1 )
        {
            return PublicData.fRoleAttribute[iRoleType , iLevel - 1];
        }

        return 0;
    }


    /// <summary>
    /// Same lookup, with the bonus given only to role type 2; Buff_DaoJuEffect adds it to the WuDi
    /// duration.
    /// </summary>
    float AdditionalHudunTime_ByHero( )
    {
        int iLevel = GetRoleLevel( );
        int iRoleType = GodBLL.GetTypeName( GodBLL.roleTypeInGame );

        if ( iRoleType == 2 )
        {
            return PublicData.fRoleAttribute[iRoleType , iLevel - 1];
        }
        
        return 0;
    }
    /// <summary>
    /// Same lookup, with the bonus given only to role type 3.
    /// </summary>
    float AdditionalEnergyKeep_ByHero( )
    {
        int iLevel = GetRoleLevel( );
        int iRoleType = GodBLL.GetTypeName( GodBLL.roleTypeInGame );

        if ( iRoleType == 3 )
        {
            return PublicData.fRoleAttribute[iRoleType , iLevel - 1];
        }

        return 0;
    }
    /// <summary>
    /// Same lookup, with the bonus given only to role type 4.
    /// </summary>
    float AdditionalAngerAdd_ByHero( )
    {
        int iLevel = GetRoleLevel( );
        int iRoleType = GodBLL.GetTypeName( GodBLL.roleTypeInGame );

        if ( iRoleType == 4 )
        {
            return PublicData.fRoleAttribute[iRoleType , iLevel - 1];
        }

        return 0;
    }
    #endregion



	/// <summary>
	/// Runs two timers: the full duration ends the buff through RemoveWuDiBuff, and a shorter one
	/// swaps in the End effect fItemWuDiEndTime seconds earlier. With time 7 and fItemWuDiEndTime
	/// 1.5, the End effect starts at 5.5 and the buff ends at 7. When time is not longer than the
	/// end window, the first timer is clamped to 0.
	/// </summary>
	void SetStateWuDi( float time )
    {
	    PlayerWuDi(Enum_PlayerWuDiState.Start);

        float wudiStateTime = time - fItemWuDiEndTime;
        wudiStateTime = (wudiStateTime < 0.00001) ? 0 : wudiStateTime;

        iWuDiKey = TimeCounter.SetTimeData( iWuDiKey, time, RemoveWuDiBuff );
        iWuDiFirstEffectKey = TimeCounter.SetTimeData( iWuDiFirstEffectKey, wudiStateTime, ChangeWuDiState );
    }
    void ChangeWuDiState( List<object> list = null)
    {
        PlayerWuDi(Enum_PlayerWuDiState.End);
    }

    /// <summary>
    /// Shares transEffectSpeedUp with SetStateSkillBuff; the effect is loaded only when neither
    /// buff has already created it.
    /// </summary>
    void SetStateSpeedUp( float time )
    {
        playerBuff.bSpeedUp = true;

        ChangePlayerSpeedType(Enum_PlayerSpeedState.speedUp);

        if (transEffectSpeedUp == null)
        {
            Transform tmpTrans = EffectManager.LoadEffect("SpeedUp", this.transform);
            if (tmpTrans)
            {
                transEffectSpeedUp = tmpTrans;
                transEffectSpeedUp.localPosition = Vector3.zero;
                transEffectSpeedUp.localScale = Vector3.one;
                transEffectSpeedUp.localRotation = Quaternion.identity;
            }
        }

        iSpeedUpKey = TimeCounter.SetTimeData(iSpeedUpKey, time, RestoreSpeed);
        SoundManager.PlayerSoundEffect(Enum_SoundEffect.Sound_Eff_SpeedUp);
        GameMainBLL.ins.uiRootBLL.Mission_TeShu_JiaSuDai();
    }
    /// <summary>
    /// Uses the fixed length fSkillBuff_Continous rather than an item duration. While sprinting it
    /// calls AnimatorSprint again, so that with bArmor set the sprint_speedup branch is chosen.
    /// </summary>
    void SetStateSkillBuff()
    {
        playerBuff.bSkillBuff = true;

        ChangePlayerSpeedType(Enum_PlayerSpeedState.speedUp);

        if ( transEffectSpeedUp == null)
        {
            Transform tmpTrans = EffectManager.LoadEffect("SpeedUp", this.transform);
            if (tmpTrans)
            {
                transEffectSpeedUp = tmpTrans;
                transEffectSpeedUp.localPosition = Vector3.zero;
                transEffectSpeedUp.localScale = Vector3.one;
                transEffectSpeedUp.localRotation = Quaternion.identity;
            }
        }

        iSkillBuffKey = TimeCounter.SetTimeData( iSkillBuffKey, fSkillBuff_Continous, RestoreNoSkill );

		if( eMoveState == Enum_PlayerMoveState.sprint )
		{
			AnimatorSprint( );
		}

        SoundManager.PlayerSoundEffect(Enum_SoundEffect.Sound_Eff_SpeedUp);
    }

    /// <summary>
    /// Registers the end timer with AddTimeData rather than SetTimeData. A second timer starts the
    /// slowdown fGradually_PowerUp seconds before the end, e.g. time 10 and fGradually_PowerUp 3
    /// begin slowing at 7. If time leaves no more than 0.1 s of slack, the slowdown begins at once.
    /// </summary>
    void SetStatePowerUp(float time)
    {
        playerBuff.bPowerUp = true;
        ins.ChangePlayerSpeedType(Enum_PlayerSpeedState.powerUp); //提高玩家的跑动速度fPowerSpeed
        if (transEffectPowerUp == null)
        {//显示特效
            transEffectPowerUp = EffectManager.LoadEffect("Eff_Role_GodSpeedUp", this.transform,Vector3.zero,Quaternion.identity);
        }
        iPowerUpKey = TimeCounter.AddTimeData(iPowerUpKey, time, this.RemovePowerUpBuff);//挂上计时器
        if (BeginBuff != null)
        {//(后续可能不需要)作用不明
            BeginBuff(Enum_ItemSingleEffect.PowerUp, null);
        }

        if (fGradually_PowerUp < time - 0.1f)
        {
            TimeCounter.AddTimeData(time - fGradually_PowerUp, this.PowerUpEndGradually);  //速度进入渐慢态
        }
        else
        {
            PowerUpEndGradually();
        }
    }

    /// <summary>
    /// Replaces the power-up effect with HeroWuDi_End and starts the speedDowning state from
    /// fPowerSpeed; RemovePowerUpBuff later clears bGradually and restores speed.
    /// </summary>
    void PowerUpEndGradually(List<object> nothing = null)
    {
        if (this == null) { Debug.LogError("this == null，请通知程序员"); }
        if (transEffectPowerUp != null)
        {
            DestroyPoolItem(EffectManager.strPoolName, ref transEffectPowerUp);
        }
        transEffectPowerUp = EffectManager.LoadEffect("HeroWuDi_End", this.transform, Vector3.zero, Quaternion.identity);
        playerBuff.bGradually = true;
        fGraduallySpeed = fPowerSpeed; 
        ChangePlayerSpeedType(Enum_PlayerSpeedState.speedDowning);//开始减速
    }

    void RemovePowerUpBuff(List<object> nothing)
    {
        if (this == null) { Debug.LogError("this == null，请通知程序员"); }
        playerBuff.bPowerUp = false;
        playerBuff.bGradually = false;
        DestroyPoolItem(EffectManager.strPoolName, ref transEffectPowerUp); //如果动作停止为什么Update不进入所以清除特效写在这里
        RecoverPlayerSpeed();//速度恢复
    }
    /// <summary>
    /// The speed-up effect is shared with the skill buff, so it is destroyed here only when
    /// bSkillBuff is already false; RestoreNoSkill applies the mirror check.
    /// </summary>
    public void RestoreSpeed(List<object> listParam)
    {
        playerBuff.bSpeedUp = false;

        ins.RecoverPlayerSpeed();

        if( transEffectSpeedUp && !playerBuff.bSkillBuff )
        {
            ObjectManager.Destroy( EffectManager.strPoolName , transEffectSpeedUp );
            transEffectSpeedUp = null;
        }
        iSpeedUpKey = -1;
    }

    /// <summary>
    /// Resets the sprint animation so the sprint_speedup branch is left, and restarts anger
    /// counting when bArmor is set. StartCountAnger only logs an error if that timer is already
    /// running.
    /// </summary>
    public void RestoreNoSkill(List<object> nothing)
    {
        playerBuff.bSkillBuff = false;

        ins.RecoverPlayerSpeed();

        if( transEffectSpeedUp && !playerBuff.bSpeedUp )
        {
            ObjectManager.Destroy( EffectManager.strPoolName , transEffectSpeedUp );
            transEffectSpeedUp = null;
        }

		if( eMoveState == Enum_PlayerMoveState.sprint )
		{
			AnimatorSprint( );
		}

        iSkillBuffKey = -1;

        if ( bArmor )
        {
            StartCountAnger();
        }
    }

    void RemoveDoubleEnergyBuff(List<object> listParam)
    {
        // Resetting the key to -1 makes PauseAllCounter and ResumeAllCounter skip this finished
        // timer.
        playerBuff.bDoubleEnergy = false;
        iDoubleEnergyKey = -1;
    }

    void RemoveWuDiBuff(List<object> listParam)
    {
        // None removes the WuDi effect, cancels the first-effect timer and clears bHudun.
        PlayerWuDi(Enum_PlayerWuDiState.None);
        iWuDiKey = -1;
    }


    //道具display在主角身后
    void AddCiTieEffect_Xifu()
    {
        // Returning early keeps CiTie and ChargeRunning from loading a second copy of the shared
        // Xifu effect.
        if ( transEffectCiTie != null )
        {
            return;
        }

        Transform tmpTrans = EffectManager.LoadEffect( "CiTieEffect", this.transform );
        if ( tmpTrans != null )
        {
			transEffectCiTie = tmpTrans;
			transEffectCiTie.localPosition = Vector3.zero;
            transEffectCiTie.localScale = Vector3.one;
			transEffectCiTie.localRotation = Quaternion.identity;
        }
    }

    void RemoveCiTieEffect_Xifu()
    {
        // While alive, the effect stays as long as either CiTie or ChargeRunning is still active,
        // so only the last buff to end removes it; on death it is removed at once.
        if (bDead == false)
        {
            if (playerBuff.bCiTie || playerBuff.bChargeRunning)
            {
                return;
            }
        }
        if (transEffectCiTie != null)
        {
            ObjectManager.Destroy(EffectManager.strPoolName, transEffectCiTie, this.transform);
            transEffectCiTie = null;
        }
    }

    void RemoveDoubleCoinEffect(List<object> listParam)
    {
        playerBuff.bDoubleCoin = false;
        iDoubleCoinKey = -1;
    }
    //道具中磁铁的效果，生成点被固定在主角的GuadianHeart点
    void RemoveCiTieEffect(List<object> listParam)
    {
        // The flag must be cleared before RemoveCiTieEffect_Xifu runs, because that method keeps
        // the effect while bCiTie is true.
        playerBuff.bCiTie = false;

        RemoveCiTieEffect_Xifu( );

        if (transCiTieEffect != null)
        {
            ObjectManager.Destroy(EffectManager.strPoolName, transCiTieEffect, this.transform);
            transCiTieEffect = null;
        }
        iCiTieKey = -1;
    }

    void RemoveChargeRunningEffect(List<object> listParam)
    {
        // As in RemoveCiTieEffect, the flag is cleared first so RemoveCiTieEffect_Xifu sees that
        // ChargeRunning has ended.
        playerBuff.bChargeRunning = false;

        RemoveCiTieEffect_Xifu();
        RecoverPlayerSpeed();

        if (transEffectChargeRunning != null)
        {
            ObjectManager.Destroy(EffectManager.strPoolName, transEffectChargeRunning, this.transform);
            transEffectChargeRunning = null;
            if (!playerBuff.bCiTie)     //磁铁道具还在时,它的特效由RemoveCiTieEffect回收
            {
                transCiTieEffect = null;    //eff_citie_r是eff_godspeedup预设体的子级物体
            }
        }
        // This end effect is loaded without keeping a reference, so nothing in this class removes
        // it.
        EffectManager.LoadEffect("Eff_Role_GodSpeedUp_1", this.transform, Vector3.zero, Quaternion.identity);
        SoundManager.PlayerSoundEffect(Enum_SoundEffect.Sound_Eff_ChongCiEnd);
        playerView.Action_EverythingFly(false);
        iChargeRunningKey = -1;
    }

    //有限时间增益,暂停与继续.时间继续增加就好了.
    public void PauseAllCounter()
    {
        // Each timer is paused only when its key is not -1; the general speed-up key is handled
        // through PauseSpeedUpCounter. ResumeAllCounter walks the same keys, so the two calls
        // should be paired.
        if( iSpeedUpKey != -1 )
        {
            TimeCounter.PauseTimeData( iSpeedUpKey );
        }

        if ( iDoubleEnergyKey != -1 )
        {
            TimeCounter.PauseTimeData( iDoubleEnergyKey );
        }

        if ( iWuDiKey != -1 )
        {
            TimeCounter.PauseTimeData( iWuDiKey );
        }

        if ( iWuDiFirstEffectKey != -1 )
        {
            TimeCounter.PauseTimeData( iWuDiFirstEffectKey );
        }

        if( iCiTieKey != -1 )
        {
            TimeCounter.PauseTimeData( iCiTieKey );
        }

        PauseSpeedUpCounter( );

        if ( iSkillBuffKey != -1 )
        {
            TimeCounter.PauseTimeData( iSkillBuffKey );
        }

        if( iChargeRunningKey != -1 )
        {
            TimeCounter.PauseTimeData( iChargeRunningKey );
        }

        if( iStunnedKey != -1 )
        {
            TimeCounter.PauseTimeData( iStunnedKey );
        }
    }

    public void ResumeAllCounter()
    {
        if( iSpeedUpKey != -1 )
        {
            TimeCounter.ResumeTimeData( iSpeedUpKey );
        }

        if ( iDoubleEnergyKey != -1 )
        {
            TimeCounter.ResumeTimeData( iDoubleEnergyKey );
        }

        if ( iWuDiKey != -1 )
        {
            TimeCounter.ResumeTimeData( iWuDiKey );
        }

        if ( iWuDiFirstEffectKey != -1 )
        {
            TimeCounter.ResumeTimeData( iWuDiFirstEffectKey );
        }

        if( iCiTieKey != -1 )
        {
            TimeCounter.ResumeTimeData( iCiTieKey );
        }

        ResumeSpeedUpCounter( );

        if ( iSkillBuffKey != -1 )
        {
            TimeCounter.ResumeTimeData( iSkillBuffKey );
        }

        if( iChargeRunningKey != -1 )
        {
            TimeCounter.ResumeTimeData( iChargeRunningKey );
        }

        if( iStunnedKey != -1 )
        {
            TimeCounter.ResumeTimeData( iStunnedKey );
        }
    }

    #region 速度相关
    /// <summary>
    /// Read-only view of fSpeedRatio, which InitSpeedVar sets.
    /// </summary>
    public float speedRatio
    {
        get { return fSpeedRatio; }
    }

    /// <summary>
    /// Exposes the key that PauseSpeedUpCounter and ResumeSpeedUpCounter act on.
    /// </summary>
    public int iNormalSpeedUpKey
    {
        get { return iSpeedUpCounterIndex; }
        set { iSpeedUpCounterIndex = value; }
    }

    void InitSpeedVar()
    {
        // On revive, fNormalSpeed is kept and the ratio is taken against the base speed, e.g. 12 /
        // 10 gives 1.2. Otherwise the normal speed is reset to the base and the ratio to 1.
        if (ConstValue.isReviveState)
        {
            fSpeedRatio = fNormalSpeed / fBaseSpeed;
            ChangePlayerSpeedType(Enum_PlayerSpeedState.nomove); //原因不明
            ChangePlayerSpeedType(Enum_PlayerSpeedState.normal);//按照fNormalSpeed速度跑
        }
        else
        {
            fNormalSpeed = fBaseSpeed;
            fSpeedRatio = 1.0f;
        }
    }

    /// <summary>
    /// Sets isLockSpeed and stores the int speed as the float fNormalSpeed.
    /// </summary>
    public void SetNormalSpeedAndLock(int speed)
    {
        isLockSpeed = true;
        fNormalSpeed = speed;
    }
    
    void StartSpeedUpTimeCount()//用不到
    {
    }

    /// <summary>
    /// Static wrapper with the List&lt;object&gt; callback signature; it forwards to the instance
    /// method through ins.
    /// </summary>
    public static void SpeedUp(List<object> nothing)
    {
        ins.SpeedUp();
    }

    void SpeedUp()
    {
    }

    public void PauseSpeedUpCounter( )
    {
        if( iSpeedUpCounterIndex != -1)
        {
            TimeCounter.PauseTimeData( iSpeedUpCounterIndex );
        }
    }

    public void ResumeSpeedUpCounter()
    {
        if( iSpeedUpCounterIndex != -1 )
        {
            TimeCounter.ResumeTimeData( iSpeedUpCounterIndex );
        }
    }
    #endregion

    #region 怒气相关
    public float angerValue
    {
        get { return fAngerValue; }
        set
        {
            // The empty check uses the value from before this assignment, so a jump from about 0
            // straight to full skips the centre effect further down.
            bool angerIsZero = false;
            if (fAngerValue < 0.0001f)
            {
                angerIsZero = true;
            }
            fAngerValue = value;
            // Clamps into 0..iMaxAnger, e.g. with iMaxAnger 100, setting 130 stores 100 and
            // setting -5 stores 0.
            fAngerValue = Mathf.Clamp( fAngerValue , 0 , iMaxAnger );

            // This branch runs on every assignment that leaves the meter full, even one that does
            // not change it, so the border and the OnAngerChange event repeat.
            if (IsAngerFull())
            {
                SetPlayerBorder(true);
                if (OnAngerChange != null)
                {
                    OnAngerChange(angerValue, 0f, false, true);
                }

                // When ShowSkillTeach returns true, the remaining UI effects are skipped.
                if (ShowSkillTeach())
                {
                    return;
                }

                if ( bReviving == false )
                {
                    GameMainBLL.ins.uiRootBLL.ShowUIEffect( "UI_HeroBeInjured", Vector3.zero, Vector3.one);
                }
                if (!angerIsZero)
                {
                    GameMainBLL.ins.uiRootBLL.ShowUIEffect_WithAnchor( Enum_Effect_DanMu_UI.Eff_DanMu_Center_XuLiwancheng.ToString( ), new Vector3(0, 0, 0), new Vector3(1, 1, 1) , UIAnchor.Side.Center);
                }
            }
            else
            {
                if (OnAngerChange != null)
                {
                    OnAngerChange(angerValue, 0f, false, false);
                }
            }
        }
    }

    /// <summary>
    /// Starts one single-shot timer; AddAngerMethod runs when it ends, and AutoAddAnger starts the
    /// next one, which builds the repeating tick.
    /// </summary>
    public void StartCountAnger()
    {
        if( iKeyAutoAddAnger == -1 )
        {
            iKeyAutoAddAnger = TimeCounter.AddTimeData( fAddAngerDeltaTime, AddAngerMethod );
        }
        else
        {
            Debug.LogError( "有可能多次启动AddAngerMethod函数" );
        }
    }

    /// <summary>
    /// In 答题模式 it returns before the key is cleared and before any re-arming, so the tick chain
    /// stops there.
    /// </summary>
    void AddAngerMethod( List<object> list )
    {
        if (this == null) { Debug.LogError("this == null，请通知程序员"); }
        if ( ConstValue.attrStageMode == Enum_StageMode.答题模式)
        {
            return;
        }

        // The key must be cleared before AutoAddAnger calls StartCountAnger, or the re-arm would
        // be refused with an error.
        SetUniqueKey( ref iKeyAutoAddAnger , -1 );
        float tmpDeltaAnger = fAddAngerNum;

        if ( bQTE_Process )
        {
            // During QTE the tick adds nothing but still goes through AutoAddAnger, so the chain
            // keeps running.
            tmpDeltaAnger = 0;
        }
        AutoAddAnger(tmpDeltaAnger);
	}

    /// <summary>
    /// Positive deltas are ignored once the meter is full. showDelta is the clamped real change,
    /// e.g. anger 90 with max 100 and delta 20 gives 100 and a shown delta of 10. Negative deltas
    /// notify nobody.
    /// </summary>
    void AddAnger(float delta, bool showInfo)
    {
        if (delta > 0 && IsAngerFull())
        {//增加怒气并且怒气已满
            return;
        }
        float oldAnger = angerValue;
        angerValue += delta;
        float showDelta = angerValue - oldAnger;
        if (OnAngerChange != null && showDelta > 0)
        {
            OnAngerChange(angerValue, showDelta, showInfo, false);
        }
    }

    public bool IsAngerFull()
    {
        return angerValue >= iMaxAnger;
    }

    void AutoAddAnger(float delta)
    {
        // Anger is added only below the maximum, but listeners are notified on every live tick.
        if (dead == false)
        {
            if (angerValue < iMaxAnger)
            {
                angerValue += delta;
            }
            if (OnAngerChange != null)
            {
                OnAngerChange(angerValue, 0f, false, false);
            }
        }

        // Re-arms only with bArmor set and room left, so the chain stops at full until UseSkill
        // resets the meter.
        if (bArmor && !IsAngerFull())
        {
            StartCountAnger();
        }
    }

    /// <summary>
    /// The value is still clamped by the setter; listeners then get a second OnAngerChange whose
    /// last argument is true, even when the meter is not full.
    /// </summary>
    public void ChangeAngerDirectly(float num)
    {
        angerValue = num;
        if (OnAngerChange != null)
        {
            OnAngerChange(angerValue, 0f, false, true);
        }
    }

    /// <summary>
    /// Assigns only when the value differs; assigning the same value logs an error and leaves the
    /// key as it was.
    /// </summary>
    void SetUniqueKey(ref int iKey, int iValue)
    {
        if( iKey == iValue )
        {
            Debug.LogError( "重要数据被重复赋值为" + iValue + "，请通知程序员" );
        }
        else
        {
            iKey = iValue;
        }
    }
    #endregion

    #region 神物相关
    public void UseSkill( bool isDaoju )
    {
		// Does nothing after a win, on death, while the boss is indestructible, during QTE or
		// while the skill button object is inactive.
		if ( isWin || bDead )
		{
			return;
		}

        if (BasicBoss.ins != null && BasicBoss.ins.bIndestructible == true)
        {
            return;
        }

        if ( bQTE_Process || !GameMainBLL.ins.uiRootBLL.gameRoot.objSkill_rb.activeSelf )
        {
            return;
        }

        // The isDaoju path casts without needing or touching anger.
        if (isDaoju)
        {
            DoSkillShow();

            if ( playerCount != null )
            {    
				playerCount.PlayerUseSkill();
            }
			
        }
        else if (angerValue == iMaxAnger)
        {//怒气已满使用神物
            DoSkillShow();
            angerValue = 0;
            // Cancels the auto-add timer after spending the meter; this method does not start a
            // new tick chain.
            if (iKeyAutoAddAnger != -1)
            {//自动增加怒气是否存在此用于自动添加怒气
                TimeCounter.ClearTimeData(iKeyAutoAddAnger);
                iKeyAutoAddAnger = -1;
            }
            
			if ( playerCount != null )
            {    
				playerCount.PlayerUseSkill();
            }

            if (OnAngerChange != null)
            {//通知控制器怒气改变了
                OnAngerChange(angerValue, 0, false, true);
            }
        }
    }
    #endregion

	#region	动画层动作营
	/// <summary>
	/// Skips the animator call when playerAnimator is null, whereas AnimatorIdle and AnimatorJieLi
	/// look it up on the child named qingjia.
	/// </summary>
	public void AnimatorHeroShow( )
    {
        eAnimatorState = Enum_PlayerAnimatorState.heroShow;

        if ( playerAnimator != null )
        {
            playerAnimator.SetInteger("iAnimatorState", ( int ) eAnimatorState );
        }
    }

	public void AnimatorIdle( )
	{
        eAnimatorState = Enum_PlayerAnimatorState.idle;

        if ( playerAnimator == null )
        {
            playerAnimator = transform.FindChild( "qingjia" ).GetComponent<ThePlayerAnimator>( );
        }

		playerAnimator.SetInteger("iAnimatorState", ( int ) eAnimatorState );
	}

	public void AnimatorJieLi( ) //闭眼
	{
        eAnimatorState = Enum_PlayerAnimatorState.JieLi;

        if ( playerAnimator == null )
        {
            playerAnimator = transform.FindChild( "qingjia" ).GetComponent<ThePlayerAnimator>( );
        }

        playerAnimator.SetInteger("iAnimatorState", ( int ) eAnimatorState );
	}

	/// <summary>
	/// Calls SheathBlade before switching state and uses playerAnimator without a null check, so
	/// the animator must already be assigned.
	/// </summary>
	public void AnimatorIdleQing( )							
	{
		SheathBlade( );

        eAnimatorState = Enum_PlayerAnimatorState.idle_qing;

		playerAnimator.SetInteger("iAnimatorState", ( int ) eAnimatorState );
	}

	/// <summary>
	/// Branch order gives priority to the HuanJing view, then bArmor with the skill buff, then
	/// bArmor alone, then the default; each branch plays the clip directly and sets iAnimatorState
	/// to match.
	/// </summary>
	public void AnimatorSprint( )
	{
        if (eAnimatorState == Enum_PlayerAnimatorState.skillShow && bCastSkill)
        {
            Debug.LogError( "极其诡异的错误，出现这种情况请务必通知程序员。" );
        }

        if ( GameMainBLL.viewModel == Enum_ViewModel.HuanJing )
        {
            playerAnimator.Play( "HuanjingAttack" );

			eAnimatorState = Enum_PlayerAnimatorState.attack_Huanjing;

			playerAnimator.SetInteger("iAnimatorState" , (int)eAnimatorState);
        }
        else if (bArmor && playerBuff.bSkillBuff)
        {
            playerAnimator.Play( "sprint.sprint_speedup" );

			eAnimatorState = Enum_PlayerAnimatorState.sprint_speedup;

            playerAnimator.SetInteger("iAnimatorState", (int)eAnimatorState);
        }
		else if( bArmor )
		{
			playerAnimator.Play( "sprint.sprint" );

			eAnimatorState = Enum_PlayerAnimatorState.sprint;

			playerAnimator.SetInteger("iAnimatorState" , ( int ) eAnimatorState);
		}
		else
		{
			playerAnimator.Play( "sprint.sprint_qingjia" );

			eAnimatorState = Enum_PlayerAnimatorState.sprint_qing;

			playerAnimator.SetInteger( "iAnimatorState" , ( int ) eAnimatorState);
		}
	}
	#endregion

	#region	动画层效果播放
	public void DeadToCircle( )	//ani被打死特效结束切换模型表现.
	{
		eAnimatorState = Enum_PlayerAnimatorState.deadCircle;

		playerAnimator.SetInteger("iAnimatorState", ( int ) eAnimatorState );
	}



	public void FailToCircle( )	//失败状态由撞山结束直接切换到我要重来
	{
        eAnimatorState = Enum_PlayerAnimatorState.failCircle;

        playerAnimator.SetInteger("iAnimatorState", ( int ) eAnimatorState );
	}



    public void CCShowEnd()
    {//控制动画结束，恢复跑动
		// After a death or a win the sprint is not resumed.
		if ( bDead || isWin )
		{
			return;
		}

		if ( eMoveState == Enum_PlayerMoveState.sprint )
		{
			AnimatorSprint( );
		}
    }

	public void ShengDongEnd( )
	{
		// Acts only when the animator is still in sprint_ShengDong; any other state is logged and
		// ignored.
		if( eAnimatorState != Enum_PlayerAnimatorState.sprint_ShengDong )
		{
			Debug.Log("当前动作状态eAnimatorState=" +eAnimatorState + "，当前移动状态为" + eMoveState );
			return;
		}

		if( eMoveState == Enum_PlayerMoveState.sprint )
		{
			AnimatorSprint( );
		}
	}
	#endregion

	/// <summary>
	/// Order is InitialGuadian, then SheathBlade, then ChangePlayerModel(true).
	/// </summary>
	public void ShowStart( )
	{
		InitialGuadian( );
		
		SheathBlade( );

		ChangePlayerModel( true );
	}

	#region	Hujing
	public void EnterHuanjing( )
	{
		// The coroutine runs its first loop check at once, so GameMainBLL.viewModel must already
		// be HuanJing, or no attack is ever spawned.
		StartCoroutine( HuanjingAttack( ) );

		playerView.EnterHuanjing( );

		//这些动画已在界面端播放，保持记录到eMoveState
		eMoveState = Enum_PlayerMoveState.sprint;

		AnimatorSprint( );

		// Clears the occupied flag for road indices 0 to 2.
		HJ_Enemy_Eye.arrRoadOccupied[ 0 ] = false;
		HJ_Enemy_Eye.arrRoadOccupied[ 1 ] = false;
		HJ_Enemy_Eye.arrRoadOccupied[ 2 ] = false;	//临时处理，要求回环境后怪不出现.

		// Kept in HJ_CoinCitie so QuitHuanjing can return it to the pool.
		HJ_CoinCitie = EffectManager.LoadEffect( "HuanjingCiTie" , this.transform );

		HJ_CoinCitie.localPosition = Vector3.zero;

		HJ_CoinCitie.localScale = Vector3.one;
	}

	/// <summary>
	/// Spawns one attack effect every 0.3 s, named from the current role type. WaitForSeconds uses
	/// scaled time, so spawning stops while timeScale is 0, and the loop ends after the first wait
	/// once viewModel leaves HuanJing.
	/// </summary>
	IEnumerator HuanjingAttack( )
	{
		float fInterval = 0.3f;

		while( GameMainBLL.viewModel == Enum_ViewModel.HuanJing )
		{
			Transform tmp = EffectManager.LoadEffect( GodBLL.roleTypeInGame.ToString( ) + "_HJ_BO" , null );

			tmp.position = this.transform.position;

			// Parenting the effect to the player's parent means it stays in place instead of
			// moving with the player; its position is set again after the reparent.
			tmp.parent = this.transform.parent;

			tmp.position = this.transform.position;

			tmp.rotation = this.transform.rotation;

			yield return new WaitForSeconds( fInterval );
		}
	}

	public void QuitHuanjing( )
	{
		// The attack coroutine is not stopped here; it ends on its next check once viewModel is no
		// longer HuanJing.
		playerView.QuitHuanjing( );

        //这些动画已在界面端播放，保持记录到eMoveState
		eMoveState = Enum_PlayerMoveState.sprint;

		AnimatorSprint( );

		ObjectManager.Destroy( EffectManager.strPoolName , HJ_CoinCitie , this.transform );
	}
	#endregion
}
