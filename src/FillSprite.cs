/*
 * Scales the sprite uniformly so it covers the main orthographic camera's view. This runs on
 * Start, again one frame later, and every frame while ResizeOnUpdate is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Sirenix.OdinInspector;

public class FillSprite : MonoBehaviour
{
    public bool ResizeOnUpdate;
    private SpriteRenderer m_SpriteRenderer;

    private float m_CurrentOrthoSize {  get { return Camera.main.orthographicSize; } }

    private void Start()
    {
        m_SpriteRenderer = GetComponent<SpriteRenderer>();
        Fill();
        StartCoroutine(fillCoroutine());
    }

    private void Update()
    {
        if (ResizeOnUpdate)
        {
            Fill();
        }
    }

    [Button]
    public void Fill()
    {
        if (m_SpriteRenderer != null && m_SpriteRenderer.sprite != null)
        {
            Vector2 spriteSize = m_SpriteRenderer.sprite.GetSpriteSizeUint();
            float cameraCurrentHeight = m_CurrentOrthoSize * 2f;
            // Width follows the pixel aspect ratio: for example, 1920x1080 pixels with
            // orthographic size 5 gives a height of 10 and a width of about 17.78.
            float cameraCurrentWidth = (float)Camera.main.pixelWidth / Camera.main.pixelHeight * cameraCurrentHeight;
            
            // The larger of the two view-to-sprite ratios is used for both axes, so the sprite
            // covers the view and the other axis overflows. For example, a 20x10 view over a 10x10
            // sprite gives ratios 2 and 1, so the scale is 2.
            float differenceWidth = cameraCurrentWidth / spriteSize.x;
            float differenceHeight = cameraCurrentHeight / spriteSize.y;

            transform.localScale = new Vector3(
                differenceWidth > differenceHeight ? differenceWidth : differenceHeight,
                differenceWidth > differenceHeight ? differenceWidth : differenceHeight,
                1
            );
        }
    }

    protected IEnumerator fillCoroutine()
    {
        yield return null;
        Fill();
    }
}
