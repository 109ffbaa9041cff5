/*
 * Static helpers: a slice of a 2D array with the second index fixed, conversion of a world point
 * to centred canvas coordinates, and cached layer indices.
 */
using UnityEngine;
using System.Collections.Generic;

public static class Utils
{
    /// <summary>
    /// Walks the first dimension with the second index fixed; for a 3x4 array and row 1 it yields
    /// [0,1], [1,1] and [2,1].
    /// </summary>
    public static IEnumerable<T> SliceRow<T>(this T[,] array, int row)
    {
        for (int i = 0; i < array.GetLength(0); ++i)
            yield return array[i, row];
    }

    /// <summary>
    /// Maps a world point to canvas space centred on the middle. On an 800x600 canvas, viewport
    /// 0.5,0.5 gives 0,0 and viewport 1,1 gives 400,300.
    /// </summary>
    public static Vector2 GetUIPosition(RectTransform canvas, Camera camera, Vector3 worldPosition)
    {
        Vector2 viewportPoint = camera.WorldToViewportPoint(worldPosition);
        Vector2 proportionalPosition = new Vector2(viewportPoint.x * canvas.sizeDelta.x, viewportPoint.y * canvas.sizeDelta.y);

        Vector2 anchorPosition = new Vector2(proportionalPosition.x - canvas.sizeDelta.x * 0.5f, proportionalPosition.y - canvas.sizeDelta.y * 0.5f);

        return anchorPosition;
    }

    /// <summary>
    /// Resolved once when the class initialises; NameToLayer returns -1 for an unknown name.
    /// </summary>
    public static int LAYER_BRICK = LayerMask.NameToLayer("Brick");
    public static int LAYER_EDGE = LayerMask.NameToLayer("EDGE");
}
