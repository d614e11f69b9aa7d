/*
 * Turns a horizontal swipe on this control into a role choice on FirstSelectRole: OnDrag records
 * the direction, and on release a leftward swipe calls ClickBox2 and a rightward one calls
 * ClickBox1.
 */
using UnityEngine;

public class FirstSelectButton : MonoBehaviour {
    
    public FirstSelectRole objFirstSelectRole;
    
    bool isLeft;
    bool isRight;

    void Start ()
    {
    
    }
    
    /// <summary>
    /// 开始拖动 事件
    /// </summary>
    public void OnDrag(Vector2 v2)
    {
        if(v2.x < 0)
        {
            isLeft = true;
        }
        else if(v2.x > 0)
        {
            isRight = true;
        }
    }

	public void OnPress (bool isPressed)
    {
        // Left wins if both directions were seen; the flags are cleared only on a release that
        // follows a drag.
        if(isLeft)
        {
            if(isPressed == false)
            {
                objFirstSelectRole.ClickBox2();
                isLeft = false;
                isRight = false;
            }
        }
        else if(isRight)
        {
            if(isPressed == false)
            {
                objFirstSelectRole.ClickBox1();
                isLeft = false;
                isRight = false;
            }
        }
    }
}
