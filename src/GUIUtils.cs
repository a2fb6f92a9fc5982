using UnityEngine;

public static class GUIUtils
{
    // The screen size that the button art was drawn for.
    const float artWidth = 800, artHeight = 480;

    // Finds the active object of that name and fits its GUITexture's pixelInset to the screen.
    public static GUITexture FindAndFit(string name)
    {
        GUITexture texture = GameObject.Find(name).GetComponent<GUITexture>();
        Rect inset = texture.pixelInset;
        float scaleX = Screen.width / artWidth, scaleY = Screen.height / artHeight;
        texture.pixelInset = new Rect(inset.x * scaleX, inset.y * scaleY, inset.width * scaleX, inset.height * scaleY);
        return texture;
    }
}
