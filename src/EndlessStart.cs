/*
 * Runs a timed draw over seven item heads. BeginRun, started by Click1, resets state and picks a
 * random step interval, a batch size and a target head. Update then moves a highlight one head per
 * interval. Each finished batch lengthens the interval. Once the interval passes fLimitInterval it
 * is clamped, and the final phase keeps cycling until the highlight reaches the target, then shows
 * the final effect and brings the key buttons back. Click2 enters the endless game and Click3
 * closes the screen.
 */
using UnityEngine;
using System;
using dradevan;
using dradevan.Item;
using dradevan.Role;
using dradevan.Tools;
using dradevan.Events;
using classJiFa;
using PathologicalGames;
using Debug = dradevan.Tools.Debug;

public class EndlessStart : MonoBehaviour
{
	public GameObject[] arrHead;
	public PerDaoJu[] per;
    private EndlessStart endless;

	public UILabel label_text;
	public SelectStageRoot ssRoot;

    [HideInInspector]
	public float fTimeShinning = 1f;
	public float fStartInterval_Min;
	public float fStartInterval_Max;
	public float fIntervalAdding;
	public int iMinChange;
	public int iMaxChange;
	public float fLimitInterval;
	/// <summary>
	/// BeginRun overwrites this with a random value before every draw.
	/// </summary>
	public int iAimHead = 6;

	private float fInterval;
	private int iChange;

	private float fTimeAccumulate;
	private int iStepAccumulate;

	public GameObject objEffectSteping;
	public GameObject objEffectFinal;
	private bool bFinal = false;
	private bool bFinish = false;
	private int iHead;
	private int iCurHero;
	
	public int validCount = 7;
	/// <summary>
	/// arrIndex maps a step to the head slot highlighted there, and arrUnIndex is its inverse, so
	/// arrUnIndex[arrIndex[i]] == i.
	/// </summary>
	private int[] arrIndex = new int[7];
	private int[] arrUnIndex = new int[7];
	private int num = 7;

	private Enum_ItemID selectId;
	
	public BoxCollider Key1;
	public BoxCollider Key2;
	public BoxCollider Key3;

	void Start()
	{
	}

	void SetBox(bool b)
	{
		Key1.gameObject.SetActive(b);
		Key2.gameObject.SetActive(b);
		Key3.gameObject.SetActive(b);
	}

	void BeginRun()
	{
        SetBox(false);
		// 初始化
        for (int i = 0; i < per.Length; i++ )
        {
           per[i].Init(endless, i);
        }

		fInterval = UnityEngine.Random.Range(fStartInterval_Min, fStartInterval_Max);
		// Int Random.Range excludes its upper bound, so the +1 lets iMaxChange itself be drawn.
		iChange = UnityEngine.Random.Range(iMinChange, iMaxChange + 1);
		
		fTimeAccumulate = 0;
		iStepAccumulate = 0;
		iHead = 0;
		
		objEffectSteping.transform.localPosition = arrHead[iHead].transform.localPosition;
		objEffectFinal.SetActive(false);

		bFinal = false;
		bFinish = false;
		iAimHead = ConstTools.RandomInRange(0, 6);
        Debug.Log("    iAimHead = " + iAimHead);
        // Row 3 of the item table holds each head's item id as text.
        selectId = (Enum_ItemID)int.Parse(Text.arrItemText_Endless[3, iAimHead]);

		objEffectSteping.SetActive(true);
		objEffectFinal.SetActive(false);

		ReplaceIndex();
	}

	void Update()
	{
		if (bFinish)
			return;

		if (!bFinal)
		{
			fTimeAccumulate += Time.deltaTime;
			if (fTimeAccumulate > fInterval)
			{
				FinishOneStep();
			}
		}
		else
		{
			fTimeAccumulate += Time.deltaTime;
			if (fTimeAccumulate > fInterval)
			{
				FinishOneStep_Final();
			}
		}
	}

	// 完成一个动作
	void FinishOneStep()
	{
		fTimeAccumulate = 0;

		// 循环迭代
		iHead = (iHead + 1) % num;
		objEffectSteping.transform.localPosition = arrHead[arrIndex[iHead]].transform.localPosition;

		iStepAccumulate++;
		label_text.text = Text.arrItemText_Endless[2, iHead];

		if (iStepAccumulate == iChange)
		{
			ChangeInterval();
		}
	}

	// 改变间隔
	void ChangeInterval()
	{
		iStepAccumulate = 0;
		// Example: fInterval 0.1, fIntervalAdding 0.02 and iChange 3 give 0.16, 0.22 and 0.28
		// after each batch; with fLimitInterval 0.3 the next value, 0.34, is clamped to 0.3 and
		// the final phase starts.
		fInterval += fIntervalAdding * iChange;
		if (fInterval > fLimitInterval)
		{
			fInterval = fLimitInterval;
			bFinal = true;
		}
	}

	void FinishOneStep_Final()
	{
		fTimeAccumulate = 0;
		
		// 循环迭代
		iHead = (iHead + 1) % num;
		objEffectSteping.transform.localPosition = arrHead[arrIndex[iHead]].transform.localPosition;

		label_text.text = Text.arrItemText_Endless[2, iHead];
		// Stops on the step whose highlighted slot is arrHead[iAimHead], looked up through the
		// inverse table.
		if (iHead == arrUnIndex[iAimHead])
		{
			objEffectFinal.SetActive(true);
			objEffectSteping.SetActive(false);

			objEffectFinal.transform.localPosition = arrHead[arrIndex[iHead]].transform.localPosition;

			bFinish = true;

			// 停止游戏
			Debug.Log("iHead: "+iHead+"    selectId == "+selectId);
            SetBox(true);
		}
	}

	void RandomIndex()
	{
		for (int i = 0; i < num; i++)
		{
			arrIndex[i] = i;
		}

		for (int i = 0; i < num; i++)
		{
			arrUnIndex[arrIndex[i]] = i;
		}
	}

	void ReplaceIndex()
	{
		RandomIndex();

		Vector3[] arrTemp = new Vector3[num];
		for (int i = 0; i < num; i++)
		{
			arrTemp[i] = arrHead[i].transform.localPosition;
		}
		
		// Positions were copied first so each write uses an original position, not one already
		// moved by this loop.
		for (int i = 0; i < num; i++)
		{
			arrHead[arrIndex[i]].transform.localPosition = arrTemp[i];
		}
	}

    // 点击
    public void Click1()
    {
        Debug.Log("Click1-------抽取道具");
		BeginRun();
    }
    public void Click2()
    {
        Debug.Log("选取的道具  selectId = "+ selectId);
        if(ssRoot != null)
        {
            ConstValue.isEndless = true;
            ssRoot.OnEnterGame();
			GameObject.Destroy(this.gameObject);
        }
    }
    public void Click3()
    {
        GameObject.Destroy(this.gameObject);
    }
}
