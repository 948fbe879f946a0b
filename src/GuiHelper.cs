using UnityEngine;

public static class GuiHelper
{
    private static Texture2D _coloredLineTexture;
    private static Color _coloredLineColor;
	
	/// <summary>
	/// Draws the line using a color.
	/// </summary>
    public static void DrawLine(Vector2 lineStart, Vector2 lineEnd, Color color)
    {   
        DrawLine(lineStart, lineEnd, color, 1);
    }

	/// <summary>
	/// Draws the line using a color. Colored in pixeltexture and then stretched to the thickness. Not smooth with rotation.
	/// </summary>
    public static void DrawLine(Vector2 lineStart, Vector2 lineEnd, Color color, int thickness)
    {
        // The 1x1 texture is cached and rebuilt only when the color changes; alternating colors
        // rebuilds it each call.
        if (_coloredLineTexture == null || _coloredLineColor != color)
        {
            _coloredLineColor = color;
            _coloredLineTexture = new Texture2D(1, 1);
            _coloredLineTexture.SetPixel(0, 0, _coloredLineColor);
            _coloredLineTexture.wrapMode = TextureWrapMode.Repeat;
            _coloredLineTexture.Apply();
        }

        DrawLineStretched(lineStart, lineEnd, _coloredLineTexture, thickness);
    }
	
	/// <summary>
	/// Draws the line stretched using a texture.
	/// </summary>
    public static void DrawLineStretched(Vector2 lineStart, Vector2 lineEnd, Texture2D texture, int thickness)
    {
        Vector2 diference = lineEnd - lineStart;
        // Converts the slope to degrees; Atan covers only -90..90, so the next line flips leftward
        // lines by 180.
        float angle = (180 / Mathf.PI) * Mathf.Atan(diference.y / diference.x);
        if (diference.x < 0) angle += 180F;
         
        // Thickness is at least 1; thickness / 2 is integer division, so 3 gives 1, and Ceil does
        // not change it.
        if (thickness < 1) thickness = 1;
        int halThickness = (int)Mathf.Ceil(thickness / 2);
        // Rotates the GUI matrix about the line start, then undoes it so later GUI draws are not
        // rotated.
        GUIUtility.RotateAroundPivot(angle, lineStart);
        GUI.DrawTexture(new Rect(lineStart.x, lineStart.y - halThickness, diference.magnitude, thickness), texture);
        GUIUtility.RotateAroundPivot(-angle, lineStart);
    }
	
	/// <summary>
	/// Draws the line using a texture tiled. Not smooth with rotation.
	/// </summary>
    public static void DrawLine(Vector2 lineStart, Vector2 lineEnd, Texture2D texture)
    {
        DrawLine(lineStart, lineEnd, texture, 1);
    }
	
	/// <summary>
	/// Draws the line using a texture tiled. Not smooth with rotation.
	/// </summary>
    public static void DrawLine(Vector2 lineStart, Vector2 lineEnd, Texture2D texture, int thickness)
    {
        Vector2 diference = lineEnd - lineStart;
        float angle = (180 / Mathf.PI) * Mathf.Atan(diference.y / diference.x);
        if (diference.x < 0) angle += 180F;

      	if (thickness < 1) thickness = 1;
        int halThickness = (int)Mathf.Ceil(thickness / 2);
        float length = Vector2.Distance(lineStart, lineEnd);
        
        Rect rect = new Rect( lineStart.x, lineStart.y - halThickness, length, thickness);
        GUIUtility.RotateAroundPivot(angle, lineStart);
        GUI.BeginGroup(rect);

        //make tiles of textures...
        int acumX = Mathf.RoundToInt(rect.width);
        int acumY = Mathf.RoundToInt(rect.height);
        // Tiles at the texture's own size inside a clipped group, so the last tile is cut at the
        // line's end.
        for (int y = 0; y < acumY; y += texture.height)
        {
            for (int x = 0; x < acumX; x += texture.width)
            {
                GUI.DrawTexture(new Rect(x, y, texture.width, texture.height), texture);
            }
        }

        GUI.EndGroup();
        GUIUtility.RotateAroundPivot(-angle, lineStart);
    }
}
