using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Engine state is static: each test starts with an empty scene and reads what the run writes.</summary>
public abstract class EngineTest
{
    readonly StringWriter output = new();

    protected EngineTest()
    {
        GameObject.all.Clear();
        Console.SetOut(output);
    }

    /// <summary>What was written since the last call.</summary>
    protected string Take()
    {
        var written = output.ToString();
        output.GetStringBuilder().Clear();
        return written;
    }
}
