/*
 * Checks that LockLevels.Start raises a saved levelMax of 0 to 1 and leaves only the levels above
 * levelMax locked.
 */
using UnityEngine;
using Xunit;

public class LockLevelsTests : EngineTest
{
    [Theory]
    [InlineData(0, 1)]
    [InlineData(3, 3)]
    public void StartUnlocksTheLevelsUpToLevelMax(int saved, int levelMax)
    {
        PlayerPrefs.SetInt("levelMax", saved);
        var levels = Enumerable.Range(1, 20).Select(i => new GameObject("level" + i).AddComponent<Level>()).ToArray();
        var lockLevels = new GameObject("Levels");
        lockLevels.AddComponent<LockLevels>();
        lockLevels.SendMessage("Start");
        Assert.Equal(levelMax, PlayerPrefs.GetInt("levelMax"));
        // For levelMax 3, level1 to level3 are unlocked and level4 to level20 stay locked.
        Assert.Equal(Enumerable.Range(1, 20).Select(i => i > levelMax), levels.Select(level => level.locked));
    }
}
