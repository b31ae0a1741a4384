using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;
using static Scene;

public class MoversTests
{
    readonly ITestOutputHelper o;
    public MoversTests(ITestOutputHelper o) { this.o = o; }

    [Fact]
    public void Dbg()
    {
        Load("movers");
        Run("down LeftControl");
        for (int f = 0; f < 30; f++)
        {
            Run(f == 2 ? "up LeftControl" : "frames 1");
            var bs = Object.FindObjectsOfType<Recycle>();
            o.WriteLine(f + ": " + string.Join(" ", bs.Select(b => b.gameObject.activeSelf + Host.V(b.transform.position) + Host.V(b.GetComponent<Rigidbody>().velocity))));
        }
    }
}
