using UnityEngine;
using Xunit;

public class SkinTests : GameTest
{
    [Fact]
    public void CookieMarksFollowTheStarAndVanishWithIt()
    {
        Load();
        Transform star = Find("Star2").transform;
        float angle = star.rotation.eulerAngles.z;

        Play("wait 1.1");
        Assert.NotEqual(angle, star.rotation.eulerAngles.z);
        Transform mark = System.Array.Find(Object.FindObjectsOfType<FallowObject>(), x => x.Target.parent == star).transform;
        // The star's tween takes it from x 2 to 3, where the marks were dropped, to x 1.8.
        Play("wait 0.5");
        Assert.Equal(star.position.x, mark.position.x, 3);
        Assert.Equal(star.position.y - 0.3f, mark.position.y, 3);
        Play("tap 540 1500", "touch Star2", "wait 0.1");

        Assert.True(mark == null);
    }
}
