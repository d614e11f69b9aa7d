/*
 * Plays no audio: each request is logged as [Sound] followed by the member name.
 */
using dradevan.Tools;

/// <summary>
/// 音效（此处只记入日志）
/// </summary>
public class SoundManager
{
    public static void PlayerSoundEffect(Enum_SoundEffect sound)
    {
        Debug.Log("[Sound] " + sound);
    }
}
