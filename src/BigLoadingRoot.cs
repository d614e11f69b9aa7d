/*
 * On its first frame it starts a new run through SelectStageRoot.LoadGame, sets
 * ConstValue.isScreenTouch and then destroys its own object.
 */
using UnityEngine;
using dradevan.Tools;

/// <summary>
/// 重新开始的加载界面：开始新的一局
/// </summary>
public class BigLoadingRoot : MonoBehaviour
{
    void Start()
    {
        SelectStageRoot.LoadGame();
        ConstValue.isScreenTouch = true;
        GameObject.Destroy(gameObject);
    }
}
