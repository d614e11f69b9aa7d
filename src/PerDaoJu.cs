/*
 * Holds one item slot: Init records the owning EndlessStart and the slot index, and fills the
 * icon, text and item id from that index's column in rows 0, 2 and 3 of Text.arrItemText_Endless.
 */
using UnityEngine;
using dradevan;
using dradevan.Tools;
using dradevan.Item;
using PathologicalGames;

public class PerDaoJu : MonoBehaviour {

    [HideInInspector]
    public int id;
    [HideInInspector]
	public int index;
	public UISprite spriteIcon;
    [HideInInspector]
	public EndlessStart endless2;
	public PerDaoJu per;
    [HideInInspector]
    public string strText;

	void Start () {
	
	}

	public void Init(EndlessStart endless, int index)
	{
		this.endless2 = endless;

		this.index = index;
		spriteIcon.spriteName = Text.arrItemText_Endless[0, index];
		spriteIcon.MakePixelPerfect();

        strText = Text.arrItemText_Endless[2, index];
		this.id = int.Parse(Text.arrItemText_Endless[3, index]);
	}
}
