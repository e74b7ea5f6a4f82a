    /// <summary>
    /// Marks a spawn as bat or moth; EnemyMovement branches on it.
    /// </summary>
    public enum TypeSpawn
    {
        bat,
        moth
    }
