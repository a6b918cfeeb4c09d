using UnityEngine;
using System;
using UnityEngine.UI;

/// <summary>
/// Implements ICanvasRaycastFilter, so the UI event system asks this component whether a hit on the
/// rect counts. Hits on nearly transparent pixels are ignored.
/// </summary>
public class AlphaButtonClickMask : MonoBehaviour, ICanvasRaycastFilter{

    /// <summary>
    /// The image used as a mask of the button you attach the script.
    /// </summary>
    protected Image _image;

	// Use this for initialization
	public void Start () {

        // Cache the attached image.
        _image = GetComponent<Image>();

        // Grab the texture attached to the sprite of our image
        Texture2D tex = _image.sprite.texture;

        // Stays false only when the sprite has a texture and GetPixels32 succeeds. A failure is
        // logged, and the component is disabled so raycasts skip it.
        bool error = false;

        // Check if the texture is readable
        if (tex != null)
        {
            // This call only probes readability; its result is discarded.
            try
            {
                // Get pixels throws an exception if the texture is not readable.
                tex.GetPixels32();
            }
            catch (UnityException e)
            {
                Debug.LogError(e.Message);
                error = true;
            }
        }
        else
        {
            error = true;
        }


        // Check the error flag.
        if (error)
        {
           
            Debug.LogError("This script need an Image with a readbale Texture2D to work.");
            enabled = false;
        }
	}


    /// <summary>
    /// Called every time the system ask us if we should respond to a mouse hit.
    /// </summary>
    /// <see cref="https://docs.unity3d.com/ScriptReference/ICanvasRaycastFilter.IsRaycastLocationValid.html"/>
    /// <param name="sp">Screen point of the raycast.</param>
    /// <param name="eventCamera">The camera the raycast come from.</param>
    /// <returns>True if the <see cref="_image"/> pixel we hit as a valid alpha value.</returns>
    public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera) {

        // Convert the sreen point to a point in the rect of the image.
        Vector2 point;
        // The output point is in the rect's local space, measured from its pivot, so it can be
        // negative.
        RectTransformUtility.ScreenPointToLocalPointInRectangle(
                _image.rectTransform,
                sp,
                eventCamera,
                out point);


        // The image pivot is probably not at the bottom left of the rect,
        // thus we are going to add the pivot as an offset to our target.
        // We also need to make the point relative to the rect (between 0 and 1)
        //  so it will work with every sprite.
        Vector2 relativePointInRect = new Vector2(
            _image.rectTransform.pivot.x + point.x / _image.rectTransform.rect.width,
            _image.rectTransform.pivot.y + point.y / _image.rectTransform.rect.height
        );


        // The following require a readble texture2D
        // To make a texture readable -> advanced configuration in import settings


        // Compute our target pixel coordinate, with the rect in mind.
        Vector2 pixel = new Vector2(
            _image.sprite.rect.x + relativePointInRect.x * _image.sprite.rect.width,
            _image.sprite.rect.y + relativePointInRect.y * _image.sprite.rect.height
        );

        // Normalize the target by dividing with the original Texture size.
        pixel.x /= _image.sprite.texture.width;
        // GetPixelBilinear expects 0..1 coordinates. For example, pixel x 256 in a 512-wide atlas
        // becomes 0.5. Alpha above 0.1 counts as a hit.
        pixel.y /= _image.sprite.texture.height;


        // Fetch the pixel with alpha and use it as a mask value
        Color pixelcol = _image.sprite.texture.GetPixelBilinear(pixel.x, pixel.y);

        // Return true if our mask is not totaly transparent
        return pixelcol.a > 0.1f;
    }
}
