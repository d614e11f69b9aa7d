/*
 * Runs the revive bundle offer: closing it shows the screen recorded by Footprint_CS again, and
 * accepting starts a bundle payment. On success CallBack credits the bundle, revives the player in
 * place and destroys both this offer and the recorded screen.
 */
using UnityEngine;
using dradevan.Tools;
using dradevan.Item;
using System.Collections.Generic;
using dradevan.Review;

public class GameFailFront : MonoBehaviour
{
	public UILabel label_zhekou;

	public GameUIRootBLL uiRoot;

	// Use this for initialization
	void Start ()
	{

	}

	public void ClickXX()
	{
		if (Footprint_CS.isOpenFoot) {
			Footprint_CS.Popup ().obj.SetActive (true);

			//释放
			Footprint_CS.Clear ();
		}


		GameObject.DestroyImmediate (this.gameObject);
	}

	public void ClickOK()
	{
		PayALL.Pay_New_Give_LiBao(SomeCode.Enum_PayCodeType.复活大礼包,CallBack,false);

	}

	void FuHuoOk_RAN()
	{
		ConstTools.NewPrefab(Enum_PrefabName.ReviveSelectHeroRoot.ToString(), Enum_PrefabType.UI, Enum_PoolName.UI.ToString());
	}

	//继续--原地 或者 复活界面
	void FuHuo_YuanDi ()
	{
		GameRootBLL.SetTimeScale (1);

		PlayerManager.ins.DoRevive ();


		GameMainBLL.ins.isGameOver = false;


		if (uiRoot) {
			GodBLL.ins.anchorLT.DrawHeart();
		} else {
			dradevan.Tools.Debug.Log ("uiRoot  null");
		}
	}

	void CallBack(List<System.Object> list,Enum_PayResult result)
	{
		if (result == Enum_PayResult.支付成功) {
			DaoJu_Node _scriptLiBao = null;
			// The bundle entry is matched by name; if it is missing, nothing is credited or
			// revived.
			foreach (DaoJu_Node _scriptDaoJu in GodBLL.publicData.list_DaoJu_LiBao) {
				if (_scriptDaoJu.enum_name.Equals(dradevan.Item.Enum_ItemID.LiBao_NengLiangPing.ToString())) {
					_scriptLiBao = _scriptDaoJu;
					break;
				}
			}

			if (_scriptLiBao == null) {
				dradevan.Tools.Debug.Log ("复活礼包 礼包 错误!!");
				return;
			}

			int _iItemNum  = _scriptLiBao.num_libao [0];
			dradevan.Item.Enum_ItemID _idItemId = (dradevan.Item.Enum_ItemID) (_scriptLiBao.enum_libao [0]);

			// Credits the first item of the bundle with its count minus one; for example, a count
			// of 3 adds 2.
			GodBLL.publicData.ChangeItemNum (_idItemId,_iItemNum-1);

			//原地复活
			FuHuo_YuanDi ();

			GameObject.Destroy(this.gameObject);

			if (Footprint_CS.isOpenFoot) {
				// The recorded screen is shown and then destroyed at once, ending the fail screen
				// as well.
				UnityEngine.GameObject _lastObj = Footprint_CS.Popup ().obj;

				_lastObj.SetActive (true);

				//释放
				Footprint_CS.Clear ();

				if (_lastObj != null) {
					GameObject.DestroyImmediate (_lastObj);
				}
			}
		}
	}
}
