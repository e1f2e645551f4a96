/*
 * Builds Ferr2D terrain on a GameObject from plain string and number settings. InitPath adds a
 * path component and fills it with points parsed from two space-separated coordinate lists.
 * InitTerrain adds the terrain component, copies in the material and options, then calls
 * RecreatePath once everything is set.
 */
using UnityEngine;

public class Ferr2DUtil{

    //初始化Terrain的Path
    public static void InitPath(GameObject go, string PosX, string PosY) {
        var js = go.AddComponent<Ferr2D_Path>();
        // Coordinates pair by index, and arrX sets the count. "0 1.5 3" with "0 2 0" gives (0,0),
        // (1.5,2) and (3,0). A shorter Y list throws IndexOutOfRangeException, and doubled spaces
        // leave empty entries that ToSingle rejects. The invariant culture keeps "1.5" parsing the
        // same on any device locale.
        string[] arrX = PosX.Split(' ');
        string[] arrY = PosY.Split(' ');

        for (int i = 0; i < arrX.Length; i++) {
            js.Add(
                new Vector2(
                    System.Convert.ToSingle(arrX[i], System.Globalization.CultureInfo.InvariantCulture),
                    System.Convert.ToSingle(arrY[i], System.Globalization.CultureInfo.InvariantCulture))
                    );
        }
    }

    //创建Terrain
    public static void InitTerrain(GameObject go, GameObject tgo, float PixelPerUnit,  bool SplitMiddle, string FillType, float FillZOffset, float SkirtYValue, bool SplitCorners, 
        float ColliderWidth, float OffsetTop, float OffsetLeft, float OffsetRight, float OffsetBottom) {

        var js = go.AddComponent<Ferr2DT_PathTerrain>();
        js.create3DCollider = true;
        js.SetMaterial(tgo.GetComponent<Ferr2DT_TerrainMaterial>());
        js.pixelsPerUnit = PixelPerUnit;
        js.splitMiddle = SplitMiddle;
        // This Enum.Parse overload is case-sensitive and throws on any name that is not a
        // Ferr2DT_FillMode member.
        js.fill = (Ferr2DT_FillMode)System.Enum.Parse(typeof(Ferr2DT_FillMode), FillType);
        js.fillZ = FillZOffset;
        js.fillY = SkirtYValue;
        js.splitCorners = SplitCorners;
        js.depth = ColliderWidth;
        // Offsets are stored in the order top, left, right, bottom.
        js.surfaceOffset = new float[]{
            OffsetTop,
            OffsetLeft,
            OffsetRight,
            OffsetBottom,
        };

        js.RecreatePath();
    }
}
