/*
 * Repeatedly spawns a mark prefab beside this star skin while it is enabled. A coroutine waits
 * DelayToSpawn.Value seconds, instantiates the prefab at this position plus DeltaPos, attaches it
 * to this transform through FallowObject when present, then starts itself again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Cookie : StarSkinBase
{
    [System.Serializable]
    public class ThingMarkData
    {
        public GameObject ThingMarkPrefab;
        public MKRangeValue DelayToSpawn;
        public Vector3 DeltaPos;
    }

    public ThingMarkData ThingMark;

    protected override void onEnable()
    {
        base.onEnable();

        StartCoroutine(spawnThingMarkCoroutine());
    }

    private IEnumerator spawnThingMarkCoroutine()
    {
        yield return new WaitForSeconds(ThingMark.DelayToSpawn.Value);

        var thingMark = Instantiate(ThingMark.ThingMarkPrefab, transform.position + ThingMark.DeltaPos, Quaternion.identity);
        var fallowObject = thingMark.GetComponent<FallowObject>();
        if (fallowObject != null)
        {
            // Set right after Instantiate and before the mark's Start runs, so FallowObject
            // captures DeltaPos as its offset.
            fallowObject.Target = transform;
        }

        StartCoroutine(spawnThingMarkCoroutine());
    }
}
