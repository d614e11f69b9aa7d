// Stand-in for PathologicalGames.PoolManager (PoolManager plugin), for running the game's scripts outside Unity.
namespace PathologicalGames
{
    /// <summary>Holds every SpawnPool of the scene by name.</summary>
    public static class PoolManager
    {
        public static SpawnPoolsDict Pools { get; } = new SpawnPoolsDict();
    }
}
