/*
 * Drives the role choice screen. Start applies the SelectHero render setting, preselects the
 * Yusheng role, shows its 3D model and spawns a background effect. ClickBox1 and ClickBox2 tween
 * both boxes to one of two layouts, set GodBLL.roleType_NSNS and refresh the model, and swipes map
 * onto them as in FirstSelectButton. ClickNext saves the choice, adds item 50014, calls
 * SelectStageRoot.OnEnterTeach and removes the screen.
 */
using UnityEngine;
using dradevan.Tools;
using PathologicalGames;
using dradevan;
using dradevan.Role;
using dradevan.Item;
using classJiFa;

public class FirstSelectRole : MonoBehaviour {

    public GameObject objRB;
    public Role3D the3D_Root;
    public GameObject obj_box_left;
    public GameObject obj_box_right;
    public GameObject objCover3D;

    bool isLeft;
    bool isRight;

    /// <summary>
    /// Index 0 is the x layout used after ClickBox1 and index 1 the layout after ClickBox2; for
    /// example, ClickBox1 puts the left box at (241, 214) and the right one at (-15, 214).
    /// </summary>
    int[] pos_left = new int[2] {241,51};
    int[] pos_right = new int[2] {-15,-202};
    int pos_y = 214;

	public Transform transBackEffectParent;

    void Start()
    {
        GodBLL.SetRenderSetting(Enum_RenderSetting.SelectHero);

        ClickBox2();
        // ClickBox2 just hid the cover, so this turns it back on until the player picks a box.
        objCover3D.SetActive(true);

        the3D_Root.ShowCharacter();

		ConstTools.NewPrefab_Effect("Eff_UI_MainStage", transBackEffectParent);
    }

    void MoveBox_Left()
    {
        iTween_Move.Method_Move(new Vector3(pos_left[0], pos_y, 0), obj_box_left);
        iTween_Move.Method_Move(new Vector3(pos_right[0], pos_y, 0), obj_box_right);
    }

    void MoveBox_Right()
    {
        iTween_Move.Method_Move(new Vector3(pos_left[1], pos_y, 0), obj_box_left);
        iTween_Move.Method_Move(new Vector3(pos_right[1], pos_y, 0), obj_box_right);
    }

    public void ClickBox1()
    {
        MoveBox_Left();
        objCover3D.SetActive(false);
        GodBLL.roleType_NSNS = RoleData.NSNS_RoleType.Wanglele;
        the3D_Root.ShowCharacter();
    }

    public void ClickBox2()
    {
        MoveBox_Right();
        objCover3D.SetActive(false);
        GodBLL.roleType_NSNS = RoleData.NSNS_RoleType.Yusheng;
        the3D_Root.ShowCharacter();
    }
   
    public void ClickNext()
    {
        PlayerPrefs.SetInt(Enum_PlayerPrefsKey.KeySelectRoleFirst.ToString(), (int)GodBLL.roleType_NSNS); 
        PlayerPrefs.Save();

		GodBLL.publicData.ChangeItemNum(50014, 1);

        GodBLL.formType_NSNS = RoleData.NSNS_FormType.Lgn;
		SelectStageRoot.OnEnterTeach();

		// Destroys the parent, taking this component and the whole screen with it.
		GameObject.DestroyImmediate(this.transform.parent.gameObject);
    }

    /// <summary>
    /// 开始拖动 事件
    /// </summary>
    public void OnDrag(Vector2 v2)
    {
        if (v2.x < 0)
        {
            isLeft = true;
        }
        else if (v2.x > 0)
        {
            isRight = true;
        }
    }

    public void OnPress(bool isPressed)
    {
        if (isLeft)
        {
            if (isPressed == false)
            {
                ClickBox2();
                isLeft = false;
                isRight = false;
            }
        }
        else if (isRight)
        {
            if (isPressed == false)
            {
                ClickBox1();
                isLeft = false;
                isRight = false;
            }
        }
    }
}
