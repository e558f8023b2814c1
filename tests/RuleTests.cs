using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RuleTests
{
	[Fact]
	public void DropMarkerGrowsThenHidesOnNegativeIndex()
	{
		Engine.Reset();
		ObjectInputer zone = new GameObject("zone").AddComponent<ObjectInputer>();
		zone.transform.position = new Vector3(1, 2, 3);
		RingBehavior ring = new GameObject("ring").AddComponent<RingBehavior>();
		ring.HideDropMarker();
		foreach (float expected in new[] { 0.2f, 0.6f, 1f })
		{
			ring.ScaleDropMarker(0, new[] { zone });
			Assert.Equal(expected, ring.transform.localScale.x, 4);
		}
		Assert.Equal(zone.transform.position, ring.transform.position);
		ring.ScaleDropMarker(-1, new[] { zone });
		Assert.Equal(0, ring.transform.localScale.x);
	}
}
