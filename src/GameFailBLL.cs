/*
 * Runs the fail screen shown when the player dies, which offers a revive paid with a revive item,
 * a payment or a gift bundle, or a give-up that leads to the result screen. Awake pauses the game
 * state, and Start finds the God root and the UI root, reads the revive item count and shows it
 * with the elapsed time. All revive paths end in FuHuoOk_RMB, which sets the running state,
 * revives the player in place and destroys this menu. Callbacks given to the shared push object
 * point back into this menu, and OnDestroy clears one of them.
 */
using UnityEngine;
using System.Collections.Generic;
using dradevan.Tools;
using dradevan.Item;
using System;
using dradevan.Review;
using Game.BLL;

public class GameFailBLL : MonoBehaviour
{
	public static int iCancelReviveCount = 0;

	public GameObject objUI;
	public GameObject objGod;
	public GameObject objFail;
	public GameObject objItem;
	public GameObject objRight3;
	public UILabel label_RMB;
	public UILabel label_fuhuo_num;
	public UISprite sprite_head;
	public UILabel label_fuhuo;
	int iFuHuoNum;
	GameUIRootBLL uiRoot;
	public GameObject objGiveup;
	public NumToSprite_CS numToSprite_CS;

	public GameObject obj_DayHour;
	public GameObject objHourMinute;
	public UISprite[] spriteTime;

	int iDay;
	int iHour;
	int iMinute;

	public SpriteToLabel scriptChange;

	public UILabel label_rmb;
	public UILabel label_text;

	public GameObject obj_word_1;
	public GameObject obj_word_2;

	void Awake()
	{
		// Runs before any Start, so gameplay is paused as soon as the screen is created.
		GodBLL.gameState = Enum_GameState.Game_UI_Pause;
	}

	// Use this for initialization
	void Start ()
	{
		objGod = GameObject.Find (Enum_PoolName.God.ToString ()).gameObject;
		objUI = GameObject.Find (Enum_PoolName.UI.ToString ()).gameObject;

		uiRoot = objGod.transform.FindChild ("GameMainRoot/GameUIRoot").GetComponent<GameUIRootBLL> ();

		// Cached count; ClickSave reads it again because it can change while the screen is open.
		iFuHuoNum = GodBLL.publicData.GetItemNum (Enum_ItemID.Revive);

		numToSprite_CS.isGrid = false;
		numToSprite_CS.SetNum_NormalOrder (iFuHuoNum, NumToSprite_CS.Enum_NumNameType._s);

		ComputeTime ();

		label_rmb.text = SomeCode.GetPrice (SomeCode.Enum_PayCodeType.能量瓶).ToString ();
		label_text.text = SomeCode.Enum_PayCodeType.能量瓶.ToString ();


		// With no revive items, the first caption is shown and a bundle push starts whose right
		// key calls Event_Key_Right; otherwise only the second caption is shown.
		if (iFuHuoNum == 0) {
			obj_word_1.SetActive (true);
			obj_word_2.SetActive (false);

			ConstValue.isWinOrFail = false;
			GodBLL.publicData.liBaoPushBLL.event_Key_Right = Event_Key_Right;

			GodBLL.publicData.liBaoPushBLL.StartPush (LiBaoPushBLL.Enum_ViewType.游戏内复活后);
		} else {
			obj_word_1.SetActive (false);
			obj_word_2.SetActive (true);
		}
	}

	void OnDestroy()
	{
		// Clears the load-fail callback that FuHuoOk_RMB2_SecondStep may point at FuHuoOk_RMB, so
		// the push object keeps no delegate into this destroyed menu.
		GodBLL.publicData.liBaoPushBLL.OnEvent_Laod_Fail_LiBao = null;
	}
		
	/// <summary>
	/// Shows the gap between now and the stored game date plus ConstValue.AddDays as four digit
	/// sprites named digit plus "_s".
	/// </summary>
	void ComputeTime()
	{
		DateTime _nowDate = DateTime.Now;

		DateTime _oldDate = ConstValue.dateTimeGame.AddDays (ConstValue.AddDays);

		TimeSpan ts = _nowDate.Subtract (_oldDate);

		// Absolute values give the same digits whether the target date is past or future.
		iDay = Math.Abs (ts.Days);
		iHour = Math.Abs (ts.Hours);
		iMinute = Math.Abs (ts.Minutes);



		int[] _iTimeArray = new int[4];

		// For example, 1 day 5 hours gives 0,1,0,5 in sprites 0 to 3.
		if (iDay >= 1) {
			_iTimeArray [0] = iDay / 10;
			_iTimeArray [1] = iDay % 10;
			_iTimeArray [2] = iHour / 10;
			_iTimeArray [3] = iHour % 10;
			obj_DayHour.SetActive (true);
			objHourMinute.SetActive (false);

			for (int i = 0; i < _iTimeArray.Length; i++) {
				spriteTime [i].spriteName = _iTimeArray [i] + "_s";
			}



		} else {
			// For example, 3 hours 7 minutes gives 0,3,0,7 in sprites 4 to 7, so spriteTime needs
			// at least eight entries.
			_iTimeArray [0] = iHour / 10;
			_iTimeArray [1] = iHour % 10;
			_iTimeArray [2] = iMinute / 10;
			_iTimeArray [3] = iMinute % 10;
			obj_DayHour.SetActive (false);
			objHourMinute.SetActive (true);

			for (int i = 0; i < _iTimeArray.Length; i++) {
				spriteTime [i + 4].spriteName = _iTimeArray [i] + "_s";
			}
		}
			
	}

	//继续--原地 或者 复活界面
	void FuHuo_YuanDi ()
	{
		// Time scale is reset first so the revived player moves; hearts are redrawn only when
		// Start found uiRoot.
		GameRootBLL.SetTimeScale (1);

		PlayerManager.ins.DoRevive ();


		GameMainBLL.ins.isGameOver = false;


		if (uiRoot) {
			GodBLL.ins.anchorLT.DrawHeart();
		} else {
			dradevan.Tools.Debug.Log ("uiRoot  null");
		}
	}

	public void Click_FuHuo_LiBao()
	{
		// Only if the bundle view opens is this screen recorded with Footprint_CS and hidden, so
		// Event_Key_Left_front can show it again.
		new_LiBaoView_CS _new_LiBaoView_CS=GodBLL.publicData.Click_LiBao_Push_2 (Read_Data.Enum_ID_LiBao.复活大礼包);

		if (_new_LiBaoView_CS) {

			_new_LiBaoView_CS.event_Key_Left = Event_Key_Left_front;
			_new_LiBaoView_CS.event_Key_Right = Event_Key_Right;

			Footprint_CS.isOpenFoot = true;

			Footprint_CS.PressIn (gameObject);

			this.gameObject.SetActive (false);

		}
	}

	public void ClickSave()
	{
		// With no revive item a payment starts; otherwise one item is logged as used, removed and
		// the revive runs at once.
		iFuHuoNum = GodBLL.publicData.GetItemNum (Enum_ItemID.Revive);

		if (iFuHuoNum == 0) {
			FuHuoOk_RMB2_FirstStep ();
		} else {
			CountTools.UM_UseItem (Enum_ItemID.Revive, 1, 0);

			GodBLL.publicData.ChangeItemNum (Enum_ItemID.Revive, -1);

			FuHuoOk_RMB ();
		}
	}

	void FuHuoOk_RMB()
	{
		if (uiRoot != null) {
			uiRoot.Close_View_JLY ();
		}

		// Sets the running state before reviving; the menu is destroyed last, after FuHuo_YuanDi
		// has run.
		GodBLL.gameState = Enum_GameState.Game_Running;
		FuHuo_YuanDi ();
		//destroy menu
		DestroyMenu ();
	}

	void FuHuoOk_RMB2_FirstStep()
	{
		PayALL.Pay_New (SomeCode.Enum_PayCodeType.能量瓶, FuHuo_,null);
	}

	void FuHuoOk_RMB2_SecondStep(List<System.Object> nothing,Enum_PayResult result)
	{
		// On payment success every key of the pushed bundle, and its load-fail callback, leads to
		// FuHuoOk_RMB.
		if (result == Enum_PayResult.支付成功) {
			ConstValue.isWinOrFail = false;
			GodBLL.publicData.liBaoPushBLL.event_Key_Left = Event_Key_Left;
			GodBLL.publicData.liBaoPushBLL.event_Key_Right = Event_Key_Right;
			GodBLL.publicData.liBaoPushBLL.OnEvent_Laod_Fail_LiBao = FuHuoOk_RMB;

			GodBLL.publicData.liBaoPushBLL.StartPush (LiBaoPushBLL.Enum_ViewType.游戏内复活后);
		}
	}

	void Event_Key_Left_front ()
	{
		// Shows the screen recorded by Click_FuHuo_LiBao again and empties the record.
		if (Footprint_CS.isOpenFoot) {
			Footprint_CS.Popup ().obj.SetActive (true);

			//释放
			Footprint_CS.Clear ();
		}
	}
	void Event_Key_Left ()
	{
		FuHuoOk_RMB ();
	}

	void Event_Key_Right ()
	{
		// Removes one revive item before reviving.
		GodBLL.publicData.ChangeItemNum (Enum_ItemID.Revive, -1);

		FuHuoOk_RMB ();
	}

	//领取能量瓶
	void FuHuo_ (List<System.Object> nothing,Enum_PayResult result)
	{
		// Revives only on a successful payment; any other result leaves the screen open.
		if (result == Enum_PayResult.支付成功) {
			FuHuoOk_RMB ();
		}
	}

	/// <summary>
	/// 重新开始
	/// </summary>
	public void ClickGiveUp()
	{
		// Clears the in-place revive flag before the result screen is built.
		dradevan.Tools.ConstValue.isYuanDiFuHuo = false;
		LoadOverView ();
	}

	void DestroyMenu ()
	{
		if (this.gameObject != null) {
			GameObject.Destroy (this.gameObject);
		}
	}

	/// <summary>
	/// 进入游戏结算界面
	/// </summary>
	void LoadOverView ()
	{
		ConstValue.isWinOrFail = false;

		// The result UI gets the stage time and earned money before the game root is destroyed; if
		// the prefab is not created, only this menu is destroyed.
		UnityEngine.Transform _prefab = ConstTools.NewPrefab (Enum_PrefabName.GameAccountUiRoot.ToString (), Enum_PrefabType.UI, Enum_PoolName.UI.ToString ());

		if (_prefab != null) {
			if (GameMainBLL.ins != null) {
				GameAccountUiRoot _scriptAccountRoot = _prefab.GetComponent<GameAccountUiRoot> ();

				_scriptAccountRoot.ComputeData (GameMainBLL.ins.uiRootBLL.fTimeGame_stage,GameMainBLL.ins.iStageEarnMoney);

				GameObject.Destroy (GameRootBLL.ins.transform.gameObject);
			}


			GameRootBLL.SetTimeScale (1);
		}


		DestroyMenu ();
	}
}
