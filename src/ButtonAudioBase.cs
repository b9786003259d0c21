using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Swaps between normal and mute sprites and resizes the image to fit the chosen sprite.
/// </summary>
public class ButtonAudioBase : MonoBehaviour
{
    public Image Image;
    public Sprite NormalImage;
    public Sprite MuteImage;

    // Start is called before the first frame update
    void Start()
    {
       updateState(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnEnable()
    {
        // Refreshes on every enable, since the mute state may have changed while the button was
        // hidden.
        updateState(false);
    }

    protected virtual void updateState(bool i_IsMute)
    {
        if(i_IsMute)
        {
            Image.sprite = MuteImage;
        }
        else
        {
            Image.sprite = NormalImage;
        }

        // SetNativeSize is needed because the two sprites may differ in size.
        Image.SetNativeSize();
    }
}
