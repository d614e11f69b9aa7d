using UnityEngine;

/// <summary>
/// 图片字换成文字
/// </summary>
public class SpriteToLabel : MonoBehaviour
{
}
