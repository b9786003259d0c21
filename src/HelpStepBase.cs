/*
 * Forwards Start and Update to virtual start and update hooks for help steps that drive a
 * HelpFinger from Track.
 */
using UnityEngine;

public class HelpStepBase : MonoBehaviour
{
    public Transform Track;
    public HelpFinger HelpFinger;
    public bool TrackTap;

    private void Start()
    {
        start();
    }

    protected virtual void start()
    {

    }

    private void Update()
    {
        update();
    }

    protected virtual void update()
    {

    }
}
