using System.Linq;
using UnityEngine;
using Xunit;

public class PlayScreenTests : GameTest
{
	[Theory]
	[InlineData(1, 1, 2322f, 76f, 704f, 130f)]
	[InlineData(6, 6, 1278f, 73f, 570f, 260f)]
	public void LevelSetupShowsOnlyTheChosenLevelAndHelicopter(int level, int helicopter, float x, float y, float z, float time)
	{
		Play(level);
		Assert.Equal(new[] { "Level" + level }, Enumerable.Range(1, 12).Select(i => "Level" + i).Where(n => Find(n).activeInHierarchy));
		Assert.Equal(new[] { "Helicopter" + helicopter }, Enumerable.Range(1, 6).Select(i => "Helicopter" + i).Where(n => Find(n).activeInHierarchy));
		Assert.Equal(new Vector3(x, y, z), Find("heliPos").transform.position);
		float count = Find("tk2dCamera").GetComponent<tk2dcam>().count;
		Assert.InRange(count, time - 0.1f, time);
		Assert.True(Find("controlles").activeSelf);
		Assert.Contains("AdMob banner hidden", Printed());
	}
}
