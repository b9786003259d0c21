using UnityEngine;
using Xunit;

public class SkinTests : GameTest
{
    [Fact]
    public void CookieMarksFollowTheStarAndVanishWithIt()
    {
        Load();
        Transform star = Find("Star1").transform;
        float angle = star.rotation.eulerAngles.z;

        Play("wait 1.1");
        Assert.NotEqual(angle, star.rotation.eulerAngles.z);
        Transform mark = System.Array.Find(Object.FindObjectsOfType<FallowObject>(), x => x.Target.parent == star).transform;
        star.position += new Vector3(1, 0, 0);
        Play("wait 0.1");
        Assert.Equal(star.position.x, mark.position.x, 3);
        Assert.Equal(star.position.y - 0.3f, mark.position.y, 3);
        Play("tap 540 1500", "touch Star1", "wait 0.1");

        Assert.True(mark == null);
    }
}
