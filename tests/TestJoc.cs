using UnityEngine;
using Xunit;

// The engine stand-in keeps its state in statics: the tests run one at a time, each from a clean host.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class TestJoc
{
	protected TestJoc()
	{
		HostLoop.Reset();
	}
}
