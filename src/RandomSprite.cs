/*
 * Shows a random sprite from Sprites on Start. While Animation.IsWork is set, it keeps swapping to
 * a different random sprite after each wait of Animation.Delay.Value seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RandomSprite : MonoBehaviour
{
    public List<Sprite> Sprites;
    public AnimationData Animation;
    private int m_SpriteIndexNow;

    private void Start()
    {
        var spriteRenderer = GetComponent<SpriteRenderer>();
        if (spriteRenderer != null && Sprites.Count > 0)
        {
            // The integer Random.Range excludes its maximum, so the index runs from 0 to Count-1.
            m_SpriteIndexNow = Random.Range(0, Sprites.Count);
            spriteRenderer.sprite = Sprites[m_SpriteIndexNow];
        }

        if (Animation.IsWork)
        {
            StartCoroutine(SetNewSpriteCoroutine());
        }
    }

    private IEnumerator SetNewSpriteCoroutine()
    {
        yield return new WaitForSeconds(Animation.Delay.Value);

        var spriteRenderer = GetComponent<SpriteRenderer>();
        // With fewer than two sprites there is nothing to switch to, and the chain ends without
        // restarting.
        if (spriteRenderer != null && Sprites.Count > 1)
        {
            // Candidates are every index except the current one, so the sprite always changes; for
            // example, with three sprites and index 1 showing, it picks 0 or 2.
            var temp = new List<int>();
            for (int i = 0; i < Sprites.Count; i++)
            {
                if (m_SpriteIndexNow != i)
                {
                    temp.Add(i);
                }
            }

            m_SpriteIndexNow = temp[Random.Range(0, temp.Count)];
            spriteRenderer.sprite = Sprites[m_SpriteIndexNow];

            if (Animation.IsWork)
            {
                StartCoroutine(SetNewSpriteCoroutine());
            }
        }
    }

    [System.Serializable]
    public class AnimationData
    {
        public bool IsWork = false;
        public MKRangeValue Delay;
    }
}
