/*
 * Shows the endless-mode fail dialog and revives the player on request. Start locates the God and
 * UI roots and the game UI root, reads the Revive item count, and fills in distance, revive count,
 * elapsed time and price. ClickSave spends a Revive item or starts a payment, and a successful
 * result runs DestroyMenu then FuHuo_YuanDi. Event_Key_Right, wired to a LiBao view's right key,
 * runs them the same way after subtracting one Revive item. ClickGiveUp opens the endless account
 * screen instead.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using dradevan;
using dradevan.Tools;
using dradevan.Item;
using classJiFa;
using PathologicalGames;
using Debug = dradevan.Tools.Debug;

public class GameFailBLL_Endless : MonoBehaviour {

	public GameObject objUI;
	public GameObject objGod;
	public GameObject objFail;

	public GameObject objItem;
	public GameObject objRight3;

	public UILabel label_RMB;
	public UILabel label_fuhuo_num;
	public UISprite sprite_head;
	public GameObject objNum;

	public GameObject objMi;
	private int iFuHuoNum;

	GameUIRootBLL uiRoot;
	public NumToSprite_CS numToSprite_CS;

	public GameObject obj_DayHour;
	public GameObject objHourMinute;
	public UISprite[] spriteTime;
	private int iDay;
	private int iHour;
	private int iMinute;

	public SpriteToLabel scriptChange;
	public UILabel label_rmb;
	public UILabel label_text;

	public GameObject obj_word_1;
	public GameObject obj_word_2;

	void Start () {
        objGod = GameObject.Find(Enum_PoolName.God.ToString()).gameObject;
        objUI = GameObject.Find(Enum_PoolName.UI.ToString()).gameObject;

        uiRoot = objGod.transform.FindChild("GameMainRoot/GameUIRoot").GetComponent<GameUIRootBLL>();
        iFuHuoNum = GodBLL.publicData.GetItemNum(Enum_ItemID.Revive);

		NumToSprite_CS _01 = objNum.GetComponent<NumToSprite_CS>();
		_01.objLastIndex = objMi;
		_01.SetNum(PlayerManager.ins.attrSumStraightDis, NumToSprite_CS.Enum_NumNameType._s);

		numToSprite_CS.isGrid = false;
		numToSprite_CS.SetNum_NormalOrder(iFuHuoNum, NumToSprite_CS.Enum_NumNameType._s);
		ComputeTime();

		label_rmb.text = SomeCode.GetPrice(SomeCode.Enum_PayCodeType.能量瓶).ToString();
		label_text.text = SomeCode.Enum_PayCodeType.能量瓶.ToString();

		// With no Revive items, word 1 is shown and a LiBao push starts whose right key subtracts
		// one Revive item and revives.
		if (iFuHuoNum == 0)
		{
			obj_word_1.SetActive(true);
			obj_word_2.SetActive(false);

			GodBLL.publicData.liBaoPushBLL.event_Key_Right = Event_Key_Right;
            GodBLL.publicData.liBaoPushBLL.StartPush(LiBaoPushBLL.Enum_ViewType.游戏内复活后);
		}
		else
		{
			obj_word_1.SetActive(false);
			obj_word_2.SetActive(true);
		}
	}

	// 计算计算玩的时间
	void ComputeTime()
	{
		// 秒 	1秒 = 1秒 = 1000豪秒 
		// 分钟 1分钟 = 60秒 = 60 x 1000豪秒 
		// 小时 1小时 = 60分钟 = 60 x 60 sec = 3600sec = 3600 x 1000豪秒 
		// 天   1天 = 24 小时 = 24 x 3600 s = 86400s = 86400 x 1000豪秒  

		DateTime date1 = DateTime.Now;
        // The gap is measured from ConstValue.dateTimeGame shifted by ConstValue.AddDays, and each
        // part is taken as an absolute value.
        DateTime date2 = ConstValue.dateTimeGame.AddDays(ConstValue.AddDays);

		TimeSpan ts = date1.Subtract(date2);
		iDay = Math.Abs(ts.Days);
		iHour = Math.Abs(ts.Hours);
		iMinute = Math.Abs(ts.Minutes);

		int[] arr = new int[4];
		// Example: 2 days 5 hours gives digits 0,2,0,5 in spriteTime[0..3], while 13 hours 7
		// minutes gives 1,3,0,7 in spriteTime[4..7], so spriteTime needs eight sprites.
		if (iDay >= 1)
		{
			arr[0] = iDay/10; // 十天
			arr[1] = iDay%10; // 天
			arr[2] = iHour/10; // 十时
			arr[3] = iHour%10; // 时

			obj_DayHour.SetActive(true);
			objHourMinute.SetActive(false);

			for(int i = 0; i < arr.Length; i++)
			{
				spriteTime[i].spriteName = arr[i]+"_s";
			}
		}
		else
		{
			arr[0] = iHour/10; // 十时
			arr[1] = iHour%10; // 时
			arr[2] = iMinute/10; // 十分钟
			arr[3] = iMinute%10; // 分钟

			obj_DayHour.SetActive(false);
			objHourMinute.SetActive(true);

			for(int i = 0; i < arr.Length; i++)
			{
				spriteTime[i+4].spriteName = arr[i]+"_s";
			}
		}
	}

	/// <summary>
	/// 点击礼包
	/// </summary>
	public void Click_FuHuoLiBao()
	{
        ConstValue.isWinOrFail = false;
		new_LiBaoView_CS _01 = GodBLL.publicData.Click_LiBao_Push_2(Read_Data.Enum_ID_LiBao.复活大礼包);		
		if (_01)
		{
			_01.event_Key_Left = Event_Key_Left_front;
			_01.event_Key_Right = Event_Key_Right;

            // The dialog is recorded with Footprint_CS and hidden, so the view's left key can
            // bring it back through Event_Key_Left_front.
            Footprint_CS.isOpenFoot = true;
            Footprint_CS.PressIn(gameObject);
            gameObject.SetActive(false);
		}
	}

	private void Event_Key_Left_front()
	{
		if (Footprint_CS.isOpenFoot)
		{
			Footprint_CS.Popup().obj.SetActive(true);
			Footprint_CS.Clear();
		}
	}

	private void Event_Key_Right()
	{
		GodBLL.publicData.ChangeItemNum(Enum_ItemID.Revive, - 1);

		DestroyMenu();
		FuHuo_YuanDi();
	}

	/// <summary>
	/// 原地复活
	/// </summary>
	private void FuHuo_YuanDi()
	{
		uiRoot.Close_View_JLY();

		// isRevive is raised before DoRevive, and isGameOver is cleared only after it.
		GameMainBLL.ins.isRevive = true;
		PlayerManager.ins.DoRevive();
		GameMainBLL.ins.isGameOver = false;

        GodBLL.ins.anchorLT.DrawHeart();
        Times_CS.ins.SetGameTime();
	}

	/// <summary>
	/// 原地复活
	/// </summary>
	public void ClickSave()
	{
		Debug.Log("原地复活 iFuHuoNum: " + iFuHuoNum);
		if (iFuHuoNum > 0)
		{
			CountTools.UM_UseItem(Enum_ItemID.Revive, 1, 0);
			GodBLL.publicData.ChangeItemNum(Enum_ItemID.Revive, - 1);
			CallBack(null, Enum_PayResult.Success);
		}
		else
		{
			PayALL.Pay_New(SomeCode.Enum_PayCodeType.能量瓶, CallBack);
		}
	}

	/// <summary>
	/// 付费返回
	/// </summary>
	private void CallBack(List<System.Object> nothing, Enum_PayResult result)
	{
		// Any result other than Success leaves the dialog as it is.
		if (result == Enum_PayResult.Success)
		{
			DestroyMenu();
			FuHuo_YuanDi();
		}
	}

	public void ClickGiveUp()
	{
		Transform objAccountRootEndless = ConstTools.NewPrefab(Enum_PrefabName.GameAccountUiRoot_Endless.ToString(), Enum_PrefabType.UI, Enum_PoolName.UI.ToString());
		// If the prefab could not be created, nothing happens and the dialog stays.
		if (objAccountRootEndless != null)
		{
			// Without the game manager or player, the account screen gets no distance and the game
			// root is kept, but the menu is still closed.
			if (GameMainBLL.ins != null 
			    && PlayerManager.ins != null)
			{
				AccountRoot_Endless accountRoot = objAccountRootEndless.GetComponent<AccountRoot_Endless>();
				accountRoot.Set_Account(PlayerManager.ins.attrSumStraightDis);
				
				GameObject.Destroy(GameRootBLL.ins.transform.gameObject);
			}
			
			DestroyMenu();
		}
	}

	/// <summary>
	/// 终结自己
	/// </summary>
	private void DestroyMenu()
	{
		// Destroy is deferred to the end of the frame, so callers can still run FuHuo_YuanDi
		// afterwards.
		if (gameObject != null)
		{
			GameObject.Destroy(gameObject);
		}
	}
}
