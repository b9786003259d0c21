/*
 * Exposes the animator's boolean Tap parameter as a property; with no Animator assigned, reads
 * return false and writes do nothing.
 */
using UnityEngine;

public class HelpFinger : MonoBehaviour
{
    public Animator Animator;

    public bool Tap
    {
        get
        {
            if (Animator != null) return Animator.GetBool("Tap");
            return false;
        }
        set
        {
            if (Animator != null) Animator.SetBool("Tap",value);
        }
    }

    private void Start()
    {
        
    }
}
