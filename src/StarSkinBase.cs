/*
 * Skin object placed under a star. While enabled, it spawns PickupParticlePrefab at its own
 * position when the picked-up star is its parent. Subclasses extend the enable and disable hooks
 * and must call the base to keep the subscription.
 */
using UnityEngine;
using DG.Tweening;

public class StarSkinBase : MonoBehaviour
{
    public GameObject PickupParticlePrefab;

    private void OnEnable()
    {
        onEnable();
    }

    private void OnDisable()
    {
        onDisable();
    }

    protected virtual void onEnable()
    {
        StarCollider.StarPickupListeners += starPickupCallback;
    }

    protected virtual void onDisable()
    {
        StarCollider.StarPickupListeners -= starPickupCallback;
    }

    private void starPickupCallback(GameObject i_Star, GameObject i_Ball)
    {
        if (i_Star.GetInstanceID() == transform.parent.gameObject.GetInstanceID() && PickupParticlePrefab != null)
        {
            Instantiate(PickupParticlePrefab, transform.position, Quaternion.identity);
        }
    }
}
