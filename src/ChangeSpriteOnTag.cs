/*
 * Keeps this object's SpriteRenderer showing the sprite that matches its current tag. Start
 * applies it once, then Update checks the tag every frame and redraws only when it differs from
 * lastTag, so tag changes made elsewhere appear on the next frame.
 */
using UnityEngine;

public class ChangeSpriteOnTag : MonoBehaviour
{
    public Sprite yesSprite;
    public Sprite noSprite;
	
    private SpriteRenderer spriteRenderer;
    private string lastTag = "";

    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        lastTag = gameObject.tag;
        UpdateSprite();
    }

    void Update()
    {
        if (gameObject.tag != lastTag)
        {
            lastTag = gameObject.tag;
            UpdateSprite();
        }
    }

    void UpdateSprite()
    {
        switch (gameObject.tag)
        {
            case "Yes":
                spriteRenderer.sprite = yesSprite;
                break;
            case "No":
                spriteRenderer.sprite = noSprite;
                break;
			// YesTapiSalah reuses the yes sprite, so it looks identical to Yes.
			case "YesTapiSalah":
                spriteRenderer.sprite = yesSprite;
                break;
            default:
                Debug.LogWarning("Tag tidak dikenali, tidak ada perubahan sprite.");
                break;
        }
    }
}
