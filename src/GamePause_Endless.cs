/*
 * Pauses an endless run behind a dialog. Awake moves a running game to the UI pause state, and
 * OnDestroy always sets it back to running, so every exit path resumes through destruction. Start
 * saves and flags a new high score and shows the current distance. The buttons resume, return to
 * the menu, restart through the loading screen, or call GameMainBLL.JumpDaoJiShi.
 */
using UnityEngine;
using dradevan;
using dradevan.Item;
using dradevan.Tools;
using PathologicalGames;
using Debug = dradevan.Tools.Debug;

public class GamePause_Endless : MonoBehaviour 
{
	public GameObject objGameMainBLL;
	public UILabel label_2;
	public UILabel label_5;
	public NumToSprite_CS numToSprite_CS;

	public GameObject objKeyEffect;

	void Awake () 
	{
		if(GodBLL.gameState == Enum_GameState.Game_Running)
		{
			GodBLL.gameState = Enum_GameState.Game_UI_Pause;
		}
	}
	void OnDestroy () 
	{
		GodBLL.gameState = Enum_GameState.Game_Running;
	}

	void Start()
	{
		// A distance equal to the stored best also counts as a new high score.
		if (GodBLL.HighMeter > PlayerManager.ins.attrSumStraightDis) 
		{
			label_5.gameObject.SetActive (false);
		} 
		else
		{
			GodBLL.ins.SaveHighScore (PlayerManager.ins.attrSumStraightDis);
			label_5.gameObject.SetActive (true);
		}

        label_2.gameObject.SetActive(false);
        numToSprite_CS.SetNum(PlayerManager.ins.attrSumStraightDis, NumToSprite_CS.Enum_NumNameType._s);
	}

	/// <summary>
	/// 点击礼包
	/// </summary>
	public void Click_LiBao_ChongGuan()
	{
		GodBLL.publicData.Click_LiBao_Push(Read_Data.Enum_ID_LiBao.超值大礼包);
	}

	/// <summary>
	/// 道具商店，选择道具
	/// </summary>
	public void Click_DaoJu()
	{
		Debug.Log("Click_DaoJu "+objGameMainBLL);
	}
	
	/// <summary>
	/// 继续游戏
	/// </summary>
	public void ClickX()
	{
		// Set to pause before Resume; destroying this object then sets the state to running in
		// OnDestroy.
		GodBLL.gameState = Enum_GameState.Game_UI_Pause;
		GameMainBLL.ins.Resume();
		GameObject.Destroy(this.gameObject);
	}
	
	/// <summary>
	/// 返回
	/// </summary>
	public void ClickBack()
	{
		Debug.Log("主页  objGameMainBLL: " + objGameMainBLL);
		// Reports the quit as a stage failure, a stage start of -1 and a quit event before
		// leaving.
		CountTools.UM_StageFail(999);
		CountTools.UM_StageStart(-1);
		CountTools.UM_Event_QuitStage(CountTools.Enum_UM_EventID.Event_QuitStage);

        GodBLL.ins.LoadMainMenu();

		if (objGameMainBLL != null)
		{
			GameObject.Destroy(objGameMainBLL);
		}
		
		if (this.gameObject != null)
		{
			GameObject.DestroyImmediate(this.gameObject);
		}
	}

    public void ClickRestart()
    {
        // Clearing ID_Endless restarts with no item chosen.
        SelectStageRoot.ID_Endless = Enum_ItemID_Endless.None;
        ConstValue.isEndless = true;

        string strlodingPath = dradevan.Tools.ConstTools.GetPrefabPath("BigLoadingRoot", Enum_PrefabType.UI);
        GameObject prefabLoading = Resources.Load(strlodingPath) as GameObject;
        // If the loading prefab is missing, nothing is destroyed and the pause dialog stays.
        if (prefabLoading)
        {
            ConstValue.isScreenTouch = false;

            GameObject.DestroyImmediate(objGameMainBLL);

            PoolManager.Pools[Enum_PoolName.God.ToString()].Spawn(prefabLoading.transform);
            GameObject.DestroyImmediate(this.gameObject);
        }
    }

	public void DelObj()
	{
        GodBLL.isGameStartView = false;
		GameMainBLL.ins.JumpDaoJiShi();
		GameObject.Destroy(this.gameObject);
	}
}
