/*
 * Keeps this object at the offset from Target that exists when Start runs, and destroys it once
 * Target is missing or inactive in the hierarchy.
 */
using UnityEngine;

public class FallowObject : MonoBehaviour
{
    public Transform Target;
    private Vector3 m_DeltaPos;

    private void Start()
    {
        if (Target != null)
        {
            m_DeltaPos = transform.position - Target.position;
        }
    }

    private void Update()
    {
        if (Target != null && Target.gameObject.activeInHierarchy)
        {
            transform.position = Target.position + m_DeltaPos;
        }
        else
        {
            Destroy(gameObject);
        }
    }
}
