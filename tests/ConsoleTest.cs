using System;
using System.IO;
using Xunit;

// The helper's statics and the console live for the whole run: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Captures what the game and the stand-ins print while one test runs.
/// </summary>
public abstract class ConsoleTest : IDisposable
{
    private readonly TextWriter console = Console.Out;
    private readonly StringWriter printed = new StringWriter();

    protected ConsoleTest()
    {
        Console.SetOut(printed);
    }

    protected string Output
    {
        get { return printed.ToString(); }
    }

    public void Dispose()
    {
        Console.SetOut(console);
    }
}
