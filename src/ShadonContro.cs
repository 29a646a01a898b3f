/*
 * Draws a ground shadow for an object whose position is passed in. The shadow follows the object's
 * x on a fixed y line, fades as the object rises and is sized by stone type.
 */
using UnityEngine;

public class ShadonContro : MonoBehaviour {

    private const float HUGE_SCALE = 1f;
    private const float LARGE_SCALE = 0.7f;
    private const float CENTER_SCALE = 0.5f;
    private const float SMALL_SCALE = 0.3f;

    public float posY=-4.7f;
    private SpriteRenderer spriteRenderer;

    private void Awake()
    {
        spriteRenderer=GetComponent<SpriteRenderer>();
    }

    public void UpdateAlpha(float height) {
        Color basicColor = spriteRenderer.color;
        // Alpha falls linearly with height above posY. A height of 3 gives 0.5, and 6 or more
        // gives 0 or less. A position below posY gives a value above 1.
        basicColor.a = 1f - height / 6.0f;
        spriteRenderer.color = basicColor;
    }
    
    public void UpdateShadowPos(Vector2 pos) {
        transform.position = new Vector2(pos.x, posY);
        UpdateAlpha(pos.y - posY);
    }

    /// <summary>
    /// Stone types not listed here leave the current scale unchanged.
    /// </summary>
    public void SetScale(EStoneType eStoneType) {
        switch (eStoneType) {
            case EStoneType.E_Huge:
                transform.localScale = new Vector2(HUGE_SCALE, HUGE_SCALE);
                break;
            case EStoneType.E_Large:
                transform.localScale = new Vector2(LARGE_SCALE, LARGE_SCALE);
                break;
            case EStoneType.E_Center:
                transform.localScale = new Vector2(CENTER_SCALE, CENTER_SCALE);
                break;
            case EStoneType.E_Small:
                transform.localScale = new Vector2(SMALL_SCALE, SMALL_SCALE);
                break;
        }
    }

}
