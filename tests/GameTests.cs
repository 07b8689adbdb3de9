using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays a fresh game through the example's own scenes and typed commands.
/// </summary>
public class GameTests
{
    readonly Host host = new Host();

    void Run(params string[] lines)
    {
        foreach (string line in lines)
        {
            host.Run(line);
        }
    }

    static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

    static string Story => Find<Text>("StoryText").text;

    [Fact]
    public void PlayFromTheMenuStartsTheStoryAfterSixSeconds()
    {
        Run("press Play");
        Assert.Equal("Game", SceneManager.GetActiveScene().name);
        Run("wait 5.9");
        Assert.Equal("", Story);
        Run("wait 0.2");
        Assert.Equal("It wasn't always this loud.", Story);
    }
}
