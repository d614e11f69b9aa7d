/*
 * Shows a count popup. InitLianJi sorts the count into a bucket by digit count, sets the digit
 * sprites and marker for that bucket, and places the popup from the pos table. The stored Animator
 * is enabled on init and disabled again by HideAnim and HideMyself, which therefore need
 * InitLianJi to have run first. DelMyself destroys the popup.
 */
using UnityEngine;
using dradevan.Tools;
using PathologicalGames;
using dradevan;
using Debug = dradevan.Tools.Debug;

public class LianJi_Effect : MonoBehaviour {

	private int lianji_num = 1;
	private int index;

	public GameObject objNum;
	public UISprite[] spriteNum_3;
	public GameObject[] objX;

    TweenPosition tp;
    TweenAlpha ta;
    Animator anim;
    bool isStop;

    //世纪人在“双倍”中出现的位置
    private int[,] pos = new int[4, 2] { { -140, 100 }, { -165, 100 }, { -210, 120 }, { -240, 120 } };

    void Start()
    {

    }

    public void InitLianJi(int num,Animator anim)
    {
        this.anim = anim;
        // The Animator is stored and enabled even when num is not positive and nothing else is set
        // up.
        anim.enabled = true;

        // Example: 42 falls in bucket 1, so the popup moves to (-165, 100) and shows two red
        // digits.
        if (num > 0)
        {
            lianji_num = num;
            if (lianji_num >= 1 && lianji_num < 10)
            {
                index = 0;
            }
            else if (lianji_num >= 10 && lianji_num < 100)
            {
                index = 1;
            }
            else if (lianji_num >= 100 && lianji_num < 1000)
            {
                index = 2;
            }
            else
            {
                index = 3;
            }

            SetShowNum(index);
            SetPostion(index);
        }
        else
        {
            Debug.Log("InitLianJi初始化连击预制物体错误");
        }
    }

    private void SetPostion(int index)
    {
        this.transform.localPosition = new Vector3(pos[index, 0], pos[index, 1], 0f);
    }

    private void SetShowNum(int index)
    {
        this.gameObject.SetActive(true);
        objNum.SetActive(true);

        string strNumNormal = "shuzi_";
        string strNumRed = "hongzi_";

        switch (index)
        {
            case 0:// 1-9
                // Counts 1-3 use normal digits and marker 0, counts 4-7 normal digits and marker
                // 1, and counts 8-9 red digits and marker 2; for example, 9 shows hongzi_9.
                if (lianji_num <= 3)
                {
                    spriteNum_3[0].spriteName = strNumNormal + lianji_num;

                    objX[0].SetActive(true);
                    objX[1].SetActive(false);
                    objX[2].SetActive(false);
                }
                else if (lianji_num >= 4 && lianji_num <= 7)
                {
                    spriteNum_3[0].spriteName = strNumNormal + lianji_num;

                    objX[0].SetActive(false);
                    objX[1].SetActive(true);
                    objX[2].SetActive(false);
                }
                else
                {
                    spriteNum_3[0].spriteName = strNumRed + lianji_num;

                    objX[0].SetActive(false);
                    objX[1].SetActive(false);
                    objX[2].SetActive(true);
                }

                // MakePixelPerfect resizes the sprite to match its new image.
                spriteNum_3[0].MakePixelPerfect();

                spriteNum_3[0].gameObject.SetActive(true);
                // Unused digit sprites are hidden so leftovers from an earlier, longer count do
                // not show.
                spriteNum_3[1].gameObject.SetActive(false);
                spriteNum_3[2].gameObject.SetActive(false);
                break;
            case 1:// 10-99
                objX[0].SetActive(false);
                objX[1].SetActive(false);
                objX[2].SetActive(true);

                // Splits the count into tens and units; for example, 42 becomes 4 and 2.
                int op_1 = lianji_num / 10;
                int op_2 = lianji_num % 10;

                spriteNum_3[0].spriteName = strNumRed + op_1;
                spriteNum_3[0].MakePixelPerfect();

                spriteNum_3[1].spriteName = strNumRed + op_2;
                spriteNum_3[1].MakePixelPerfect();

                spriteNum_3[0].gameObject.SetActive(true);
                spriteNum_3[1].gameObject.SetActive(true);
                spriteNum_3[2].gameObject.SetActive(false);
                break;
            case 2:// 100-999
                break;
            case 3:// 1000-
                break;
        }
    }

    public void HideAnim()
    {
        anim.enabled = false;
    }

    public void HideMyself()
    {
        anim.enabled = false;
        this.gameObject.SetActive(false);
    }

    public void DelMyself()
    {
		GameObject.DestroyImmediate(this.gameObject);
    }
}
