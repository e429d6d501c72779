using UnityEngine;

/// <summary>
/// Point i is start plus i/(pointNum+1) of the way to end, for i = 1..pointNum; e.g. start (0,0),
/// end (10,0), pointNum 4 gives x = 2, 4, 6, 8.
/// </summary>
public class MathUtil {

    /// <summary>
    ///start，end为开始和结束点。pointNum为启始点中间的点数，以数组方式返回。
    /// </summary>
    public static Vector2[] avgLine(UnityEngine.Vector2 start, UnityEngine.Vector2 end, int pointNum) {
        UnityEngine.Vector2[] vector2Array = new UnityEngine.Vector2[pointNum];
        for (int i = 1; i <= pointNum; i++) {
            UnityEngine.Vector2 point = new UnityEngine.Vector2(((i * (end.x - start.x)) / (pointNum + 1)) + start.x, ((i * (end.y - start.y)) / (pointNum + 1)) + start.y);
            vector2Array[i - 1] = point;
        }
        return vector2Array;
    }

    /// <summary>
    /// angle 角度值，radiu 半径，center 中心坐标
    /// </summary>
    public static Vector2 circleSizePoint(float angle, float radiu, Vector2 center) {
        float dir_x = center.x + radiu * Mathf.Cos(angle * Mathf.PI / 180f);
        float dir_y = center.y + radiu * Mathf.Sin(angle * Mathf.PI / 180f);
        return new Vector2(dir_x, dir_y);
    }

    /// <summary>
    /// 返回起终点之间的夹角
    /// </summary>
    public static float twoPointAngle(Vector2 start, Vector2 end) {
        return (Mathf.Atan2(end.y - start.y, end.x - start.x) * 180f / Mathf.PI);
    }
}
