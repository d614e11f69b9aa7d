/*
 * Holds one static last-in-first-out stack of screen objects shared by all callers; PressIn
 * pushes, Popup takes the most recent, and Clear empties it and resets isOpenFoot.
 */
using UnityEngine;
using System.Collections.Generic;
using dradevan.Review;

/// <summary>
/// 界面足迹：打开新界面时隐藏的界面压入栈，关闭时弹出
/// </summary>
public class Footprint_CS
{
    public static bool isOpenFoot = false;

    private static Stack<FootprintNode> stackNode = new Stack<FootprintNode>();

    public static void PressIn(GameObject obj)
    {
        FootprintNode node = new FootprintNode();
        node.obj = obj;
        stackNode.Push(node);
    }

    public static FootprintNode Popup()
    {
        // Stack.Pop throws InvalidOperationException when empty, so each Popup needs an earlier
        // PressIn.
        return stackNode.Pop();
    }

    public static void Clear()
    {
        stackNode.Clear();
        isOpenFoot = false;
    }
}
