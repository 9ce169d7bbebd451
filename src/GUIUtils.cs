using UnityEngine;

public class GUIUtils {

    // Finds the named GUITexture and fits its pixelInset, laid out for 800x480, to the screen.
    public static GUITexture FindAndFit(string name)
    {
        GUITexture gui = GameObject.Find(name).guiTexture;
        float sx = Screen.width / 800f, sy = Screen.height / 480f;
        Rect inset = gui.pixelInset;
        gui.pixelInset = new Rect(inset.x * sx, inset.y * sy, inset.width * sx, inset.height * sy);
        return gui;
    }
}
